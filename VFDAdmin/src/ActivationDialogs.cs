/*
 * What the activation and ZIMRA operation forms use that is not in the tree, written from their
 * callers: BlueBoxLicenseInfo (ZimraOperations "License Info": the device's licence as the vendor
 * server answers it, and activation by licence key), NumberInputForm (the fiscal day an X/Z report
 * is printed for, in SelectedValue), RequestSigner (ActivateVFDTaxPayer: the link request body and
 * its signature) and LinkRequestDataResponseJson (the link reply).
 */
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json;
using Torvemex.VFDBox.Common;
using Torvemex.VFDBox.Common.Xml;
using Torvemex.VFDBox.VFDOperationManager;
using Torvemex.VFDProcess.Core;
using VFD.DBManager;

public sealed class BlueBoxLicenseInfo : SimpleDialog
{
    private readonly string tin;
    private readonly string serial;
    private readonly TextBox licenseKey = new TextBox();
    private readonly Label result = new Label { Height = 60 };

    public BlueBoxLicenseInfo(string Tin, string Serial) : base("License Info")
    {
        this.tin = Tin;
        this.serial = Serial;
        this.Add(new Label { Text = "TIN: " + Tin + "    Serial: " + Serial });
        this.Add(this.result);
        this.Add(new Label { Text = "License key" });
        this.Add(this.licenseKey);
        this.AddButton("Activate", (s, e) => this.Check(true));
        this.AddButton("Close", (s, e) => this.Close());
        this.Shown += (s, e) => this.Check(false);
    }

    /// <summary>
    /// Asks the vendor server for the licence (or activates the key); shows its expiry date or
    /// the refusal.
    /// </summary>
    private void Check(bool IsActivation)
    {
        ConfigDrvA config = new DriverAFileConfiguration().Config;
        VFDMaster vfd = new ManageVFDMaster().GetVFDDetails(this.tin, out long nErr);
        long nStatus;
        string message;
        bool valid = new VfdOperations().ValidateLicense(this.tin, vfd == null ? string.Empty : vfd.RegID, this.serial,
            new ProxyProperties() { ProxyAddress = config.ProxyAddress ?? string.Empty, ProxyUserName = config.ProxyUserName ?? string.Empty, ProxyPasscode = config.ProxyPasscode ?? string.Empty },
            config.DevAdd, config.DevPort, false, config.DeviceSerialPort, true, out nStatus, out message, IsActivation);
        this.result.Text = valid ? "License valid till " + message : "License refused (" + nStatus + "): " + message;
    }
}

public sealed class NumberInputForm : SimpleDialog
{
    /// <summary>
    /// The number entered at the last OK; 0 when the dialog was closed without one.
    /// </summary>
    public static int SelectedValue;
    private readonly NumericUpDown number = new NumericUpDown { Minimum = 0, Maximum = 100000 };

    public NumberInputForm() : base("Fiscal day")
    {
        SelectedValue = 0;
        this.Add(new Label { Text = "Fiscal day number" });
        this.Add(this.number);
        this.AddButton("OK", (s, e) =>
        {
            SelectedValue = (int)this.number.Value;
            this.Close();
        });
        this.AddButton("Cancel", (s, e) => this.Close());
    }
}

public class RequestSigner
{
    /// <summary>
    /// The link request as JSON bytes; Signature is its RSA-SHA256 signature with the signing
    /// certificate's key, null without a certificate.
    /// </summary>
    public byte[] ds(string Tin, string Password, X509Certificate2 SignCertificate, out byte[] Signature, string Email, string TaxpayerName, string BusinessTin, string DutyRoaster, string CustomerName)
    {
        byte[] request = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(new { tin = Tin, pwd = Password, email = Email, name = TaxpayerName, btin = BusinessTin, dr = DutyRoaster, cname = CustomerName }));
        Signature = null;
        if (SignCertificate != null && SignCertificate.HasPrivateKey)
        {
            Signature = ((RSA)SignCertificate.PrivateKey).SignData(request, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
        }
        return request;
    }
}

namespace VFD.GlobalCommon.v1_2
{
    public class LinkRequestDataResponseJson
    {
        public string serial;
        public string at;
        public string cmp;
        public string cmmc;
        public string regnum;
        public LinkDeviceParams dev_param;
        public LinkReceiptParams rec_param;
    }

    public class LinkDeviceParams
    {
        public string reg_date;
        public long bp;
        public int off_qr_cnt;
        public string vrn;
    }

    public class LinkReceiptParams
    {
        public int dc;
        public long gc;
        public decimal g_total;
        public long znum;
    }
}
