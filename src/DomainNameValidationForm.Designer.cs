namespace LotusToCloud
{
    partial class DomainNameValidationForm
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.FirstPanel = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.SecondPanel = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.ValidatingPictureBox = new System.Windows.Forms.PictureBox();
            this.btn_Validate = new System.Windows.Forms.Button();
            this.DomainNameTxtBox = new System.Windows.Forms.TextBox();
            this.lbl_DomainName = new System.Windows.Forms.Label();
            this.BottomPanel = new System.Windows.Forms.Panel();
            this.btn_Help = new System.Windows.Forms.Button();
            this.btn_Ok = new System.Windows.Forms.Button();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.FirstPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SecondPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ValidatingPictureBox)).BeginInit();
            this.BottomPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // FirstPanel
            // 
            this.FirstPanel.BackColor = System.Drawing.Color.White;
            this.FirstPanel.BackgroundImage = global::LotusToCloud.Properties.Resources.back3;
            this.FirstPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.FirstPanel.Controls.Add(this.pictureBox1);
            this.FirstPanel.Controls.Add(this.label1);
            this.FirstPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.FirstPanel.Location = new System.Drawing.Point(0, 0);
            this.FirstPanel.Name = "FirstPanel";
            this.FirstPanel.Size = new System.Drawing.Size(484, 64);
            this.FirstPanel.TabIndex = 0;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.BackgroundImage = global::LotusToCloud.Properties.Resources.Keychain_48;
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox1.Location = new System.Drawing.Point(12, 8);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(48, 48);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.MidnightBlue;
            this.label1.Location = new System.Drawing.Point(72, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(400, 36);
            this.label1.TabIndex = 1;
            this.label1.Text = "Enter the Google Apps domain name of your organization and validate it before going on.";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // SecondPanel
            // 
            this.SecondPanel.BackgroundImage = global::LotusToCloud.Properties.Resources.back;
            this.SecondPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.SecondPanel.Controls.Add(this.label2);
            this.SecondPanel.Controls.Add(this.ValidatingPictureBox);
            this.SecondPanel.Controls.Add(this.btn_Validate);
            this.SecondPanel.Controls.Add(this.DomainNameTxtBox);
            this.SecondPanel.Controls.Add(this.lbl_DomainName);
            this.SecondPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SecondPanel.Location = new System.Drawing.Point(0, 64);
            this.SecondPanel.Name = "SecondPanel";
            this.SecondPanel.Size = new System.Drawing.Size(484, 88);
            this.SecondPanel.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("Verdana", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.MidnightBlue;
            this.label2.Location = new System.Drawing.Point(124, 52);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(141, 12);
            this.label2.TabIndex = 4;
            this.label2.Text = "(for example: mycompany.com)";
            // 
            // ValidatingPictureBox
            // 
            this.ValidatingPictureBox.BackColor = System.Drawing.Color.Transparent;
            this.ValidatingPictureBox.Image = global::LotusToCloud.Properties.Resources.Loading;
            this.ValidatingPictureBox.Location = new System.Drawing.Point(440, 28);
            this.ValidatingPictureBox.Name = "ValidatingPictureBox";
            this.ValidatingPictureBox.Size = new System.Drawing.Size(24, 24);
            this.ValidatingPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.ValidatingPictureBox.TabIndex = 3;
            this.ValidatingPictureBox.TabStop = false;
            this.ValidatingPictureBox.Visible = false;
            // 
            // btn_Validate
            // 
            this.btn_Validate.BackColor = System.Drawing.Color.White;
            this.btn_Validate.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_Validate.ForeColor = System.Drawing.Color.MidnightBlue;
            this.btn_Validate.Location = new System.Drawing.Point(348, 25);
            this.btn_Validate.Name = "btn_Validate";
            this.btn_Validate.Size = new System.Drawing.Size(86, 28);
            this.btn_Validate.TabIndex = 2;
            this.btn_Validate.Text = "Validate";
            this.btn_Validate.UseVisualStyleBackColor = false;
            this.btn_Validate.Click += new System.EventHandler(this.btn_Validate_Click);
            // 
            // DomainNameTxtBox
            // 
            this.DomainNameTxtBox.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DomainNameTxtBox.ForeColor = System.Drawing.Color.MidnightBlue;
            this.DomainNameTxtBox.Location = new System.Drawing.Point(124, 29);
            this.DomainNameTxtBox.Name = "DomainNameTxtBox";
            this.DomainNameTxtBox.Size = new System.Drawing.Size(212, 21);
            this.DomainNameTxtBox.TabIndex = 1;
            // 
            // lbl_DomainName
            // 
            this.lbl_DomainName.AutoSize = true;
            this.lbl_DomainName.BackColor = System.Drawing.Color.Transparent;
            this.lbl_DomainName.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_DomainName.ForeColor = System.Drawing.Color.MidnightBlue;
            this.lbl_DomainName.Location = new System.Drawing.Point(12, 32);
            this.lbl_DomainName.Name = "lbl_DomainName";
            this.lbl_DomainName.Size = new System.Drawing.Size(106, 13);
            this.lbl_DomainName.TabIndex = 0;
            this.lbl_DomainName.Text = "Domain Name :";
            // 
            // BottomPanel
            // 
            this.BottomPanel.BackColor = System.Drawing.Color.Transparent;
            this.BottomPanel.BackgroundImage = global::LotusToCloud.Properties.Resources.back3;
            this.BottomPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.BottomPanel.Controls.Add(this.btn_Help);
            this.BottomPanel.Controls.Add(this.btn_Ok);
            this.BottomPanel.Controls.Add(this.btn_Cancel);
            this.BottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.BottomPanel.Location = new System.Drawing.Point(0, 152);
            this.BottomPanel.Name = "BottomPanel";
            this.BottomPanel.Size = new System.Drawing.Size(484, 50);
            this.BottomPanel.TabIndex = 2;
            // 
            // btn_Help
            // 
            this.btn_Help.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_Help.BackColor = System.Drawing.Color.White;
            this.btn_Help.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_Help.ForeColor = System.Drawing.Color.MidnightBlue;
            this.btn_Help.Location = new System.Drawing.Point(12, 11);
            this.btn_Help.Name = "btn_Help";
            this.btn_Help.Size = new System.Drawing.Size(86, 28);
            this.btn_Help.TabIndex = 2;
            this.btn_Help.Text = "Help";
            this.btn_Help.UseVisualStyleBackColor = false;
            this.btn_Help.Click += new System.EventHandler(this.btn_Help_Click);
            // 
            // btn_Ok
            // 
            this.btn_Ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_Ok.BackColor = System.Drawing.Color.White;
            this.btn_Ok.Enabled = false;
            this.btn_Ok.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_Ok.ForeColor = System.Drawing.Color.MidnightBlue;
            this.btn_Ok.Location = new System.Drawing.Point(294, 11);
            this.btn_Ok.Name = "btn_Ok";
            this.btn_Ok.Size = new System.Drawing.Size(86, 28);
            this.btn_Ok.TabIndex = 0;
            this.btn_Ok.Text = "OK";
            this.btn_Ok.UseVisualStyleBackColor = false;
            this.btn_Ok.Click += new System.EventHandler(this.btn_Ok_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_Cancel.BackColor = System.Drawing.Color.White;
            this.btn_Cancel.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_Cancel.ForeColor = System.Drawing.Color.MidnightBlue;
            this.btn_Cancel.Location = new System.Drawing.Point(386, 11);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(86, 28);
            this.btn_Cancel.TabIndex = 1;
            this.btn_Cancel.Text = "Cancel";
            this.btn_Cancel.UseVisualStyleBackColor = false;
            this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
            // 
            // DomainNameValidationForm
            // 
            this.AcceptButton = this.btn_Validate;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(484, 202);
            this.Controls.Add(this.SecondPanel);
            this.Controls.Add(this.BottomPanel);
            this.Controls.Add(this.FirstPanel);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.MidnightBlue;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DomainNameValidationForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Google Apps Domain Name";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DomainNameValidationForm_FormClosing);
            this.Load += new System.EventHandler(this.DomainNameValidationForm_Load);
            this.FirstPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.SecondPanel.ResumeLayout(false);
            this.SecondPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ValidatingPictureBox)).EndInit();
            this.BottomPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
