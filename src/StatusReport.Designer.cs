namespace LotusToCloud
{
    partial class StatusReport
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.label1 = new System.Windows.Forms.Label();
            this.grdvwCurrent = new System.Windows.Forms.DataGridView();
            this.UserName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMailboxName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMails = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colContacts = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCalender = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Error = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.lblCurrectStatus = new System.Windows.Forms.Label();
            this.lblTotalProgress = new System.Windows.Forms.Label();
            this.prgBarFinalStatus = new System.Windows.Forms.ProgressBar();
            this.lblRate = new System.Windows.Forms.Label();
            this.pnlAction = new System.Windows.Forms.Panel();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.folderBrowserForSaveCSV = new System.Windows.Forms.FolderBrowserDialog();
            this.saveReportFileDialog = new System.Windows.Forms.SaveFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.grdvwCurrent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.pnlAction.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.MidnightBlue;
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(142, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "Migration Status :";
            // 
            // grdvwCurrent
            // 
            this.grdvwCurrent.AllowUserToAddRows = false;
            this.grdvwCurrent.AllowUserToDeleteRows = false;
            this.grdvwCurrent.AllowUserToResizeRows = false;
            this.grdvwCurrent.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdvwCurrent.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.grdvwCurrent.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.MidnightBlue;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grdvwCurrent.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.grdvwCurrent.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdvwCurrent.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.UserName,
            this.colMailboxName,
            this.colMails,
            this.colContacts,
            this.colCalender,
            this.Error});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.MidnightBlue;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.grdvwCurrent.DefaultCellStyle = dataGridViewCellStyle2;
            this.grdvwCurrent.Location = new System.Drawing.Point(12, 36);
            this.grdvwCurrent.MultiSelect = false;
            this.grdvwCurrent.Name = "grdvwCurrent";
            this.grdvwCurrent.ReadOnly = true;
            this.grdvwCurrent.RowHeadersVisible = false;
            this.grdvwCurrent.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdvwCurrent.Size = new System.Drawing.Size(776, 280);
            this.grdvwCurrent.TabIndex = 1;
            this.grdvwCurrent.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdvwCurrent_CellContentClick);
            // 
            // UserName
            // 
            this.UserName.FillWeight = 90F;
            this.UserName.HeaderText = "User Name";
            this.UserName.Name = "UserName";
            this.UserName.ReadOnly = true;
            // 
            // colMailboxName
            // 
            this.colMailboxName.FillWeight = 190F;
            this.colMailboxName.HeaderText = "File Path";
            this.colMailboxName.Name = "colMailboxName";
            this.colMailboxName.ReadOnly = true;
            // 
            // colMails
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colMails.DefaultCellStyle = dataGridViewCellStyle3;
            this.colMails.FillWeight = 55F;
            this.colMails.HeaderText = "Mails";
            this.colMails.Name = "colMails";
            this.colMails.ReadOnly = true;
            // 
            // colContacts
            // 
            this.colContacts.DefaultCellStyle = dataGridViewCellStyle3;
            this.colContacts.FillWeight = 55F;
            this.colContacts.HeaderText = "Contacts";
            this.colContacts.Name = "colContacts";
            this.colContacts.ReadOnly = true;
            // 
            // colCalender
            // 
            this.colCalender.DefaultCellStyle = dataGridViewCellStyle3;
            this.colCalender.FillWeight = 55F;
            this.colCalender.HeaderText = "Calendar";
            this.colCalender.Name = "colCalender";
            this.colCalender.ReadOnly = true;
            // 
            // Error
            // 
            this.Error.DefaultCellStyle = dataGridViewCellStyle3;
            this.Error.FillWeight = 55F;
            this.Error.HeaderText = "Errors";
            this.Error.Name = "Error";
            this.Error.ReadOnly = true;
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(640, 8);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.Size = new System.Drawing.Size(148, 24);
            this.dataGridView1.TabIndex = 7;
            this.dataGridView1.TabStop = false;
            this.dataGridView1.Visible = false;
            // 
            // lblCurrectStatus
            // 
            this.lblCurrectStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCurrectStatus.AutoEllipsis = true;
            this.lblCurrectStatus.BackColor = System.Drawing.Color.Transparent;
            this.lblCurrectStatus.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCurrectStatus.ForeColor = System.Drawing.Color.MidnightBlue;
            this.lblCurrectStatus.Location = new System.Drawing.Point(12, 324);
            this.lblCurrectStatus.Name = "lblCurrectStatus";
            this.lblCurrectStatus.Size = new System.Drawing.Size(776, 18);
            this.lblCurrectStatus.TabIndex = 2;
            this.lblCurrectStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTotalProgress
            // 
            this.lblTotalProgress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblTotalProgress.AutoSize = true;
            this.lblTotalProgress.BackColor = System.Drawing.Color.Transparent;
            this.lblTotalProgress.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalProgress.ForeColor = System.Drawing.Color.MidnightBlue;
            this.lblTotalProgress.Location = new System.Drawing.Point(12, 353);
            this.lblTotalProgress.Name = "lblTotalProgress";
            this.lblTotalProgress.Size = new System.Drawing.Size(111, 13);
            this.lblTotalProgress.TabIndex = 3;
            this.lblTotalProgress.Text = "Total Progress :";
            // 
            // prgBarFinalStatus
            // 
            this.prgBarFinalStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.prgBarFinalStatus.Location = new System.Drawing.Point(136, 349);
            this.prgBarFinalStatus.Name = "prgBarFinalStatus";
            this.prgBarFinalStatus.Size = new System.Drawing.Size(552, 20);
            this.prgBarFinalStatus.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.prgBarFinalStatus.TabIndex = 4;
            // 
            // lblRate
            // 
            this.lblRate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRate.BackColor = System.Drawing.Color.Transparent;
            this.lblRate.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRate.ForeColor = System.Drawing.Color.MidnightBlue;
            this.lblRate.Location = new System.Drawing.Point(696, 349);
            this.lblRate.Name = "lblRate";
            this.lblRate.Size = new System.Drawing.Size(92, 20);
            this.lblRate.TabIndex = 5;
            this.lblRate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlAction
            // 
            this.pnlAction.BackColor = System.Drawing.Color.Transparent;
            this.pnlAction.BackgroundImage = global::LotusToCloud.Properties.Resources.back3;
            this.pnlAction.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlAction.Controls.Add(this.btnOk);
            this.pnlAction.Controls.Add(this.btnCancel);
            this.pnlAction.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlAction.Location = new System.Drawing.Point(0, 378);
            this.pnlAction.Name = "pnlAction";
            this.pnlAction.Size = new System.Drawing.Size(800, 50);
            this.pnlAction.TabIndex = 6;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.BackColor = System.Drawing.Color.White;
            this.btnOk.Enabled = false;
            this.btnOk.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOk.ForeColor = System.Drawing.Color.MidnightBlue;
            this.btnOk.Location = new System.Drawing.Point(610, 11);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(86, 28);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = false;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.BackColor = System.Drawing.Color.White;
            this.btnCancel.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.Color.MidnightBlue;
            this.btnCancel.Location = new System.Drawing.Point(702, 11);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(86, 28);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 428);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(800, 22);
            this.statusStrip1.SizingGrip = false;
            this.statusStrip1.TabIndex = 8;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.ForeColor = System.Drawing.Color.MidnightBlue;
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(785, 17);
            this.toolStripStatusLabel1.Spring = true;
            this.toolStripStatusLabel1.Text = "Ready";
            this.toolStripStatusLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // folderBrowserForSaveCSV
            // 
            this.folderBrowserForSaveCSV.Description = "Select the folder to save the migration report in.";
            // 
            // saveReportFileDialog
            // 
            this.saveReportFileDialog.DefaultExt = "csv";
            this.saveReportFileDialog.FileName = "Report.csv";
            this.saveReportFileDialog.Filter = "CSV Files (*.csv)|*.csv";
            this.saveReportFileDialog.Title = "Save Migration Report";
            // 
            // StatusReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = global::LotusToCloud.Properties.Resources.back;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.lblRate);
            this.Controls.Add(this.prgBarFinalStatus);
            this.Controls.Add(this.lblTotalProgress);
            this.Controls.Add(this.lblCurrectStatus);
            this.Controls.Add(this.grdvwCurrent);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pnlAction);
            this.Controls.Add(this.statusStrip1);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.MidnightBlue;
            this.MinimumSize = new System.Drawing.Size(640, 360);
            this.Name = "StatusReport";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "QUARENOR Express Migrator For Google Apps v3.1";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.StatusReport_FormClosing);
            this.Load += new System.EventHandler(this.StatusReport_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grdvwCurrent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.pnlAction.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.StatusStrip statusStrip1;
    }
}
