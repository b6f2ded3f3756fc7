namespace LotusToCloud
{
    partial class OptionUsrControls
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlOptionHeading = new System.Windows.Forms.Panel();
            this.lblOptionHeader = new System.Windows.Forms.Label();
            this.pnlOptions = new System.Windows.Forms.Panel();
            this.grpOptions = new System.Windows.Forms.GroupBox();
            this.rdoOutlookToGoogleApps = new System.Windows.Forms.RadioButton();
            this.rdoNsfToGoogleApps = new System.Windows.Forms.RadioButton();
            this.pnlAction = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.pnlOptionHeading.SuspendLayout();
            this.pnlOptions.SuspendLayout();
            this.grpOptions.SuspendLayout();
            this.pnlAction.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlOptionHeading
            // 
            this.pnlOptionHeading.BackgroundImage = global::LotusToCloud.Properties.Resources.back3;
            this.pnlOptionHeading.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlOptionHeading.Controls.Add(this.lblOptionHeader);
            this.pnlOptionHeading.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlOptionHeading.Location = new System.Drawing.Point(0, 0);
            this.pnlOptionHeading.Name = "pnlOptionHeading";
            this.pnlOptionHeading.Size = new System.Drawing.Size(700, 40);
            this.pnlOptionHeading.TabIndex = 0;
            // 
            // lblOptionHeader
            // 
            this.lblOptionHeader.AutoSize = true;
            this.lblOptionHeader.BackColor = System.Drawing.Color.Transparent;
            this.lblOptionHeader.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOptionHeader.ForeColor = System.Drawing.Color.MidnightBlue;
            this.lblOptionHeader.Location = new System.Drawing.Point(12, 12);
            this.lblOptionHeader.Name = "lblOptionHeader";
            this.lblOptionHeader.Size = new System.Drawing.Size(300, 16);
            this.lblOptionHeader.TabIndex = 0;
            this.lblOptionHeader.Text = "Step 1: Select the migration option.";
            // 
            // pnlOptions
            // 
            this.pnlOptions.BackgroundImage = global::LotusToCloud.Properties.Resources.back;
            this.pnlOptions.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlOptions.Controls.Add(this.grpOptions);
            this.pnlOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlOptions.Location = new System.Drawing.Point(0, 40);
            this.pnlOptions.Name = "pnlOptions";
            this.pnlOptions.Size = new System.Drawing.Size(700, 410);
            this.pnlOptions.TabIndex = 1;
            // 
            // grpOptions
            // 
            this.grpOptions.BackColor = System.Drawing.Color.Transparent;
            this.grpOptions.Controls.Add(this.rdoOutlookToGoogleApps);
            this.grpOptions.Controls.Add(this.rdoNsfToGoogleApps);
            this.grpOptions.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpOptions.ForeColor = System.Drawing.Color.MidnightBlue;
            this.grpOptions.Location = new System.Drawing.Point(40, 40);
            this.grpOptions.Name = "grpOptions";
            this.grpOptions.Size = new System.Drawing.Size(400, 110);
            this.grpOptions.TabIndex = 0;
            this.grpOptions.TabStop = false;
            this.grpOptions.Text = "Migration option";
            // 
            // rdoOutlookToGoogleApps
            // 
            this.rdoOutlookToGoogleApps.AutoSize = true;
            this.rdoOutlookToGoogleApps.Location = new System.Drawing.Point(24, 66);
            this.rdoOutlookToGoogleApps.Name = "rdoOutlookToGoogleApps";
            this.rdoOutlookToGoogleApps.Size = new System.Drawing.Size(180, 17);
            this.rdoOutlookToGoogleApps.TabIndex = 1;
            this.rdoOutlookToGoogleApps.Text = "Outlook to Google Apps";
            this.rdoOutlookToGoogleApps.UseVisualStyleBackColor = true;
            // 
            // rdoNsfToGoogleApps
            // 
            this.rdoNsfToGoogleApps.AutoSize = true;
            this.rdoNsfToGoogleApps.Checked = true;
            this.rdoNsfToGoogleApps.Location = new System.Drawing.Point(24, 32);
            this.rdoNsfToGoogleApps.Name = "rdoNsfToGoogleApps";
            this.rdoNsfToGoogleApps.Size = new System.Drawing.Size(200, 17);
            this.rdoNsfToGoogleApps.TabIndex = 0;
            this.rdoNsfToGoogleApps.TabStop = true;
            this.rdoNsfToGoogleApps.Text = "Lotus Notes to Google Apps";
            this.rdoNsfToGoogleApps.UseVisualStyleBackColor = true;
            // 
            // pnlAction
            // 
            this.pnlAction.BackgroundImage = global::LotusToCloud.Properties.Resources.back3;
            this.pnlAction.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlAction.Controls.Add(this.btnCancel);
            this.pnlAction.Controls.Add(this.btnNext);
            this.pnlAction.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlAction.Location = new System.Drawing.Point(0, 450);
            this.pnlAction.Name = "pnlAction";
            this.pnlAction.Size = new System.Drawing.Size(700, 50);
            this.pnlAction.TabIndex = 2;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.BackColor = System.Drawing.Color.White;
            this.btnCancel.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.Color.MidnightBlue;
            this.btnCancel.Location = new System.Drawing.Point(612, 11);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(76, 29);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnNext
            // 
            this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNext.BackColor = System.Drawing.Color.White;
            this.btnNext.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNext.ForeColor = System.Drawing.Color.MidnightBlue;
            this.btnNext.Location = new System.Drawing.Point(530, 11);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(76, 29);
            this.btnNext.TabIndex = 0;
            this.btnNext.Text = "Next";
            this.btnNext.UseVisualStyleBackColor = false;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // OptionUsrControls
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlOptions);
            this.Controls.Add(this.pnlAction);
            this.Controls.Add(this.pnlOptionHeading);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "OptionUsrControls";
            this.Size = new System.Drawing.Size(700, 500);
            this.pnlOptionHeading.ResumeLayout(false);
            this.pnlOptionHeading.PerformLayout();
            this.pnlOptions.ResumeLayout(false);
            this.grpOptions.ResumeLayout(false);
            this.grpOptions.PerformLayout();
            this.pnlAction.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlOptionHeading;
        private System.Windows.Forms.Label lblOptionHeader;
        private System.Windows.Forms.Panel pnlOptions;
        private System.Windows.Forms.GroupBox grpOptions;
        private System.Windows.Forms.RadioButton rdoNsfToGoogleApps;
        private System.Windows.Forms.RadioButton rdoOutlookToGoogleApps;
        private System.Windows.Forms.Panel pnlAction;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnNext;
    }
}
