namespace Torvemex.VFDBox.UI
{
    partial class ActivateBlueBox
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label_Title = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cancelBtn = new System.Windows.Forms.Button();
            this.save_CompanyRecord = new System.Windows.Forms.Button();
            this.label_PhoneHint = new System.Windows.Forms.Label();
            this.label_TinHint = new System.Windows.Forms.Label();
            this.label_BusinessPhone = new System.Windows.Forms.Label();
            this.txb_BusinessPhoneNmr = new System.Windows.Forms.TextBox();
            this.label_BusinessAddress = new System.Windows.Forms.Label();
            this.TextBox_BusinessAddress = new System.Windows.Forms.TextBox();
            this.txb_BusinessTin = new System.Windows.Forms.TextBox();
            this.label_BusinessTin = new System.Windows.Forms.Label();
            this.label_Heading = new System.Windows.Forms.Label();
            this.label_BusinessEmail = new System.Windows.Forms.Label();
            this.label_BusinessName = new System.Windows.Forms.Label();
            this.txb_BusinessEmailID = new System.Windows.Forms.TextBox();
            this.txb_BusinessName = new System.Windows.Forms.TextBox();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // label_Title
            // 
            this.label_Title.BackColor = System.Drawing.Color.Black;
            this.label_Title.Dock = System.Windows.Forms.DockStyle.Top;
            this.label_Title.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label_Title.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Title.ForeColor = System.Drawing.Color.White;
            this.label_Title.Location = new System.Drawing.Point(0, 0);
            this.label_Title.Name = "label_Title";
            this.label_Title.Size = new System.Drawing.Size(340, 44);
            this.label_Title.TabIndex = 14;
            this.label_Title.Text = "Activation";
            this.label_Title.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cancelBtn);
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Controls.Add(this.save_CompanyRecord);
            this.panel1.Controls.Add(this.label_PhoneHint);
            this.panel1.Controls.Add(this.label_TinHint);
            this.panel1.Controls.Add(this.label_BusinessPhone);
            this.panel1.Controls.Add(this.txb_BusinessPhoneNmr);
            this.panel1.Controls.Add(this.label_BusinessAddress);
            this.panel1.Controls.Add(this.TextBox_BusinessAddress);
            this.panel1.Controls.Add(this.txb_BusinessTin);
            this.panel1.Controls.Add(this.label_BusinessTin);
            this.panel1.Controls.Add(this.label_Heading);
            this.panel1.Controls.Add(this.label_BusinessEmail);
            this.panel1.Controls.Add(this.label_BusinessName);
            this.panel1.Controls.Add(this.txb_BusinessEmailID);
            this.panel1.Controls.Add(this.txb_BusinessName);
            this.panel1.Location = new System.Drawing.Point(12, 47);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(317, 267);
            this.panel1.TabIndex = 15;
            // 
            // cancelBtn
            // 
            this.cancelBtn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(2)))), ((int)(((byte)(168)))), ((int)(((byte)(243)))));
            this.cancelBtn.FlatAppearance.BorderSize = 0;
            this.cancelBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cancelBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cancelBtn.ForeColor = System.Drawing.Color.White;
            this.cancelBtn.Location = new System.Drawing.Point(176, 222);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new System.Drawing.Size(105, 35);
            this.cancelBtn.TabIndex = 7;
            this.cancelBtn.Text = "Cancel";
            this.cancelBtn.UseVisualStyleBackColor = false;
            this.cancelBtn.Click += new System.EventHandler(this.cancelBtn_Click);
            // 
            // save_CompanyRecord
            // 
            this.save_CompanyRecord.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(2)))), ((int)(((byte)(168)))), ((int)(((byte)(243)))));
            this.save_CompanyRecord.FlatAppearance.BorderSize = 0;
            this.save_CompanyRecord.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.save_CompanyRecord.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.save_CompanyRecord.ForeColor = System.Drawing.Color.White;
            this.save_CompanyRecord.Location = new System.Drawing.Point(28, 222);
            this.save_CompanyRecord.Name = "save_CompanyRecord";
            this.save_CompanyRecord.Size = new System.Drawing.Size(105, 35);
            this.save_CompanyRecord.TabIndex = 6;
            this.save_CompanyRecord.Text = "Activate";
            this.save_CompanyRecord.UseVisualStyleBackColor = false;
            this.save_CompanyRecord.Click += new System.EventHandler(this.save_BusinessCode_Click);
            // 
            // label_PhoneHint
            // 
            this.label_PhoneHint.AutoSize = true;
            this.label_PhoneHint.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_PhoneHint.Location = new System.Drawing.Point(242, 200);
            this.label_PhoneHint.Name = "label_PhoneHint";
            this.label_PhoneHint.Size = new System.Drawing.Size(39, 12);
            this.label_PhoneHint.TabIndex = 18;
            this.label_PhoneHint.Text = "(Optional)";
            // 
            // label_TinHint
            // 
            this.label_TinHint.AutoSize = true;
            this.label_TinHint.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_TinHint.Location = new System.Drawing.Point(128, 129);
            this.label_TinHint.Name = "label_TinHint";
            this.label_TinHint.Size = new System.Drawing.Size(153, 12);
            this.label_TinHint.TabIndex = 18;
            this.label_TinHint.Text = "(Enter TIN as registered)";
            // 
            // label_BusinessPhone
            // 
            this.label_BusinessPhone.AutoSize = true;
            this.label_BusinessPhone.Location = new System.Drawing.Point(26, 180);
            this.label_BusinessPhone.Name = "label_BusinessPhone";
            this.label_BusinessPhone.Size = new System.Drawing.Size(70, 13);
            this.label_BusinessPhone.TabIndex = 16;
            this.label_BusinessPhone.Text = "Phone Number";
            // 
            // txb_BusinessPhoneNmr
            // 
            this.txb_BusinessPhoneNmr.Location = new System.Drawing.Point(109, 177);
            this.txb_BusinessPhoneNmr.Name = "txb_BusinessPhoneNmr";
            this.txb_BusinessPhoneNmr.Size = new System.Drawing.Size(172, 20);
            this.txb_BusinessPhoneNmr.TabIndex = 3;
            // 
            // label_BusinessAddress
            // 
            this.label_BusinessAddress.AutoSize = true;
            this.label_BusinessAddress.Location = new System.Drawing.Point(54, 149);
            this.label_BusinessAddress.Name = "label_BusinessAddress";
            this.label_BusinessAddress.Size = new System.Drawing.Size(41, 13);
            this.label_BusinessAddress.TabIndex = 16;
            this.label_BusinessAddress.Text = "Address";
            // 
            // TextBox_BusinessAddress
            // 
            this.TextBox_BusinessAddress.Location = new System.Drawing.Point(109, 146);
            this.TextBox_BusinessAddress.Name = "TextBox_BusinessAddress";
            this.TextBox_BusinessAddress.Size = new System.Drawing.Size(172, 20);
            this.TextBox_BusinessAddress.TabIndex = 3;
            // 
            // txb_BusinessTin
            // 
            this.txb_BusinessTin.Location = new System.Drawing.Point(109, 108);
            this.txb_BusinessTin.Name = "txb_BusinessTin";
            this.txb_BusinessTin.Size = new System.Drawing.Size(172, 20);
            this.txb_BusinessTin.TabIndex = 2;
            // 
            // label_BusinessTin
            // 
            this.label_BusinessTin.AutoSize = true;
            this.label_BusinessTin.Location = new System.Drawing.Point(15, 111);
            this.label_BusinessTin.Name = "label_BusinessTin";
            this.label_BusinessTin.Size = new System.Drawing.Size(84, 13);
            this.label_BusinessTin.TabIndex = 13;
            this.label_BusinessTin.Text = "Business TIN";
            // 
            // label_Heading
            // 
            this.label_Heading.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Heading.Location = new System.Drawing.Point(3, 6);
            this.label_Heading.Name = "label_Heading";
            this.label_Heading.Size = new System.Drawing.Size(306, 29);
            this.label_Heading.TabIndex = 9;
            this.label_Heading.Text = "Business Details";
            this.label_Heading.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_BusinessEmail
            // 
            this.label_BusinessEmail.AutoSize = true;
            this.label_BusinessEmail.Location = new System.Drawing.Point(30, 75);
            this.label_BusinessEmail.Name = "label_BusinessEmail";
            this.label_BusinessEmail.Size = new System.Drawing.Size(65, 13);
            this.label_BusinessEmail.TabIndex = 3;
            this.label_BusinessEmail.Text = "Email Address";
            // 
            // label_BusinessName
            // 
            this.label_BusinessName.AutoSize = true;
            this.label_BusinessName.Location = new System.Drawing.Point(25, 41);
            this.label_BusinessName.Name = "label_BusinessName";
            this.label_BusinessName.Size = new System.Drawing.Size(70, 13);
            this.label_BusinessName.TabIndex = 3;
            this.label_BusinessName.Text = "Business Name";
            // 
            // txb_BusinessEmailID
            // 
            this.txb_BusinessEmailID.Location = new System.Drawing.Point(109, 72);
            this.txb_BusinessEmailID.Name = "txb_BusinessEmailID";
            this.txb_BusinessEmailID.Size = new System.Drawing.Size(172, 20);
            this.txb_BusinessEmailID.TabIndex = 1;
            // 
            // txb_BusinessName
            // 
            this.txb_BusinessName.Location = new System.Drawing.Point(109, 38);
            this.txb_BusinessName.Name = "txb_BusinessName";
            this.txb_BusinessName.Size = new System.Drawing.Size(172, 20);
            this.txb_BusinessName.TabIndex = 0;
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.save_BusinessCode_BackgroundProcess);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox1.Image = (System.Drawing.Image)ImageResources.GetLoadingImage();
            this.pictureBox1.Location = new System.Drawing.Point(89, 75);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(150, 84);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 5;
            this.pictureBox1.TabStop = false;
            // 
            // ActivateBlueBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(198)))), ((int)(((byte)(198)))));
            this.ClientSize = new System.Drawing.Size(340, 324);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label_Title);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ActivateBlueBox";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ActivateBlueBox";
            this.Load += new System.EventHandler(this.save_BusinessCode_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label label_Title;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button cancelBtn;
        private System.Windows.Forms.Button save_CompanyRecord;
        private System.Windows.Forms.Label label_TinHint;
        private System.Windows.Forms.Label label_BusinessAddress;
        private System.Windows.Forms.TextBox TextBox_BusinessAddress;
        private System.Windows.Forms.TextBox txb_BusinessTin;
        private System.Windows.Forms.Label label_BusinessTin;
        private System.Windows.Forms.Label label_Heading;
        private System.Windows.Forms.Label label_BusinessName;
        private System.Windows.Forms.TextBox txb_BusinessName;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.Label label_BusinessEmail;
        private System.Windows.Forms.TextBox txb_BusinessEmailID;
        private System.Windows.Forms.Label label_PhoneHint;
        private System.Windows.Forms.Label label_BusinessPhone;
        private System.Windows.Forms.TextBox txb_BusinessPhoneNmr;
    }
}
