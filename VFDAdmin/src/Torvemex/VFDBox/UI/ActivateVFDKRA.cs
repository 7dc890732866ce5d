/*
 * Collects a KRA PIN, client name and username, checks that none is empty, and registers the
 * client through KRAOperations.RegisterClient on a background worker. Each OK click reloads the
 * configuration into the shared config field, locks the inputs and shows the loading image, then
 * hands the trimmed values to the worker. The worker takes proxy and local server settings from
 * config and records the outcome in BaseForm.isActivated. The completion handler unlocks the form,
 * reports any exception and closes the form only when that flag is true.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using VFD.DBManager;
using System.Net.NetworkInformation;
using Torvemex.VFDBox.Common.Xml;
using Torvemex.VFDBox.Common;

namespace Torvemex.VFDBox.UI
{
    public partial class ActivateVFDKRA : BaseForm
    {
        /// <summary>
        /// Written by ActivateVFD_Load on the UI thread before RunWorkerAsync starts, then read by
        /// bgWorker_DoWork.
        /// </summary>
        DriverAFileConfiguration config;

        /// <summary>
        /// Represents ActivateVFDKRA Constructor.
        /// </summary>
        public ActivateVFDKRA()
        {            
            InitializeComponent();
            // The loading image stays hidden until a registration request is running.
            pbLoading.Hide();
        }

        /// <summary>
        /// Represents ActivateVFD_Load Method.
        /// </summary>
        void ActivateVFD_Load()
        {
            // Reloaded on every OK click, so settings changed between attempts are used by the
            // next request.
            config=Torvemex.VFDBox.Common.Global.ReadConfigSettings();
        }

        #region Events

        /// <summary>
        /// Represents btn_OK_Click Event.
        /// </summary>
        private void btn_OK_Click(object sender, EventArgs e)
        {
            ActivateVFD_Load();
           
            string msg;
           
            if (IsValid(out msg))
            {
                txt_clientname.Enabled = false;
                txt_username.Enabled = false;
                txt_KRAPin.Enabled = false;

                btnOK.Enabled = false;
                btnCancel.Enabled = false;
                // Removing the control box stops the user from closing the form mid-request;
                // bgWorker_RunWorkerCompleted restores it.
                this.ControlBox = false;

                pbLoading.Show();
                // Array order is PIN, client name, username, which matches input[0], input[1] and
                // input[2] in bgWorker_DoWork.
                bgWorker.RunWorkerAsync(new string[] { txt_KRAPin.Text.Trim(), txt_clientname.Text.Trim(), txt_username.Text.Trim() });
            }
            else
            {
                MessageBox.Show(msg, "VFD:Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Represents isValid Method.
        /// </summary>
        bool IsValid(out string msg)
        {
            bool isValid = true;
            msg = string.Empty;

            // Checks run in order PIN, client name, username, and the first empty field sets msg
            // and returns false. Text made only of spaces passes here and is trimmed only when
            // sent to the worker.
            if (string.IsNullOrEmpty(txt_KRAPin.Text))
            {
                msg = "KRA Pin can not be blank.";
                return false;
            }

            if (string.IsNullOrEmpty(txt_clientname.Text))
            {
                msg = "Client Name can not be blank.";
                return false;
            }

            if (string.IsNullOrEmpty(txt_username.Text))
            {
                msg = "Username can not be blank.";
                return false;
            }           

            return isValid;
        }


        /// <summary>
        /// Represents bgWorker_DoWork Method.
        /// </summary>        
        private void bgWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            string proxyAddress=string.Empty;
            string proxyUser=string.Empty;
            string proxyPwd=string.Empty;

            // Proxy values are filled only when IsProxyEnable equals 1; otherwise empty strings
            // are passed.
            if (config.Config.IsProxyEnable==1)
            {
                proxyAddress = config.Config.ProxyAddress;
                proxyUser = config.Config.ProxyUserName;
                proxyPwd = config.Config.ProxyPasscode;
            }

            string msg = string.Empty;
            if (string.IsNullOrEmpty(config.Config.LocalServerIP))
            {
                MessageBox.Show("Please configure local server IP address.","VFD:Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
                // Returns without changing BaseForm.isActivated, which the completion handler then
                // reads as it was.
                return;
            }
            string localServerIP = config.Config.LocalServerIP + ":" + config.Config.LocalServerPort;

            string[] input = (string[])e.Argument;
            VFD.DBManager.KRAOperations opr = new KRAOperations();
            if (opr.RegisterClient(input[0], input[1], input[2], localServerIP, proxyAddress, proxyUser, proxyPwd, out msg))
            {
                MessageBox.Show("KRA Online has been activated.");
                BaseForm.isActivated = true;
            }
            else
            {
                // A message from RegisterClient is preferred; a generic one is shown only when it
                // is empty.
                if (!string.IsNullOrEmpty(msg))
                {
                    MessageBox.Show(msg, "VFD:Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    BaseForm.isActivated = false;
                }
                else
                {
                    MessageBox.Show("Activation faild, invalid KRA PIN or connection error.","VFD:Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
                    BaseForm.isActivated = false;   
                }
            }
        }


        /// <summary>
        /// Represents bgWorker_RunWorkerCompleted Method.
        /// </summary>        
        private void bgWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            btnCancel.Enabled = true;
            btnOK.Enabled = true;
            txt_KRAPin.Enabled = true;
            txt_username.Enabled = true;
            this.ControlBox = true;
            txt_clientname.Enabled = true;
            pbLoading.Hide();
            // e.Error is set when bgWorker_DoWork threw, for example from RegisterClient.
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message, "VFD:Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // On failure the form stays open with inputs re-enabled so the user can retry.
            if (BaseForm.isActivated)
            {
                this.Close();
            }
        }


        /// <summary>
        /// Represents btn_Close_Click Method.
        /// </summary>
        private void btn_Close_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion
    }
}
