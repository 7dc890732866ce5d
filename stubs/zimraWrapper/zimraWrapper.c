/*
 * Stand-in for the native zimraWrapper.dll that Torvemex ZimraProcess calls for every ZIMRA job.
 * Each export takes the request as UTF-8 JSON and its length (the ZIMRA plug-in serialises a
 * ZimraRequestParameter, with the receipt or the day's counters where the job has them) and returns
 * a malloc'd JSON reply shaped as the plug-in's Zimra* reply class; FreeMemory releases it.
 * The fiscal server jobs are POSTed with libcurl to the ZIMRA device endpoints of the stand-in
 * server (stubs/GatewayStub): the host is the ServerHost line of the settings file beside this
 * library, this stand-in's own default otherwise. The private key never leaves the device: it is
 * stripped from what is sent, and the local jobs use it here:
 * - registration and certificate issue make a new RSA-2048 key pair; the server gets the public
 *   key (modulus, exponent) and answers with the certificate; the reply adds the PEM private key;
 * - a receipt is signed here: the hash is SHA-256 over deviceId, receipt type, currency, global
 *   number, date, total and the previous receipt's hash (a chain), the signature is RSA-SHA256 over
 *   the same text, and the QR text is the QR address, the device id, the date (ddMMyyyy), the global
 *   number and the first 16 hex digits of the signature's MD5. It is then submitted; when the
 *   server cannot be reached the reply still carries the local hash and signature (offline,
 *   error WRAP01); an offline receipt is uploaded the same way;
 * - closing a day signs deviceId, day number, day date and the counters as sent.
 * The real library's certificate is an X.509 one from a CSR; this stand-in's is the server's text.
 * Build: gcc -shared -fPIC -o bin/libzimraWrapper.so stubs/zimraWrapper/zimraWrapper.c -lcurl -lcrypto
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <libgen.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <curl/curl.h>
#include <openssl/evp.h>
#include <openssl/pem.h>
#include <openssl/rsa.h>
#include <openssl/bn.h>
#include <openssl/core_names.h>

#define DEFAULT_HOST "https://fdmsapi.zimra.example"

static char *input_text(const void *data, int length)
{
    char *text = malloc(length + 1);
    memcpy(text, data, length);
    text[length] = '\0';
    return text;
}

/* Raw text of the value of "key" (a string without its quotes, or a number, object or array as
 * written); NULL when absent or null. */
static char *json_raw(const char *json, const char *key)
{
    char pattern[64];
    const char *p = json, *start;
    int depth = 0, quoted = 0;
    snprintf(pattern, sizeof(pattern), "\"%s\"", key);
    for (;;)
    {
        p = strstr(p, pattern);
        if (p == NULL)
            return NULL;
        p += strlen(pattern);
        while (*p == ' ')
            p++;
        if (*p == ':')
            break;
    }
    p++;
    while (*p == ' ')
        p++;
    if (strncmp(p, "null", 4) == 0)
        return NULL;
    if (*p == '"')
    {
        char *out = malloc(strlen(p) + 1);
        size_t n = 0;
        for (p++; *p && *p != '"'; p++)
        {
            if (*p == '\\' && p[1])
            {
                p++;
                out[n++] = *p == 'n' ? '\n' : *p == 'r' ? '\r' : *p;
            }
            else
                out[n++] = *p;
        }
        out[n] = '\0';
        return out;
    }
    start = p;
    for (; *p; p++)
    {
        if (quoted)
        {
            if (*p == '\\')
                p++;
            else if (*p == '"')
                quoted = 0;
        }
        else if (*p == '"')
            quoted = 1;
        else if (*p == '{' || *p == '[')
            depth++;
        else if (*p == '}' || *p == ']')
        {
            if (depth == 0)
                break;
            if (--depth == 0)
            {
                p++;
                break;
            }
        }
        else if (*p == ',' && depth == 0)
            break;
    }
    return strndup(start, p - start);
}

static char *json_escape(const char *text)
{
    char *out = malloc(strlen(text) * 2 + 1), *o = out;
    for (; *text; text++)
    {
        if (*text == '\n')
        {
            *o++ = '\\';
            *o++ = 'n';
        }
        else if (*text != '\r')
        {
            if (*text == '"' || *text == '\\')
                *o++ = '\\';
            *o++ = *text;
        }
    }
    *o = '\0';
    return out;
}

/* json with the pairs in extra put first; frees json. */
static char *with_fields(char *json, const char *extra)
{
    const char *rest = strchr(json, '{');
    size_t len = strlen(json) + strlen(extra) + 4;
    char *out = malloc(len);
    rest = rest ? rest + 1 : "}";
    while (*rest == ' ')
        rest++;
    snprintf(out, len, "{%s%s%s", extra, *rest == '}' ? "" : ",", rest);
    free(json);
    return out;
}

/* json without the "key":"value" pair (the device's private key is not sent). */
static char *strip_key(const char *json, const char *key)
{
    char pattern[64];
    char *out = strdup(json), *p, *end;
    snprintf(pattern, sizeof(pattern), "\"%s\":", key);
    p = strstr(out, pattern);
    if (p == NULL)
        return out;
    end = p + strlen(pattern);
    if (*end == '"')
    {
        for (end++; *end && *end != '"'; end++)
            if (*end == '\\' && end[1])
                end++;
        end++;
    }
    else
        end += strspn(end, "nul");
    if (*end == ',')
        end++;
    else if (p > out && p[-1] == ',')
        p--;
    memmove(p, end, strlen(end) + 1);
    return out;
}

static char *error_reply(const char *code, const char *title)
{
    char *escaped = json_escape(title);
    size_t len = strlen(escaped) + 96;
    char *out = malloc(len);
    snprintf(out, len, "{\"ErrorCode\":\"%s\",\"Title\":\"%s\",\"Status\":-1}", code, escaped);
    free(escaped);
    return out;
}

static char *base64(const unsigned char *data, int length)
{
    char *out = malloc(4 * ((length + 2) / 3) + 1);
    EVP_EncodeBlock((unsigned char *)out, data, length);
    return out;
}

/* The server address: ServerHost of the settings file beside this library, or the default. */
static char *server_url(const char *path)
{
    Dl_info info;
    char host[512] = DEFAULT_HOST, line[512], *dir, *file, *url;
    FILE *settings;
    if (dladdr((void *)server_url, &info) && info.dli_fname)
    {
        dir = strdup(info.dli_fname);
        file = malloc(strlen(dir) + 64);
        sprintf(file, "%s/Torvemex.VFDBox.Core.CommonConfiguration.settings", dirname(dir));
        settings = fopen(file, "r");
        while (settings && fgets(line, sizeof(line), settings))
            if (strncmp(line, "ServerHost=", 11) == 0)
            {
                line[strcspn(line, "\r\n")] = '\0';
                snprintf(host, sizeof(host), "%s", line + 11);
            }
        if (settings)
            fclose(settings);
        free(file);
        free(dir);
    }
    url = malloc(strlen(host) + strlen(path) + 1);
    sprintf(url, "%s%s", host, path);
    return url;
}

struct buffer
{
    char *data;
    size_t size;
};

static size_t collect(void *data, size_t size, size_t count, void *user)
{
    struct buffer *b = user;
    b->data = realloc(b->data, b->size + size * count + 1);
    memcpy(b->data + b->size, data, size * count);
    b->size += size * count;
    b->data[b->size] = '\0';
    return size * count;
}

/* POSTs body to the server path; the reply body, or an error reply when nothing came back. */
static char *post(const char *path, const char *body)
{
    struct buffer reply = { NULL, 0 };
    struct curl_slist *headers = curl_slist_append(NULL, "Content-Type: application/json");
    char *url = server_url(path);
    CURL *curl = curl_easy_init();
    CURLcode rc;
    curl_easy_setopt(curl, CURLOPT_URL, url);
    curl_easy_setopt(curl, CURLOPT_HTTPHEADER, headers);
    curl_easy_setopt(curl, CURLOPT_POSTFIELDS, body);
    curl_easy_setopt(curl, CURLOPT_WRITEFUNCTION, collect);
    curl_easy_setopt(curl, CURLOPT_WRITEDATA, &reply);
    curl_easy_setopt(curl, CURLOPT_TIMEOUT, 30L);
    rc = curl_easy_perform(curl);
    curl_easy_cleanup(curl);
    curl_slist_free_all(headers);
    free(url);
    if (rc != CURLE_OK || reply.data == NULL)
    {
        free(reply.data);
        return error_reply("WRAP01", curl_easy_strerror(rc));
    }
    return reply.data;
}

/* Sends the request without its private key. */
static char *forward(const char *path, const void *data, int length)
{
    char *in = input_text(data, length), *body = strip_key(in, "PrivateKey"), *reply = post(path, body);
    free(in);
    free(body);
    return reply;
}

/* RSA-SHA256 signature of text with the PEM key, base64; NULL when the key does not read. */
static char *sign_text(const char *pem, const char *text)
{
    BIO *bio = BIO_new_mem_buf(pem, -1);
    EVP_PKEY *key = PEM_read_bio_PrivateKey(bio, NULL, NULL, NULL);
    EVP_MD_CTX *ctx;
    unsigned char sig[512];
    size_t len = sizeof(sig);
    char *out = NULL;
    BIO_free(bio);
    if (key == NULL)
        return NULL;
    ctx = EVP_MD_CTX_new();
    if (EVP_DigestSignInit(ctx, NULL, EVP_sha256(), NULL, key) == 1 && EVP_DigestSign(ctx, sig, &len, (const unsigned char *)text, strlen(text)) == 1)
        out = base64(sig, (int)len);
    EVP_MD_CTX_free(ctx);
    EVP_PKEY_free(key);
    return out;
}

static char *digest(const EVP_MD *md, const unsigned char *data, size_t length, int hex)
{
    unsigned char sum[EVP_MAX_MD_SIZE];
    unsigned int n, i;
    char *out;
    EVP_Digest(data, length, sum, &n, md, NULL);
    if (!hex)
        return base64(sum, n);
    out = malloc(2 * n + 1);
    for (i = 0; i < n; i++)
        sprintf(out + 2 * i, "%02X", sum[i]);
    return out;
}

/* Registration and certificate issue: a new key pair, the public half sent with the request. */
static char *new_certificate(const char *path, const void *data, int length)
{
    EVP_PKEY *key = EVP_RSA_gen(2048);
    BIGNUM *n = NULL, *e = NULL;
    unsigned char nb[512], eb[16];
    BIO *bio = BIO_new(BIO_s_mem());
    char *pem, *modulus, *exponent, *in, *body, *reply, *extra, *escaped;
    long pemlen;
    EVP_PKEY_get_bn_param(key, OSSL_PKEY_PARAM_RSA_N, &n);
    EVP_PKEY_get_bn_param(key, OSSL_PKEY_PARAM_RSA_E, &e);
    modulus = base64(nb, BN_bn2bin(n, nb));
    exponent = base64(eb, BN_bn2bin(e, eb));
    PEM_write_bio_PrivateKey(bio, key, NULL, NULL, 0, NULL, NULL);
    pemlen = BIO_get_mem_data(bio, &pem);
    pem = strndup(pem, pemlen);
    in = input_text(data, length);
    body = strip_key(in, "PrivateKey");
    extra = malloc(strlen(modulus) + strlen(exponent) + 64);
    sprintf(extra, "\"PublicKeyModulus\":\"%s\",\"PublicKeyExponent\":\"%s\"", modulus, exponent);
    body = with_fields(body, extra);
    reply = post(path, body);
    free(extra);
    if (strstr(reply, "\"Certificate\""))
    {
        escaped = json_escape(pem);
        extra = malloc(strlen(escaped) + 32);
        sprintf(extra, "\"PrivateKey\":\"%s\"", escaped);
        reply = with_fields(reply, extra);
        free(extra);
        free(escaped);
    }
    free(in);
    free(body);
    free(pem);
    free(modulus);
    free(exponent);
    BN_free(n);
    BN_free(e);
    BIO_free(bio);
    EVP_PKEY_free(key);
    return reply;
}

static char *or_empty(char *text)
{
    return text ? text : strdup("");
}

void FreeMemory(void *data)
{
    free(data);
}

void *RegistrationWrapper(const void *data, int length)
{
    return new_certificate("/Public/v1/RegisterDevice", data, length);
}

void *IssueCertificateWrapper(const void *data, int length)
{
    return new_certificate("/Device/v1/IssueCertificate", data, length);
}

void *ConfigRequestWrapper(const void *data, int length)
{
    return forward("/Device/v1/GetConfig", data, length);
}

void *StatusRequestWrapper(const void *data, int length)
{
    return forward("/Device/v1/GetStatus", data, length);
}

void *PingRequestWrapper(const void *data, int length)
{
    return forward("/Device/v1/Ping", data, length);
}

void *OpenDayWrapper(const void *data, int length)
{
    return forward("/Device/v1/OpenDay", data, length);
}

void *GetServerCertificateWrapper(const void *data, int length)
{
    return forward("/Public/v1/GetServerCertificate", data, length);
}

void *TaxpayerInfoRequestWrapper(const void *data, int length)
{
    return forward("/Public/v1/VerifyTaxpayerInformation", data, length);
}

void *SubmitFileRequestWrapper(const void *data, int length)
{
    return forward("/Device/v1/SubmitFile", data, length);
}

void *GetFileStatusRequestWrapper(const void *data, int length)
{
    return forward("/Device/v1/GetFileStatus", data, length);
}

/* Whether the certificate's validity (ValidTill, yyyy-MM-dd...) is not before FiscalDayDate. */
void *IsPKIExpirySignatureValidWrapper(const void *data, int length)
{
    char *in = input_text(data, length), *till = or_empty(json_raw(in, "CertificateValidTill")), *day = or_empty(json_raw(in, "FiscalDayDate"));
    char *out = malloc(64);
    sprintf(out, "{\"Status\":0,\"IsValid\":%s}", *till && strncmp(till, day, 10) >= 0 ? "true" : "false");
    free(in);
    free(till);
    free(day);
    return out;
}

static char *sign_receipt(const void *data, int length)
{
    char *in = input_text(data, length), *receipt = json_raw(in, "Receipt");
    char *key = or_empty(json_raw(in, "PrivateKey")), *device = or_empty(json_raw(in, "DeviceId")), *qrurl = or_empty(json_raw(in, "QRUrl"));
    char *type, *currency, *gc, *date, *total, *previous, *text, *hash, *signature, *md5, *body, *reply, *extra;
    long globalNo;
    if (receipt == NULL)
    {
        free(in);
        free(key);
        free(device);
        free(qrurl);
        return error_reply("WRAP02", "No receipt in the request");
    }
    type = or_empty(json_raw(receipt, "ReceiptType"));
    currency = or_empty(json_raw(receipt, "Currency"));
    gc = or_empty(json_raw(receipt, "GC"));
    date = or_empty(json_raw(receipt, "InvoiceDate"));
    total = or_empty(json_raw(receipt, "Total"));
    previous = or_empty(json_raw(receipt, "PreviousReceiptHash"));
    text = malloc(strlen(device) + strlen(type) + strlen(currency) + strlen(gc) + strlen(date) + strlen(total) + strlen(previous) + 1);
    sprintf(text, "%s%s%s%s%s%s%s", device, type, currency, gc, date, total, previous);
    hash = digest(EVP_sha256(), (unsigned char *)text, strlen(text), 0);
    signature = sign_text(key, text);
    if (signature == NULL)
        reply = error_reply("WRAP03", "The device private key could not be read");
    else
    {
        md5 = digest(EVP_md5(), (unsigned char *)signature, strlen(signature), 1);
        globalNo = atol(gc);
        extra = malloc(strlen(hash) + 2 * strlen(signature) + strlen(qrurl) + 256);
        sprintf(extra, "\"ReceiptHash\":\"%s\",\"ReceiptSignature\":\"%s\"", hash, signature);
        body = with_fields(strip_key(in, "PrivateKey"), extra);
        reply = post("/Device/v1/SubmitReceipt", body);
        sprintf(extra, "\"Hash\":\"%s\",\"Signature\":\"%s\",\"QrData\":\"%s/%010ld%.2s%.2s%.4s%010ld%.16s\"", hash, signature, qrurl, atol(device),
            strlen(date) >= 10 ? date + 8 : "", strlen(date) >= 10 ? date + 5 : "", date, globalNo, md5);
        reply = with_fields(reply, extra);
        free(extra);
        free(body);
        free(md5);
        free(signature);
    }
    free(in); free(receipt); free(key); free(device); free(qrurl);
    free(type); free(currency); free(gc); free(date); free(total); free(previous); free(text); free(hash);
    return reply;
}

void *SignReceiptWrapper(const void *data, int length)
{
    return sign_receipt(data, length);
}

/* An offline-signed receipt is signed again (the same hash: the same fields) and submitted. */
void *UploadReceiptWrapper(const void *data, int length)
{
    return sign_receipt(data, length);
}

void *CloseDayWrapper(const void *data, int length)
{
    char *in = input_text(data, length), *key = or_empty(json_raw(in, "PrivateKey")), *device = or_empty(json_raw(in, "DeviceId"));
    char *day = or_empty(json_raw(in, "FiscalDayNo")), *date = or_empty(json_raw(in, "FiscalDayDate")), *counters = or_empty(json_raw(in, "FiscalDayCounters"));
    char *text = malloc(strlen(device) + strlen(day) + strlen(date) + strlen(counters) + 1), *signature, *extra, *body, *reply;
    sprintf(text, "%s%s%s%s", device, day, date, counters);
    signature = sign_text(key, text);
    if (signature == NULL)
        reply = error_reply("WRAP03", "The device private key could not be read");
    else
    {
        extra = malloc(strlen(signature) + 64);
        sprintf(extra, "\"FiscalDayDeviceSignature\":\"%s\"", signature);
        body = with_fields(strip_key(in, "PrivateKey"), extra);
        reply = post("/Device/v1/CloseDay", body);
        free(body);
        free(extra);
        free(signature);
    }
    free(in); free(key); free(device); free(day); free(date); free(counters); free(text);
    return reply;
}
