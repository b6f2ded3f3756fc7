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
