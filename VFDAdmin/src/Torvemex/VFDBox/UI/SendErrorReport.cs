/*
 * Shows a dialog that collects a problem description, an optional attachment and a tax ID, then
 * packs them into a zip and uploads it. The constructor looks up the activated device, decides
 * which input panels show and applies localized texts through LocalizedControls. On Send,
 * btnSend_Click gets a report name from BackupTable and writes an info text file with
 * ArchiveAttachedFiles. It then zips the info file and the chosen files with a password via
 * CreateZipArchive and posts the archive with Reporting.SubmitReport. The static fields carry
 * values between these steps.
 */
#region Namespace

using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Text;
using Ionic.Zip;
using VFD.DBManager;

using Torvemex.VFDBox.Common;
using Torvemex.VFDBox.Common.Xml;
using Torvemex.VFDBox.Core.Logging;
using System.Data.SqlClient;
using VFDClientCommon;

#endregion Namespace


namespace Torvemex.VFDBox.UI
{
    #region Class

    public sealed class SendErrorReport : Form
    {
        #region Fields

        /// <summary>
        /// btnSend_Click and its helpers set these on each send. Being static, they are shared by
        /// every instance of the form and keep the last send's values.
        /// </summary>
        public static string ZipFilePath;
        public static string ReportTag;
        public static string CurrentVersion;
        public static string ReportSource;

        #endregion

        #region Fields

        /// <summary>
        /// Holds the serial of the activated device found by getVFD. It stays empty when none is
        /// found, and BackupTable then uses "Not defined".
        /// </summary>
        public string VfdSerial = string.Empty;
        public Dictionary<object, string> LocalizedControls;

        #endregion Fields

        #region Private Fields

        private DriverAFileConfiguration objDriverAFileConfiguration;

        private CustomString resNotificationTitle;
        private CustomString resSendFileError;
        private CustomString resSendFileFailed;
        private CustomString resSendFilesuccess;
        private CustomString resZipFileFailed;

        /// <summary>
        /// This is the caller's list from the four-argument constructor, not a copy. btnSend_Click
        /// appends the attachment and the info file to it, so each click adds them again and the
        /// caller sees the additions.
        /// </summary>
        private List<string> uploadFileList;
        #endregion

        #region Designer Fields

        private IContainer components;
        private Label lblError;
        private Label lblDescription;
        private TextBox txbDescription;
        private Button btnSend;
        private Button btnClose;
        private TextBox txtFile;
        private Button btnBrowse;
        private Label lblVeifoneModel;
        private Panel TaxPanel;
        private BackgroundWorker backgroundWorker1;
        private PictureBox pictureBox1;
        private Label lblTaxID;
        private TextBox txbTaxID;
        private Label lblTaxIDHint;
        private Panel panel2;

        #endregion

        public SendErrorReport()
        {
            InitializeComponent();
        }
        /// <summary>
        /// When isTaxLogonSHB is false the attachment panel (TaxPanel) is shown. The tax ID panel
        /// (panel2) is shown only when no activated device is found. The resource strings are
        /// created before loadControlsName so the map refers to these instances, and loadCulture
        /// must run after the map exists.
        /// </summary>
        public SendErrorReport(List<string> filelist, string version, bool isTaxLogonSHB, string DevType)
        {
            InitializeComponent();
            uploadFileList = filelist ;
            ReportSource = version;
            VFDMaster listVFD = getVFD();
            pictureBox1.Hide();
            if (!isTaxLogonSHB)
            {
                TaxPanel.Show();
            }
            else if (isTaxLogonSHB)
            {
                TaxPanel.Hide();
            }
            if (listVFD == null)
            {
                panel2.Show();
            }
            else
            {
                panel2.Hide();
                VfdSerial = listVFD.VFDSerial;
            }

            resNotificationTitle = new CustomString("titleNotification");
            resSendFileError = new CustomString("resSendFileError");
            resSendFilesuccess = new CustomString("resSendFilesuccess");
            resSendFileFailed = new CustomString("resSendFileFailed");
            resZipFileFailed = new CustomString("resZipFileFailed");


            loadControlsName();
            loadCulture(DevType);
        }
        /// <summary>
        /// Maps the form, its labels and buttons, and the message resources to localization keys
        /// for Global.LoadCulture.
        /// </summary>
        void loadControlsName()
        {
            LocalizedControls = new Dictionary<object, string>();
            LocalizedControls.Add(this, "Dynamic_SendErrorReport_474_1");
            LocalizedControls.Add(this.lblVeifoneModel, "Dynamic_SendErrorReport_480_7");
            LocalizedControls.Add(this.lblError, "Dynamic_SendErrorReport_474_2");
            LocalizedControls.Add(this.lblDescription, "Dynamic_SendErrorReport_474_3");
            LocalizedControls.Add(this.btnBrowse, "Dynamic_SendErrorReport_474_4");
            LocalizedControls.Add(this.btnClose, "Dynamic_SendErrorReport_474_5");
            LocalizedControls.Add(this.btnSend, "Dynamic_SendErrorReport_474_6");
            LocalizedControls.Add(this.resNotificationTitle, "Dynamic_SendErrorReport_474_7");
            LocalizedControls.Add(this.resSendFileError, "Dynamic_SendErrorReport_474_8");
            LocalizedControls.Add(this.resSendFilesuccess, "Dynamic_SendErrorReport_474_9");
            LocalizedControls.Add(this.resSendFileFailed, "Dynamic_SendErrorReport_474_10");
            LocalizedControls.Add(this.resZipFileFailed, "Dynamic_SendErrorReport_474_11");
        }

        void loadCulture(string culturename)
        {

            Global.LoadCulture(LocalizedControls, culturename);
        }

        /// <summary>
        /// Returns the first device with IsActivated == 1, or null. Null comes back when the list
        /// is null, is empty, has no activated entry, or the query throws. Each of these cases
        /// except the no-match case is logged.
        /// </summary>
        VFDMaster getVFD()
        {
            VFDMaster objVFD = null;
            try
            {
                ManageVFDMaster objManageVFD = new ManageVFDMaster();
                int totalcount = 0;
                List<VFDMaster> lstVFD = objManageVFD.VFDList(
                    1, 0, out totalcount, string.Empty, string.Empty, string.Empty);
                if (lstVFD != null)
                {
                    if (lstVFD.Count > 0)
                    {
                        objVFD = lstVFD.Find(delegate(VFDMaster response)
                        { return response.IsActivated == 1; });
                    }
                    else
                    {
                        VFDLogger.LogErrorMessage(CommonConstents.VFDMasterTableNoDataError);
                    }
                }
                else
                {
                    VFDLogger.LogErrorMessage(CommonConstents.VFDMasterTableFetchError);
                }
            }
            catch (Exception e)
            {
                VFDLogger.LogErrorMessage(e.Message);
            }
            return objVFD;
        }

        private void SendErrorReport_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Hover color shared by the Send, Close and Browse buttons.
        /// </summary>
        private static void btn_MouseEnter(Button btn)
        {
            Color c = Color.FromArgb(2, 150, 255);
            btn.BackColor = c;
        }

        /// <summary>
        /// Sets the designer's normal look (back color 2,168,243 with white text). The mouse-leave
        /// handlers call it to undo btn_MouseEnter.
        /// </summary>
        private static void lblbtnsend_MouseEnter(Button btnsend)
        {
            Color c = Color.FromArgb(2, 168, 243);
            btnsend.BackColor = c;
            btnsend.ForeColor = Color.White;

        }

        #region Button Mouse Leave and Mouse Enter events

        private void btnSend_MouseEnter(object sender, EventArgs e)
        {
            btn_MouseEnter(btnSend);
        }

        private void btnSend_MouseLeave(object sender, EventArgs e)
        {
            lblbtnsend_MouseEnter(btnSend);
        }


        private void btnClose_MouseEnter(object sender, EventArgs e)
        {
            btn_MouseEnter(btnClose);
        }

        private void btnClose_MouseLeave(object sender, EventArgs e)
        {
            lblbtnsend_MouseEnter(btnClose);
        }


        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        /// <summary>
        /// All of this runs on the UI thread. The form stays disabled and the loading image visible
        /// until one of the three outcome branches below restores them. Order matters: BackupTable
        /// fills CurrentVersion for the info file, ArchiveAttachedFiles yields the folder used in
        /// ZipFilePath, and the archive must exist before SubmitReport reads it.
        /// </summary>
        private void btnSend_Click(object sender, EventArgs e)
        {
            pictureBox1.Show();
            this.Enabled = false;
            Reporting objReporting = new Reporting();

            string UploadUrl = Utility.GetBaseUrl() + CommonConstents.UploadReportPage;

            // An attachment is added only when one was chosen; blank or whitespace-only text is
            // skipped.
            if (!string.IsNullOrWhiteSpace(txtFile.Text)) { uploadFileList.Add(txtFile.Text); }
            string dbBackupFile = BackupTable(VfdSerial, out CurrentVersion, out ReportTag);
            string attachedFilename = ArchiveAttachedFiles(ReportTag, CurrentVersion, ReportSource, txbDescription.Text, out ZipFilePath);
            // The archive is saved in the error-report temp folder under the name BackupTable
            // built.
            ZipFilePath = ZipFilePath + CommonConstents.fileSeperator + dbBackupFile;
             
            uploadFileList.Add(attachedFilename);
            if (CreateZipArchive(uploadFileList, ZipFilePath))
            {
                try
                {
                    // The description text goes in the second form field (fileyear) and the
                    // archive goes in the file part. A false result and an exception each get
                    // their own message.
                    bool filesent = objReporting.SubmitReport(UploadUrl, CommonConstents.ReportFileFormBoundary, txbDescription.Text, ZipFilePath);
                    if (filesent)
                    {
                        pictureBox1.Hide();
                        this.Enabled = true;
                        MessageBox.Show(resSendFilesuccess.Name, resNotificationTitle.Name, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        pictureBox1.Hide();
                        this.Enabled = true;
                        MessageBox.Show(resSendFileFailed.Name, resNotificationTitle.Name, MessageBoxButtons.OK, MessageBoxIcon.Error);

                    }

                }
                catch (Exception ex)
                {
                    pictureBox1.Hide();
                    this.Enabled = true;
                    MessageBox.Show(resSendFileError.Name + CommonConstents.EmailSendGeneralError + ex.Message);
                    VFDLogger.LogErrorMessage(CommonConstents.EmailSendGeneralError + ex.Message);
                }
            }
            else
            {
                pictureBox1.Hide();
                this.Enabled = true;
                MessageBox.Show(resZipFileFailed.Name, resNotificationTitle.Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
                VFDLogger.LogErrorMessage(CommonConstents.ErrorfileEmailZipFileCreateError);

            }
            
        }

        /// <summary>
        /// Builds a name from the current version, the serial and a timestamp, joined by
        /// CommonConstents.ExportFileName, then appends the CommonConstents.txt suffix. If
        /// GetCurrentVersion throws, the error is shown and logged, and both the name and
        /// current_version stay empty up to that point, so the returned name is just the suffix.
        /// </summary>
        string BackupTable( string VFD_serial,out string current_version, out string report_tag)
        {
            string reportTag = String.Empty;
            ManageDownloadManager objManageDownloadManager = new ManageDownloadManager();
            string dbversion = String.Empty; string HostVer = String.Empty;
         
            // A null or empty serial is written into the name as "Not defined".
            if (String.IsNullOrEmpty(VFD_serial))
                VFD_serial = "Not defined";
            try
            {
                ManageVFDMaster objManageVFD = new ManageVFDMaster();

                dbversion = objManageDownloadManager.GetCurrentVersion();
                HostVer = dbversion;
                dbversion = dbversion + CommonConstents.ExportFileName + VFD_serial +CommonConstents.ExportFileName +DateTime.Now.ToString(CommonConstents.FileTimeStampFormat);
         

            }
            catch (Exception ex)
            {


                MessageBox.Show(resSendFileError.Name+ ex.Message);
                VFDLogger.LogErrorMessage(CommonConstents.TableCreationGeneralError + ex.Message);
              
            }

            dbversion = dbversion + CommonConstents.txt ;
            current_version = HostVer;
            report_tag = reportTag;
            return dbversion;        
        }
     
       /// <summary>
       /// Writes the info text into a file in the error-report folder under the configured temp
       /// directory, replacing any earlier one, and returns that file's path. The filepath out
       /// parameter receives the folder. The version line uses the static ReportSource, and the tax
       /// ID is read from txbTaxID whether or not panel2 is visible.
       /// </summary>
       string ArchiveAttachedFiles(string reportTag, string hostversion, string versionstr, string elaboration,out string filepath)
        {
            string taxid = txbTaxID.Text;
            DriverAFileConfiguration config = new DriverAFileConfiguration();
            StringBuilder sb = null;
            string attachedFolder = config.DirPathTemp + CommonConstents.ErrorReportFolderName;
            // CreateDirectory does nothing when the folder already exists, so repeated sends reuse
            // it.
            System.IO.Directory.CreateDirectory(attachedFolder );
            sb = new StringBuilder(CommonConstents.ErrorfileEmailContentHeader);      
            string path = attachedFolder + CommonConstents.ErrorfilesystemInfo;
            FileInfo objFileInfo = new FileInfo(path);
            StreamWriter objStreamWriter = objFileInfo.CreateText();
            sb.Append(CommonConstents.ErrorFieldVersionCaption + ReportSource);
            sb.Append(CommonConstents.ErrorFieldVFDModelCaption + reportTag);
            sb.Append(CommonConstents.ErrorFieldHostCaption + hostversion);
            sb.Append(CommonConstents.ErrorFieldTaxCaption + taxid);
            sb.Append(CommonConstents.ErrorFieldElaborationCaption + elaboration);

            objStreamWriter.WriteLine(sb.ToString());
            objStreamWriter.Close();
            filepath = attachedFolder;
            return path;
        }

        /// <summary>
        /// Skips files that don't exist, so an empty or all-missing list still yields an archive
        /// holding only the comment. Entries go to the archive root because the directory path
        /// given is empty. Any exception, including a failed Save, is logged and returns false.
        /// </summary>
        public static bool CreateZipArchive(List<string> filelist, string path)
        {
            try
            {
                using (ZipFile zip = new ZipFile())
                {
                    // The password is set before any file is added so that it applies to every
                    // entry.
                    zip.Password = Global.DBBackupKeyFile;
                    foreach (string fl in filelist)
                    {
                        if (File.Exists(fl))
                        {
                            zip.AddFile(fl, string.Empty);
                        }
                    }
                    zip.Comment = CommonConstents.Filecommentfieldcaption + DateTime.Now.ToString(CommonConstents.Filecommentfieldformat);
                    zip.Save(path);
                }
                return true;
            }
            catch (Exception e)
            { VFDLogger.LogErrorMessage(CommonConstents.Zippingerrormessage + e.Message); return false; }
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = CommonConstents.AttachmentFileFilter;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                FileInfo info = new FileInfo(dialog.FileName);
                string fileName = info.Name;
                string directory = info.DirectoryName;
                // Accepts only files under 2,097,152 bytes (2 × 1024 × 1024). A file of exactly
                // that size is refused: the message is shown and the field is cleared.
                if (info.Length < 2097152L)
                {
                    // The return skips the size message below.
                    txtFile.Text = directory + CommonConstents.fileSeperator + fileName;
                    return;
                }
                MessageBox.Show(CommonConstents.AttachmentSizeLimitError);
                txtFile.Text = string.Empty;
            }
        }

        private void btnBrowse_MouseEnter(object sender, EventArgs e)
        {
            btn_MouseEnter(btnBrowse);
        }

        private void btnBrowse_MouseLeave(object sender, EventArgs e)
        {
            lblbtnsend_MouseEnter(btnBrowse);
        }

        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// TaxPanel holds the attachment picker (txtFile, btnBrowse) and panel2 holds the tax ID
        /// entry; the constructor shows or hides both. txtFile is disabled, so a path can only come
        /// from btnBrowse.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SendErrorReport));
            this.lblError = new Label();
            this.lblDescription = new Label();
            this.txbDescription = new TextBox();
            this.btnSend = new Button();
            this.btnClose = new Button();
            this.txtFile = new TextBox();
            this.btnBrowse = new Button();
            this.lblVeifoneModel = new Label();
            this.TaxPanel = new Panel();
            this.backgroundWorker1 = new BackgroundWorker();
            this.pictureBox1 = new PictureBox();
            this.lblTaxID = new Label();
            this.txbTaxID = new TextBox();
            this.lblTaxIDHint = new Label();
            this.panel2 = new Panel();
            this.TaxPanel.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblError
            // 
            this.lblError.BackColor = Color.Black;
            this.lblError.Dock = DockStyle.Top;
            this.lblError.FlatStyle = FlatStyle.Flat;
            this.lblError.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblError.ForeColor = Color.White;
            this.lblError.Location = new Point(0, 0);
            this.lblError.Name = "lblError";
            this.lblError.Size = new Size(558, 40);
            this.lblError.TabIndex = 10;
            this.lblError.Text = "Send Error Report";
            this.lblError.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Location = new Point(12, 57);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new Size(153, 13);
            this.lblDescription.TabIndex = 11;
            this.lblDescription.Text = "Describe the problem you had:";
            // 
            // txbDescription
            // 
            this.txbDescription.Location = new Point(15, 82);
            this.txbDescription.Multiline = true;
            this.txbDescription.Name = "txbDescription";
            this.txbDescription.Size = new Size(531, 186);
            this.txbDescription.TabIndex = 12;
            // 
            // btnSend
            // 
            this.btnSend.BackColor = Color.FromArgb(2, 168, 243);
            this.btnSend.DialogResult = DialogResult.Cancel;
            this.btnSend.FlatAppearance.BorderSize = 0;
            this.btnSend.FlatStyle = FlatStyle.Flat;
            this.btnSend.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnSend.ForeColor = Color.White;
            this.btnSend.Location = new Point(330, 398);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new Size(105, 35);
            this.btnSend.TabIndex = 13;
            this.btnSend.Text = "Send";
            this.btnSend.UseVisualStyleBackColor = false;
            this.btnSend.Click += new EventHandler(this.btnSend_Click);
            this.btnSend.MouseEnter += new EventHandler(this.btnSend_MouseEnter);
            this.btnSend.MouseLeave += new EventHandler(this.btnSend_MouseLeave);
            // 
            // btnClose
            // 
            this.btnClose.BackColor = Color.FromArgb(2, 168, 243);
            this.btnClose.DialogResult = DialogResult.Cancel;
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.FlatStyle = FlatStyle.Flat;
            this.btnClose.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.ForeColor = Color.White;
            this.btnClose.Location = new Point(441, 398);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(105, 35);
            this.btnClose.TabIndex = 14;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.btnClose.MouseEnter += new EventHandler(this.btnClose_MouseEnter);
            this.btnClose.MouseLeave += new EventHandler(this.btnClose_MouseLeave);
            // 
            // txtFile
            // 
            this.txtFile.Enabled = false;
            this.txtFile.Location = new Point(6, 29);
            this.txtFile.Name = "txtFile";
            this.txtFile.Size = new Size(273, 20);
            this.txtFile.TabIndex = 15;
            // 
            // btnBrowse
            // 
            this.btnBrowse.BackColor = Color.FromArgb(2, 168, 243);
            this.btnBrowse.FlatAppearance.BorderSize = 0;
            this.btnBrowse.FlatStyle = FlatStyle.Flat;
            this.btnBrowse.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnBrowse.ForeColor = Color.White;
            this.btnBrowse.Location = new Point(285, 26);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new Size(69, 23);
            this.btnBrowse.TabIndex = 16;
            this.btnBrowse.Text = "Browse";
            this.btnBrowse.UseVisualStyleBackColor = false;
            this.btnBrowse.Click += new EventHandler(this.btnBrowse_Click);
            this.btnBrowse.MouseEnter += new EventHandler(this.btnBrowse_MouseEnter);
            this.btnBrowse.MouseLeave += new EventHandler(this.btnBrowse_MouseLeave);
            // 
            // lblVeifoneModel
            // 
            this.lblVeifoneModel.AutoSize = true;
            this.lblVeifoneModel.Location = new Point(8, 6);
            this.lblVeifoneModel.Name = "lblVeifoneModel";
            this.lblVeifoneModel.Size = new Size(151, 13);
            this.lblVeifoneModel.TabIndex = 17;
            this.lblVeifoneModel.Text = "Attach a file (max. 2 MB):";
            // 
            // TaxPanel
            // 
            this.TaxPanel.Controls.Add(this.txtFile);
            this.TaxPanel.Controls.Add(this.lblVeifoneModel);
            this.TaxPanel.Controls.Add(this.btnBrowse);
            this.TaxPanel.Location = new Point(12, 336);
            this.TaxPanel.Name = "TaxPanel";
            this.TaxPanel.Size = new Size(357, 56);
            this.TaxPanel.TabIndex = 18;
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.DoWork += new DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((Image)(ImageResources.GetLoadingImage()));
            this.pictureBox1.Location = new Point(158, 132);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(241, 80);
            this.pictureBox1.TabIndex = 19;
            this.pictureBox1.TabStop = false;
            // 
            // lblTaxID
            // 
            this.lblTaxID.AutoSize = true;
            this.lblTaxID.Location = new Point(8, 8);
            this.lblTaxID.Name = "lblTaxID";
            this.lblTaxID.Size = new Size(63, 13);
            this.lblTaxID.TabIndex = 20;
            this.lblTaxID.Text = "Tax ID:";
            // 
            // txbTaxID
            // 
            this.txbTaxID.Location = new Point(6, 24);
            this.txbTaxID.Name = "txbTaxID";
            this.txbTaxID.Size = new Size(267, 20);
            this.txbTaxID.TabIndex = 21;
            // 
            // lblTaxIDHint
            // 
            this.lblTaxIDHint.AutoSize = true;
            this.lblTaxIDHint.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblTaxIDHint.Location = new Point(279, 27);
            this.lblTaxIDHint.Name = "lblTaxIDHint";
            this.lblTaxIDHint.Size = new Size(162, 13);
            this.lblTaxIDHint.TabIndex = 22;
            this.lblTaxIDHint.Text = "No activated device found";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.txbTaxID);
            this.panel2.Controls.Add(this.lblTaxIDHint);
            this.panel2.Controls.Add(this.lblTaxID);
            this.panel2.Location = new Point(12, 274);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(446, 56);
            this.panel2.TabIndex = 23;
            // 
            // SendErrorReport
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(558, 445);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.TaxPanel);
            this.Controls.Add(this.btnSend);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.txbDescription);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.lblError);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SendErrorReport";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Send Error Report";
            this.Load += new EventHandler(this.SendErrorReport_Load);
            this.TaxPanel.ResumeLayout(false);
            this.TaxPanel.PerformLayout();
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
    #endregion
}
