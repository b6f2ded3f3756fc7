namespace LotusToCloud
{
    partial class BulkMigrationUsrCntrl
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
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tablelayout_main = new System.Windows.Forms.TableLayoutPanel();
            this.pnlBulkMigrationHeading = new System.Windows.Forms.Panel();
            this.lblBulkMigrationHeader = new System.Windows.Forms.Label();
            this.pnlSelectNsfFiles = new System.Windows.Forms.Panel();
            this.tableLayout_Center = new System.Windows.Forms.TableLayoutPanel();
            this.panel_DomainName = new System.Windows.Forms.Panel();
            this.lbl_changedomain_Name = new System.Windows.Forms.Label();
            this.lbl_DomainValidate = new System.Windows.Forms.Label();
            this.pic_domainValidated = new System.Windows.Forms.PictureBox();
            this.pic_domainValidatin = new System.Windows.Forms.PictureBox();
            this.btn_ValidateDomain = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.txtDomainName = new System.Windows.Forms.TextBox();
            this.lbl_DomainName = new System.Windows.Forms.Label();
            this.lbl_googleInfo = new System.Windows.Forms.Label();
            this.panel_Select = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.tableLayout_NsfGrid = new System.Windows.Forms.TableLayoutPanel();
            this.NSfGridView = new System.Windows.Forms.DataGridView();
            this.colNsfName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMailboxName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colpassword = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colvalidityTest = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colConnectionStatus = new System.Windows.Forms.DataGridViewImageColumn();
            this.pnlInnerRight = new System.Windows.Forms.Panel();
            this.AddNsf_btn = new System.Windows.Forms.Button();
            this.AddFolder_btn = new System.Windows.Forms.Button();
            this.Remove_btn = new System.Windows.Forms.Button();
            this.panel_SelectAll = new System.Windows.Forms.Panel();
            this.lbl_ValidUserCount = new System.Windows.Forms.Label();
            this.chk_selectall = new System.Windows.Forms.CheckBox();
            this.pnlAction = new System.Windows.Forms.Panel();
            this.pic_connecting = new System.Windows.Forms.PictureBox();
            this.lblConnectionStatus = new System.Windows.Forms.Label();
            this.btnPrevious = new System.Windows.Forms.Button();
            this.btn_Next = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.selectDestinationFolder = new System.Windows.Forms.FolderBrowserDialog();
            this.loadNSFThread = new System.ComponentModel.BackgroundWorker();
            this.NSFFolderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.openNsfFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.tablelayout_main.SuspendLayout();
            this.pnlBulkMigrationHeading.SuspendLayout();
            this.pnlSelectNsfFiles.SuspendLayout();
            this.tableLayout_Center.SuspendLayout();
            this.panel_DomainName.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_domainValidated)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_domainValidatin)).BeginInit();
            this.panel_Select.SuspendLayout();
            this.tableLayout_NsfGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NSfGridView)).BeginInit();
            this.pnlInnerRight.SuspendLayout();
            this.panel_SelectAll.SuspendLayout();
            this.pnlAction.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_connecting)).BeginInit();
            this.SuspendLayout();
            // 
            // tablelayout_main
            // 
            this.tablelayout_main.BackColor = System.Drawing.Color.Transparent;
            this.tablelayout_main.ColumnCount = 1;
            this.tablelayout_main.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tablelayout_main.Controls.Add(this.pnlBulkMigrationHeading, 0, 0);
            this.tablelayout_main.Controls.Add(this.pnlSelectNsfFiles, 0, 1);
            this.tablelayout_main.Controls.Add(this.pnlAction, 0, 2);
            this.tablelayout_main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablelayout_main.Location = new System.Drawing.Point(0, 0);
            this.tablelayout_main.Margin = new System.Windows.Forms.Padding(0);
            this.tablelayout_main.Name = "tablelayout_main";
            this.tablelayout_main.RowCount = 3;
            this.tablelayout_main.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tablelayout_main.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tablelayout_main.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tablelayout_main.Size = new System.Drawing.Size(720, 560);
            this.tablelayout_main.TabIndex = 0;
            // 
            // pnlBulkMigrationHeading
            // 
            this.pnlBulkMigrationHeading.BackgroundImage = global::LotusToCloud.Properties.Resources.back3;
            this.pnlBulkMigrationHeading.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlBulkMigrationHeading.Controls.Add(this.lblBulkMigrationHeader);
            this.pnlBulkMigrationHeading.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBulkMigrationHeading.Location = new System.Drawing.Point(0, 0);
            this.pnlBulkMigrationHeading.Margin = new System.Windows.Forms.Padding(0);
            this.pnlBulkMigrationHeading.Name = "pnlBulkMigrationHeading";
            this.pnlBulkMigrationHeading.Size = new System.Drawing.Size(720, 40);
            this.pnlBulkMigrationHeading.TabIndex = 0;
            this.pnlBulkMigrationHeading.Click += new System.EventHandler(this.pnlBulkMigrationHeading_Click);
            // 
            // lblBulkMigrationHeader
            // 
            this.lblBulkMigrationHeader.BackColor = System.Drawing.Color.Transparent;
            this.lblBulkMigrationHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblBulkMigrationHeader.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBulkMigrationHeader.ForeColor = System.Drawing.Color.MidnightBlue;
            this.lblBulkMigrationHeader.Location = new System.Drawing.Point(0, 0);
            this.lblBulkMigrationHeader.Name = "lblBulkMigrationHeader";
            this.lblBulkMigrationHeader.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.lblBulkMigrationHeader.Size = new System.Drawing.Size(720, 40);
            this.lblBulkMigrationHeader.TabIndex = 0;
            this.lblBulkMigrationHeader.Text = "Step 2: Bulk Conversion for Google Apps.";
            this.lblBulkMigrationHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlSelectNsfFiles
            // 
            this.pnlSelectNsfFiles.BackgroundImage = global::LotusToCloud.Properties.Resources.back;
            this.pnlSelectNsfFiles.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlSelectNsfFiles.Controls.Add(this.tableLayout_Center);
            this.pnlSelectNsfFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSelectNsfFiles.Location = new System.Drawing.Point(0, 40);
            this.pnlSelectNsfFiles.Margin = new System.Windows.Forms.Padding(0);
            this.pnlSelectNsfFiles.Name = "pnlSelectNsfFiles";
            this.pnlSelectNsfFiles.Size = new System.Drawing.Size(720, 470);
            this.pnlSelectNsfFiles.TabIndex = 1;
            // 
            // tableLayout_Center
            // 
            this.tableLayout_Center.BackColor = System.Drawing.Color.Transparent;
            this.tableLayout_Center.ColumnCount = 1;
            this.tableLayout_Center.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayout_Center.Controls.Add(this.panel_DomainName, 0, 0);
            this.tableLayout_Center.Controls.Add(this.panel_Select, 0, 1);
            this.tableLayout_Center.Controls.Add(this.tableLayout_NsfGrid, 0, 2);
            this.tableLayout_Center.Controls.Add(this.panel_SelectAll, 0, 3);
            this.tableLayout_Center.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayout_Center.Location = new System.Drawing.Point(0, 0);
            this.tableLayout_Center.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayout_Center.Name = "tableLayout_Center";
            this.tableLayout_Center.RowCount = 4;
            this.tableLayout_Center.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 92F));
            this.tableLayout_Center.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayout_Center.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayout_Center.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.tableLayout_Center.Size = new System.Drawing.Size(720, 470);
            this.tableLayout_Center.TabIndex = 0;
            // 
            // panel_DomainName
            // 
            this.panel_DomainName.BackColor = System.Drawing.Color.Transparent;
            this.panel_DomainName.Controls.Add(this.lbl_changedomain_Name);
            this.panel_DomainName.Controls.Add(this.lbl_DomainValidate);
            this.panel_DomainName.Controls.Add(this.pic_domainValidated);
            this.panel_DomainName.Controls.Add(this.pic_domainValidatin);
            this.panel_DomainName.Controls.Add(this.btn_ValidateDomain);
            this.panel_DomainName.Controls.Add(this.label6);
            this.panel_DomainName.Controls.Add(this.txtDomainName);
            this.panel_DomainName.Controls.Add(this.lbl_DomainName);
            this.panel_DomainName.Controls.Add(this.lbl_googleInfo);
            this.panel_DomainName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_DomainName.Location = new System.Drawing.Point(0, 0);
            this.panel_DomainName.Margin = new System.Windows.Forms.Padding(0);
            this.panel_DomainName.Name = "panel_DomainName";
            this.panel_DomainName.Size = new System.Drawing.Size(720, 92);
            this.panel_DomainName.TabIndex = 0;
            // 
            // lbl_changedomain_Name
            // 
            this.lbl_changedomain_Name.AutoSize = true;
            this.lbl_changedomain_Name.BackColor = System.Drawing.Color.Transparent;
            this.lbl_changedomain_Name.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_changedomain_Name.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_changedomain_Name.ForeColor = System.Drawing.Color.Blue;
            this.lbl_changedomain_Name.Location = new System.Drawing.Point(350, 64);
            this.lbl_changedomain_Name.Name = "lbl_changedomain_Name";
            this.lbl_changedomain_Name.Size = new System.Drawing.Size(140, 13);
            this.lbl_changedomain_Name.TabIndex = 8;
            this.lbl_changedomain_Name.Text = "Change domain name";
            this.lbl_changedomain_Name.Visible = false;
            this.lbl_changedomain_Name.Click += new System.EventHandler(this.lbl_changedomain_Name_Click);
            // 
            // lbl_DomainValidate
            // 
            this.lbl_DomainValidate.AutoSize = true;
            this.lbl_DomainValidate.BackColor = System.Drawing.Color.Transparent;
            this.lbl_DomainValidate.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_DomainValidate.ForeColor = System.Drawing.Color.MidnightBlue;
            this.lbl_DomainValidate.Location = new System.Drawing.Point(472, 36);
            this.lbl_DomainValidate.Name = "lbl_DomainValidate";
            this.lbl_DomainValidate.Size = new System.Drawing.Size(166, 13);
            this.lbl_DomainValidate.TabIndex = 7;
            this.lbl_DomainValidate.Text = "Domain name validated.";
            this.lbl_DomainValidate.Visible = false;
            this.lbl_DomainValidate.Click += new System.EventHandler(this.lbl_DomainValidate_Click);
            // 
            // pic_domainValidated
            // 
            this.pic_domainValidated.BackColor = System.Drawing.Color.Transparent;
            this.pic_domainValidated.Image = global::LotusToCloud.Properties.Resources.Right;
            this.pic_domainValidated.Location = new System.Drawing.Point(442, 30);
            this.pic_domainValidated.Name = "pic_domainValidated";
            this.pic_domainValidated.Size = new System.Drawing.Size(24, 24);
            this.pic_domainValidated.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pic_domainValidated.TabIndex = 6;
            this.pic_domainValidated.TabStop = false;
            this.pic_domainValidated.Visible = false;
            // 
            // pic_domainValidatin
            // 
            this.pic_domainValidatin.BackColor = System.Drawing.Color.Transparent;
            this.pic_domainValidatin.Image = global::LotusToCloud.Properties.Resources.Loading;
            this.pic_domainValidatin.Location = new System.Drawing.Point(442, 30);
            this.pic_domainValidatin.Name = "pic_domainValidatin";
            this.pic_domainValidatin.Size = new System.Drawing.Size(24, 24);
            this.pic_domainValidatin.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pic_domainValidatin.TabIndex = 5;
            this.pic_domainValidatin.TabStop = false;
            this.pic_domainValidatin.Visible = false;
            // 
            // btn_ValidateDomain
            // 
            this.btn_ValidateDomain.BackColor = System.Drawing.Color.White;
            this.btn_ValidateDomain.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_ValidateDomain.ForeColor = System.Drawing.Color.MidnightBlue;
            this.btn_ValidateDomain.Location = new System.Drawing.Point(350, 28);
            this.btn_ValidateDomain.Name = "btn_ValidateDomain";
            this.btn_ValidateDomain.Size = new System.Drawing.Size(86, 28);
            this.btn_ValidateDomain.TabIndex = 4;
            this.btn_ValidateDomain.Text = "Validate";
            this.btn_ValidateDomain.UseVisualStyleBackColor = false;
            this.btn_ValidateDomain.Click += new System.EventHandler(this.btn_ValidateDomain_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Font = new System.Drawing.Font("Verdana", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = System.Drawing.Color.MidnightBlue;
            this.label6.Location = new System.Drawing.Point(122, 58);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(141, 12);
            this.label6.TabIndex = 3;
            this.label6.Text = "(for example: mycompany.com)";
            // 
            // txtDomainName
            // 
            this.txtDomainName.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDomainName.ForeColor = System.Drawing.Color.MidnightBlue;
            this.txtDomainName.Location = new System.Drawing.Point(122, 32);
            this.txtDomainName.Name = "txtDomainName";
            this.txtDomainName.Size = new System.Drawing.Size(218, 21);
            this.txtDomainName.TabIndex = 2;
            this.txtDomainName.Click += new System.EventHandler(this.txtDomainName_Click);
            // 
            // lbl_DomainName
            // 
            this.lbl_DomainName.AutoSize = true;
            this.lbl_DomainName.BackColor = System.Drawing.Color.Transparent;
            this.lbl_DomainName.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_DomainName.ForeColor = System.Drawing.Color.MidnightBlue;
            this.lbl_DomainName.Location = new System.Drawing.Point(10, 35);
            this.lbl_DomainName.Name = "lbl_DomainName";
            this.lbl_DomainName.Size = new System.Drawing.Size(106, 13);
            this.lbl_DomainName.TabIndex = 1;
            this.lbl_DomainName.Text = "Domain Name :";
            // 
            // lbl_googleInfo
            // 
            this.lbl_googleInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_googleInfo.AutoEllipsis = true;
            this.lbl_googleInfo.BackColor = System.Drawing.Color.Transparent;
            this.lbl_googleInfo.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_googleInfo.ForeColor = System.Drawing.Color.MidnightBlue;
            this.lbl_googleInfo.Location = new System.Drawing.Point(10, 8);
            this.lbl_googleInfo.Name = "lbl_googleInfo";
            this.lbl_googleInfo.Size = new System.Drawing.Size(700, 16);
            this.lbl_googleInfo.TabIndex = 0;
            this.lbl_googleInfo.Text = "Google Apps domain that the mailboxes are migrated into (validate it before adding files):";
            // 
            // panel_Select
            // 
            this.panel_Select.BackColor = System.Drawing.Color.Transparent;
            this.panel_Select.Controls.Add(this.label1);
            this.panel_Select.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_Select.Location = new System.Drawing.Point(0, 92);
            this.panel_Select.Margin = new System.Windows.Forms.Padding(0);
            this.panel_Select.Name = "panel_Select";
            this.panel_Select.Size = new System.Drawing.Size(720, 28);
            this.panel_Select.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoEllipsis = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.MidnightBlue;
            this.label1.Location = new System.Drawing.Point(10, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(700, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "Add the file(s), then enter the Google Apps user name and password of each mailbox:";
            // 
            // tableLayout_NsfGrid
            // 
            this.tableLayout_NsfGrid.BackColor = System.Drawing.Color.Transparent;
            this.tableLayout_NsfGrid.ColumnCount = 2;
            this.tableLayout_NsfGrid.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayout_NsfGrid.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 112F));
            this.tableLayout_NsfGrid.Controls.Add(this.NSfGridView, 0, 0);
            this.tableLayout_NsfGrid.Controls.Add(this.pnlInnerRight, 1, 0);
            this.tableLayout_NsfGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayout_NsfGrid.Location = new System.Drawing.Point(0, 120);
            this.tableLayout_NsfGrid.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayout_NsfGrid.Name = "tableLayout_NsfGrid";
            this.tableLayout_NsfGrid.RowCount = 1;
            this.tableLayout_NsfGrid.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayout_NsfGrid.Size = new System.Drawing.Size(720, 314);
            this.tableLayout_NsfGrid.TabIndex = 2;
            // 
            // NSfGridView
            // 
            this.NSfGridView.AllowUserToAddRows = false;
            this.NSfGridView.AllowUserToDeleteRows = false;
            this.NSfGridView.AllowUserToResizeRows = false;
            this.NSfGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.NSfGridView.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.MidnightBlue;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.NSfGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.NSfGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.NSfGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colNsfName,
            this.colMailboxName,
            this.colpassword,
            this.colvalidityTest,
            this.colConnectionStatus});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.MidnightBlue;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.NSfGridView.DefaultCellStyle = dataGridViewCellStyle2;
            this.NSfGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.NSfGridView.Location = new System.Drawing.Point(10, 3);
            this.NSfGridView.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.NSfGridView.Name = "NSfGridView";
            this.NSfGridView.RowHeadersVisible = false;
            this.NSfGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.NSfGridView.Size = new System.Drawing.Size(595, 308);
            this.NSfGridView.TabIndex = 0;
            this.NSfGridView.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.NSfGridView_CellContentClick);
            this.NSfGridView.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.NSfGridView_CellEndEdit);
            this.NSfGridView.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.NSfGridView_EditingControlShowing);
            // 
            // colNsfName
            // 
            this.colNsfName.FillWeight = 200F;
            this.colNsfName.HeaderText = "File Path";
            this.colNsfName.Name = "colNsfName";
            this.colNsfName.ReadOnly = true;
            // 
            // colMailboxName
            // 
            this.colMailboxName.FillWeight = 110F;
            this.colMailboxName.HeaderText = "Mailbox Name";
            this.colMailboxName.Name = "colMailboxName";
            // 
            // colpassword
            // 
            this.colpassword.FillWeight = 90F;
            this.colpassword.HeaderText = "Password";
            this.colpassword.Name = "colpassword";
            // 
            // colvalidityTest
            // 
            this.colvalidityTest.FillWeight = 70F;
            this.colvalidityTest.HeaderText = "Validity";
            this.colvalidityTest.Name = "colvalidityTest";
            this.colvalidityTest.ReadOnly = true;
            // 
            // colConnectionStatus
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.NullValue = null;
            this.colConnectionStatus.DefaultCellStyle = dataGridViewCellStyle3;
            this.colConnectionStatus.FillWeight = 50F;
            this.colConnectionStatus.HeaderText = "Status";
            this.colConnectionStatus.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
            this.colConnectionStatus.Name = "colConnectionStatus";
            this.colConnectionStatus.ReadOnly = true;
            this.colConnectionStatus.Visible = false;
            // 
            // pnlInnerRight
            // 
            this.pnlInnerRight.BackColor = System.Drawing.Color.Transparent;
            this.pnlInnerRight.Controls.Add(this.AddNsf_btn);
            this.pnlInnerRight.Controls.Add(this.AddFolder_btn);
            this.pnlInnerRight.Controls.Add(this.Remove_btn);
            this.pnlInnerRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlInnerRight.Location = new System.Drawing.Point(608, 0);
            this.pnlInnerRight.Margin = new System.Windows.Forms.Padding(0);
            this.pnlInnerRight.Name = "pnlInnerRight";
            this.pnlInnerRight.Size = new System.Drawing.Size(112, 314);
            this.pnlInnerRight.TabIndex = 1;
            // 
            // AddNsf_btn
            // 
            this.AddNsf_btn.BackColor = System.Drawing.Color.White;
            this.AddNsf_btn.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AddNsf_btn.ForeColor = System.Drawing.Color.MidnightBlue;
            this.AddNsf_btn.Location = new System.Drawing.Point(6, 3);
            this.AddNsf_btn.Name = "AddNsf_btn";
            this.AddNsf_btn.Size = new System.Drawing.Size(98, 28);
            this.AddNsf_btn.TabIndex = 0;
            this.AddNsf_btn.Text = "Add File(s)";
            this.AddNsf_btn.UseVisualStyleBackColor = false;
            this.AddNsf_btn.Click += new System.EventHandler(this.AddNsf_btn_Click);
            // 
            // AddFolder_btn
            // 
            this.AddFolder_btn.BackColor = System.Drawing.Color.White;
            this.AddFolder_btn.Enabled = false;
            this.AddFolder_btn.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AddFolder_btn.ForeColor = System.Drawing.Color.MidnightBlue;
            this.AddFolder_btn.Location = new System.Drawing.Point(6, 37);
            this.AddFolder_btn.Name = "AddFolder_btn";
            this.AddFolder_btn.Size = new System.Drawing.Size(98, 28);
            this.AddFolder_btn.TabIndex = 1;
            this.AddFolder_btn.Text = "Add Folder";
            this.AddFolder_btn.UseVisualStyleBackColor = false;
            this.AddFolder_btn.Click += new System.EventHandler(this.AddFolder_btn_Click);
            // 
            // Remove_btn
            // 
            this.Remove_btn.BackColor = System.Drawing.Color.White;
            this.Remove_btn.Enabled = false;
            this.Remove_btn.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Remove_btn.ForeColor = System.Drawing.Color.MidnightBlue;
            this.Remove_btn.Location = new System.Drawing.Point(6, 71);
            this.Remove_btn.Name = "Remove_btn";
            this.Remove_btn.Size = new System.Drawing.Size(98, 28);
            this.Remove_btn.TabIndex = 2;
            this.Remove_btn.Text = "Remove";
            this.Remove_btn.UseVisualStyleBackColor = false;
            this.Remove_btn.Click += new System.EventHandler(this.Remove_btn_Click);
            // 
            // panel_SelectAll
            // 
            this.panel_SelectAll.BackColor = System.Drawing.Color.Transparent;
            this.panel_SelectAll.Controls.Add(this.lbl_ValidUserCount);
            this.panel_SelectAll.Controls.Add(this.chk_selectall);
            this.panel_SelectAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_SelectAll.Location = new System.Drawing.Point(0, 434);
            this.panel_SelectAll.Margin = new System.Windows.Forms.Padding(0);
            this.panel_SelectAll.Name = "panel_SelectAll";
            this.panel_SelectAll.Size = new System.Drawing.Size(720, 36);
            this.panel_SelectAll.TabIndex = 3;
            // 
            // lbl_ValidUserCount
            // 
            this.lbl_ValidUserCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_ValidUserCount.AutoEllipsis = true;
            this.lbl_ValidUserCount.BackColor = System.Drawing.Color.Transparent;
            this.lbl_ValidUserCount.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_ValidUserCount.ForeColor = System.Drawing.Color.MidnightBlue;
            this.lbl_ValidUserCount.Location = new System.Drawing.Point(330, 10);
            this.lbl_ValidUserCount.Name = "lbl_ValidUserCount";
            this.lbl_ValidUserCount.Size = new System.Drawing.Size(380, 16);
            this.lbl_ValidUserCount.TabIndex = 1;
            this.lbl_ValidUserCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbl_ValidUserCount.Visible = false;
            // 
            // chk_selectall
            // 
            this.chk_selectall.AutoSize = true;
            this.chk_selectall.BackColor = System.Drawing.Color.Transparent;
            this.chk_selectall.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chk_selectall.ForeColor = System.Drawing.Color.MidnightBlue;
            this.chk_selectall.Location = new System.Drawing.Point(12, 9);
            this.chk_selectall.Name = "chk_selectall";
            this.chk_selectall.Size = new System.Drawing.Size(300, 17);
            this.chk_selectall.TabIndex = 0;
            this.chk_selectall.Text = "Use the same password for all the mailboxes";
            this.chk_selectall.UseVisualStyleBackColor = false;
            this.chk_selectall.Click += new System.EventHandler(this.chk_selectall_Click);
            // 
            // pnlAction
            // 
            this.pnlAction.BackColor = System.Drawing.Color.Transparent;
            this.pnlAction.BackgroundImage = global::LotusToCloud.Properties.Resources.back3;
            this.pnlAction.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlAction.Controls.Add(this.pic_connecting);
            this.pnlAction.Controls.Add(this.lblConnectionStatus);
            this.pnlAction.Controls.Add(this.btnPrevious);
            this.pnlAction.Controls.Add(this.btn_Next);
            this.pnlAction.Controls.Add(this.btnCancel);
            this.pnlAction.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlAction.Location = new System.Drawing.Point(0, 510);
            this.pnlAction.Margin = new System.Windows.Forms.Padding(0);
            this.pnlAction.Name = "pnlAction";
            this.pnlAction.Size = new System.Drawing.Size(720, 50);
            this.pnlAction.TabIndex = 2;
            // 
            // pic_connecting
            // 
            this.pic_connecting.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pic_connecting.BackColor = System.Drawing.Color.Transparent;
            this.pic_connecting.Image = global::LotusToCloud.Properties.Resources.Loading;
            this.pic_connecting.Location = new System.Drawing.Point(12, 13);
            this.pic_connecting.Name = "pic_connecting";
            this.pic_connecting.Size = new System.Drawing.Size(24, 24);
            this.pic_connecting.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pic_connecting.TabIndex = 3;
            this.pic_connecting.TabStop = false;
            this.pic_connecting.Visible = false;
            // 
            // lblConnectionStatus
            // 
            this.lblConnectionStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblConnectionStatus.AutoSize = true;
            this.lblConnectionStatus.BackColor = System.Drawing.Color.Transparent;
            this.lblConnectionStatus.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblConnectionStatus.ForeColor = System.Drawing.Color.MidnightBlue;
            this.lblConnectionStatus.Location = new System.Drawing.Point(42, 18);
            this.lblConnectionStatus.Name = "lblConnectionStatus";
            this.lblConnectionStatus.Size = new System.Drawing.Size(206, 13);
            this.lblConnectionStatus.TabIndex = 4;
            this.lblConnectionStatus.Text = "Connecting to Google Apps ...";
            this.lblConnectionStatus.Visible = false;
            // 
            // btnPrevious
            // 
            this.btnPrevious.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrevious.BackColor = System.Drawing.Color.White;
            this.btnPrevious.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPrevious.ForeColor = System.Drawing.Color.MidnightBlue;
            this.btnPrevious.Location = new System.Drawing.Point(438, 11);
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Size = new System.Drawing.Size(86, 28);
            this.btnPrevious.TabIndex = 0;
            this.btnPrevious.Text = "< Previous";
            this.btnPrevious.UseVisualStyleBackColor = false;
            this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
            // 
            // btn_Next
            // 
            this.btn_Next.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_Next.BackColor = System.Drawing.Color.White;
            this.btn_Next.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_Next.ForeColor = System.Drawing.Color.MidnightBlue;
            this.btn_Next.Location = new System.Drawing.Point(530, 11);
            this.btn_Next.Name = "btn_Next";
            this.btn_Next.Size = new System.Drawing.Size(86, 28);
            this.btn_Next.TabIndex = 1;
            this.btn_Next.Text = "Next >";
            this.btn_Next.UseVisualStyleBackColor = false;
            this.btn_Next.Click += new System.EventHandler(this.ExportToPst_btn_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.BackColor = System.Drawing.Color.White;
            this.btnCancel.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.Color.MidnightBlue;
            this.btnCancel.Location = new System.Drawing.Point(622, 11);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(86, 28);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // selectDestinationFolder
            // 
            this.selectDestinationFolder.Description = "Select the destination folder.";
            // 
            // loadNSFThread
            // 
            this.loadNSFThread.WorkerReportsProgress = true;
            this.loadNSFThread.WorkerSupportsCancellation = true;
            // 
            // NSFFolderBrowserDialog
            // 
            this.NSFFolderBrowserDialog.Description = "Select the folder that holds the file(s) to migrate.";
            this.NSFFolderBrowserDialog.ShowNewFolderButton = false;
            // 
            // imageList
            // 
            this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // openNsfFileDialog
            // 
            this.openNsfFileDialog.DefaultExt = "nsf";
            this.openNsfFileDialog.Filter = "NSF Files (*.nsf)|*.nsf";
            this.openNsfFileDialog.Multiselect = true;
            this.openNsfFileDialog.Title = "Select file(s) to migrate";
            // 
            // BulkMigrationUsrCntrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tablelayout_main);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.MidnightBlue;
            this.Name = "BulkMigrationUsrCntrl";
            this.Size = new System.Drawing.Size(720, 560);
            this.Load += new System.EventHandler(this.BulkMigrationUsrCntrl_Load);
            this.tablelayout_main.ResumeLayout(false);
            this.pnlBulkMigrationHeading.ResumeLayout(false);
            this.pnlSelectNsfFiles.ResumeLayout(false);
            this.tableLayout_Center.ResumeLayout(false);
            this.panel_DomainName.ResumeLayout(false);
            this.panel_DomainName.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_domainValidated)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_domainValidatin)).EndInit();
            this.panel_Select.ResumeLayout(false);
            this.tableLayout_NsfGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.NSfGridView)).EndInit();
            this.pnlInnerRight.ResumeLayout(false);
            this.panel_SelectAll.ResumeLayout(false);
            this.panel_SelectAll.PerformLayout();
            this.pnlAction.ResumeLayout(false);
            this.pnlAction.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_connecting)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tablelayout_main;
        private System.Windows.Forms.Panel pnlBulkMigrationHeading;
        private System.Windows.Forms.Label lblBulkMigrationHeader;
        private System.Windows.Forms.Panel pnlSelectNsfFiles;
        public System.Windows.Forms.FolderBrowserDialog selectDestinationFolder;
        private System.ComponentModel.BackgroundWorker loadNSFThread;
        private System.Windows.Forms.FolderBrowserDialog NSFFolderBrowserDialog;
        public System.Windows.Forms.ImageList imageList;
        public System.Windows.Forms.Panel pnlAction;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnPrevious;
        private System.Windows.Forms.Button btn_Next;
        private System.Windows.Forms.TableLayoutPanel tableLayout_Center;
        private System.Windows.Forms.Panel panel_Select;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel_DomainName;
        private System.Windows.Forms.Label label6;
        public System.Windows.Forms.TextBox txtDomainName;
        private System.Windows.Forms.Label lbl_DomainName;
        private System.Windows.Forms.Panel panel_SelectAll;
        private System.Windows.Forms.CheckBox chk_selectall;
        public System.Windows.Forms.TableLayoutPanel tableLayout_NsfGrid;
        private System.Windows.Forms.Button btn_ValidateDomain;
        private System.Windows.Forms.Label lbl_DomainValidate;
        private System.Windows.Forms.PictureBox pic_domainValidated;
        private System.Windows.Forms.PictureBox pic_domainValidatin;
        private System.Windows.Forms.Label lbl_ValidUserCount;
        private System.Windows.Forms.Panel pnlInnerRight;
        private System.Windows.Forms.Button AddNsf_btn;
        public System.Windows.Forms.Button AddFolder_btn;
        private System.Windows.Forms.Button Remove_btn;
        public System.Windows.Forms.DataGridView NSfGridView;
        private System.Windows.Forms.PictureBox pic_connecting;
        private System.Windows.Forms.Label lblConnectionStatus;
        private System.Windows.Forms.Label lbl_changedomain_Name;
        private System.Windows.Forms.Label lbl_googleInfo;
        private System.Windows.Forms.OpenFileDialog openNsfFileDialog;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNsfName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMailboxName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colpassword;
        private System.Windows.Forms.DataGridViewTextBoxColumn colvalidityTest;
        private System.Windows.Forms.DataGridViewImageColumn colConnectionStatus;
    }
}
