/*
 * Stand-in for the native sicore.dll that the FIRS sign plug-in (VFDAPIFIRSSignProcess FIRSWrapperHandler) calls.
 * GenerateIRN and GenerateQRCode take UTF-8 JSON and its length and return a malloc'd ANSI JSON
 * envelope {errorCode, errorMsg, exceptionMsg, responseData}; FreeMemory releases it.
 * The IRN is built as FIRS writes it, from the request: invoice number, service id and the
 * invoice date as yyyyMMdd ("INV001-94ND90NR-20240611"). The QR code is the base64 text of the
 * irn stamped with the time and the certificate; the real library also encrypts that with the
 * public key, which this stand-in does not.
 * Build: gcc -shared -fPIC -o bin/libsicore.so stubs/sicore/sicore.c (.ci/test does this).
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>

/* Copies the string value of "key" in json into out (at most size-1 chars); 0 when absent. */
static int json_string(const char *json, const char *key, char *out, size_t size)
{
    char pattern[64];
    const char *p;
    size_t n = 0;
    snprintf(pattern, sizeof(pattern), "\"%s\"", key);
    p = strstr(json, pattern);
    if (p == NULL)
        return 0;
    p += strlen(pattern);
    while (*p == ' ' || *p == ':' || *p == '\t')
        p++;
    if (*p != '"')
        return 0;
    p++;
    while (*p && *p != '"' && n + 1 < size)
    {
        if (*p == '\\' && p[1])
            p++;
        out[n++] = *p++;
    }
    out[n] = '\0';
    return n > 0;
}

static char *envelope(int code, const char *msg, const char *key, const char *value)
{
    size_t len = strlen(msg) + (value ? strlen(value) : 0) + 128;
    char *out = malloc(len);
    if (code == 0)
        snprintf(out, len, "{\"errorCode\":0,\"errorMsg\":\"\",\"exceptionMsg\":\"\",\"responseData\":{\"%s\":\"%s\"}}", key, value);
    else
        snprintf(out, len, "{\"errorCode\":%d,\"errorMsg\":\"%s\",\"exceptionMsg\":\"\",\"responseData\":null}", code, msg);
    return out;
}

static char *input_text(const void *data, int length)
{
    char *text = malloc(length + 1);
    memcpy(text, data, length);
    text[length] = '\0';
    return text;
}

void *GenerateIRN(const void *data, int length)
{
    char *json = input_text(data, length);
    char number[128], service[64], date[64], stamp[9], *out;
    int i, n = 0;
    if (!json_string(json, "invoice_number", number, sizeof(number)) || !json_string(json, "merchant_service_id", service, sizeof(service)) || !json_string(json, "invoice_date", date, sizeof(date)))
    {
        free(json);
        return envelope(1001, "invoice_number, merchant_service_id and invoice_date are required", NULL, NULL);
    }
    for (i = 0; date[i] && n < 8; i++)
        if (date[i] >= '0' && date[i] <= '9')
            stamp[n++] = date[i];
    stamp[n] = '\0';
    free(json);
    if (n != 8)
        return envelope(1002, "invoice_date is not a date", NULL, NULL);
    {
        char irn[256];
        snprintf(irn, sizeof(irn), "%s-%s-%s", number, service, stamp);
        out = envelope(0, "", "irn", irn);
    }
    return out;
}

static void base64(const unsigned char *in, size_t len, char *out)
{
    static const char table[] = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/";
    size_t i, o = 0;
    for (i = 0; i < len; i += 3)
    {
        unsigned v = in[i] << 16 | (i + 1 < len ? in[i + 1] << 8 : 0) | (i + 2 < len ? in[i + 2] : 0);
        out[o++] = table[v >> 18 & 63];
        out[o++] = table[v >> 12 & 63];
        out[o++] = i + 1 < len ? table[v >> 6 & 63] : '=';
        out[o++] = i + 2 < len ? table[v & 63] : '=';
    }
    out[o] = '\0';
}

void *GenerateQRCode(const void *data, int length)
{
    char *json = input_text(data, length);
    char irn[256], certificate[4096], plain[8500], *encoded, *out;
    int ok = json_string(json, "irn", irn, sizeof(irn));
    certificate[0] = '\0';
    json_string(json, "certificate", certificate, sizeof(certificate));
    free(json);
    if (!ok)
        return envelope(1003, "irn is required", NULL, NULL);
    snprintf(plain, sizeof(plain), "{\"irn\":\"%s.%ld\",\"certificate\":\"%s\"}", irn, (long)time(NULL), certificate);
    encoded = malloc(strlen(plain) * 4 / 3 + 8);
    base64((const unsigned char *)plain, strlen(plain), encoded);
    out = envelope(0, "", "qr_code", encoded);
    free(encoded);
    return out;
}

void *FreeMemory(void *data)
{
    free(data);
    return NULL;
}
