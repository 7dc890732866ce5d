namespace Torvemex.VFDBox.UI
{
    partial class ActivateVFDKRA
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ActivateVFDKRA));
            this.pnlMain = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.pbLoading = new System.Windows.Forms.PictureBox();
            this.lblUsername = new System.Windows.Forms.Label();
            this.txt_username = new System.Windows.Forms.TextBox();
            this.lblClientName = new System.Windows.Forms.Label();
            this.txt_clientname = new System.Windows.Forms.TextBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblKRAPin = new System.Windows.Forms.Label();
            this.txt_KRAPin = new System.Windows.Forms.TextBox();
            this.lblHeader = new System.Windows.Forms.Label();
            this.bgWorker = new System.ComponentModel.BackgroundWorker();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbLoading)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.btnCancel);
            this.pnlMain.Controls.Add(this.btnOK);
            this.pnlMain.Controls.Add(this.pbLoading);
            this.pnlMain.Controls.Add(this.lblUsername);
            this.pnlMain.Controls.Add(this.txt_username);
            this.pnlMain.Controls.Add(this.lblClientName);
            this.pnlMain.Controls.Add(this.txt_clientname);
            this.pnlMain.Controls.Add(this.lblTitle);
            this.pnlMain.Controls.Add(this.lblKRAPin);
            this.pnlMain.Controls.Add(this.txt_KRAPin);
            this.pnlMain.Location = new System.Drawing.Point(8, 47);
            this.pnlMain.Name = Strings.Get(-1048986957);
            this.pnlMain.Size = new System.Drawing.Size(311, 208);
            this.pnlMain.TabIndex = 17;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(2, 168, 243);
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font(Strings.Get(-1048987010), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Location = new System.Drawing.Point(163, 160);
            this.btnCancel.Name = Strings.Get(-1048986994);
            this.btnCancel.Size = new System.Drawing.Size(105, 35);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = Strings.Get(-1048986978);
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btn_Close_Click);
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.FromArgb(2, 168, 243);
            this.btnOK.FlatAppearance.BorderSize = 0;
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOK.Font = new System.Drawing.Font(Strings.Get(-1048987010), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOK.ForeColor = System.Drawing.Color.White;
            this.btnOK.Location = new System.Drawing.Point(41, 160);
            this.btnOK.Name = Strings.Get(-1048986899);
            this.btnOK.Size = new System.Drawing.Size(105, 35);
            this.btnOK.TabIndex = 7;
            this.btnOK.Text = Strings.Get(-1048986881);
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // pbLoading
            // 
            this.pbLoading.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbLoading.Image = ImageResources.Loading;
            this.pbLoading.Location = new System.Drawing.Point(82, 57);
            this.pbLoading.Name = Strings.Get(-1048987479);
            this.pbLoading.Size = new System.Drawing.Size(150, 78);
            this.pbLoading.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbLoading.TabIndex = 5;
            this.pbLoading.TabStop = false;
            // 
            // lblUsername
            // 
            this.lblUsername.AutoSize = true;
            this.lblUsername.Location = new System.Drawing.Point(11, 122);
            this.lblUsername.Name = Strings.Get(-1048986068);
            this.lblUsername.Size = new System.Drawing.Size(84, 13);
            this.lblUsername.TabIndex = 16;
            this.lblUsername.Text = Strings.Get(-1048986059);
            this.lblUsername.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // txt_username
            // 
            this.txt_username.Location = new System.Drawing.Point(99, 119);
            this.txt_username.Name = Strings.Get(-1048986085);
            this.txt_username.Size = new System.Drawing.Size(200, 20);
            this.txt_username.TabIndex = 6;
            // 
            // lblClientName
            // 
            this.lblClientName.AutoSize = true;
            this.lblClientName.Location = new System.Drawing.Point(25, 87);
            this.lblClientName.Name = Strings.Get(-1048986772);
            this.lblClientName.Size = new System.Drawing.Size(70, 13);
            this.lblClientName.TabIndex = 16;
            this.lblClientName.Text = Strings.Get(-1048986766);
            // 
            // txt_clientname
            // 
            this.txt_clientname.Location = new System.Drawing.Point(99, 84);
            this.txt_clientname.Name = Strings.Get(-1048986810);
            this.txt_clientname.Size = new System.Drawing.Size(200, 20);
            this.txt_clientname.TabIndex = 5;
            // 
            // lblTitle
            // 
            this.lblTitle.Font = new System.Drawing.Font(Strings.Get(-1048987010), 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(3, 6);
            this.lblTitle.Name = Strings.Get(-1048986634);
            this.lblTitle.Size = new System.Drawing.Size(306, 29);
            this.lblTitle.TabIndex = 9;
            this.lblTitle.Text = Strings.Get(-1048986663);
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblKRAPin
            // 
            this.lblKRAPin.AutoSize = true;
            this.lblKRAPin.Location = new System.Drawing.Point(25, 52);
            this.lblKRAPin.Name = Strings.Get(-1048987628);
            this.lblKRAPin.Size = new System.Drawing.Size(70, 13);
            this.lblKRAPin.TabIndex = 3;
            this.lblKRAPin.Text = Strings.Get(-1048986004);
            // 
            // txt_KRAPin
            // 
            this.txt_KRAPin.Location = new System.Drawing.Point(99, 49);
            this.txt_KRAPin.Name = Strings.Get(-1048987555);
            this.txt_KRAPin.Size = new System.Drawing.Size(200, 20);
            this.txt_KRAPin.TabIndex = 0;
            // 
            // lblHeader
            // 
            this.lblHeader.BackColor = System.Drawing.Color.Black;
            this.lblHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblHeader.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblHeader.Font = new System.Drawing.Font(Strings.Get(-1048987010), 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeader.ForeColor = System.Drawing.Color.White;
            this.lblHeader.Location = new System.Drawing.Point(0, 0);
            this.lblHeader.Name = Strings.Get(-1048987045);
            this.lblHeader.Size = new System.Drawing.Size(327, 44);
            this.lblHeader.TabIndex = 18;
            this.lblHeader.Text = Strings.Get(-1048985999);
            this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bgWorker
            // 
            this.bgWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgWorker_DoWork);
            this.bgWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgWorker_RunWorkerCompleted);
            // 
            // ActivateVFDKRA
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(198, 198, 198);
            this.ClientSize = new System.Drawing.Size(327, 260);
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.pnlMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject(Strings.Get(-1048986018))));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = Strings.Get(-1048985951);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = Strings.Get(-1048985932);
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbLoading)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.PictureBox pbLoading;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.TextBox txt_username;
        private System.Windows.Forms.Label lblClientName;
        private System.Windows.Forms.TextBox txt_clientname;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblKRAPin;
        private System.Windows.Forms.TextBox txt_KRAPin;
        private System.Windows.Forms.Label lblUsername;
        private System.Windows.Forms.Label lblHeader;
        private System.ComponentModel.BackgroundWorker bgWorker;
    }
}
