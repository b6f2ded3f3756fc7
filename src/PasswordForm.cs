/*
 * A fixed-size dialog that shows a file path label and asks for a password. Pressing OK stores the
 * text in a static field, hides the dialog and shows the status report from FilterUsrCntrl.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace LotusToCloud
{
    public class PasswordForm : Form
    {
        /// <summary>
        /// Static, so the value entered outlives the form instance and is shared by every
        /// PasswordForm.
        /// </summary>
        public static string str_PSTPassword;

        #region Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so the null check lets disposal still
            // reach base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PasswordForm));
            this.label1 = new System.Windows.Forms.Label();
            this.PSTPasswordTextBox = new System.Windows.Forms.TextBox();
            this.CenterPanel = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.BottomPanel = new System.Windows.Forms.Panel();
            this.OKBtn = new System.Windows.Forms.Button();
            this.fileNameLbl = new System.Windows.Forms.Label();
            this.CenterPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.BottomPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.MidnightBlue;
            this.label1.Location = new System.Drawing.Point(135, 58);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Password :";
            // 
            // PSTPasswordTextBox
            // 
            this.PSTPasswordTextBox.ForeColor = System.Drawing.Color.MidnightBlue;
            this.PSTPasswordTextBox.Location = new System.Drawing.Point(218, 58);
            this.PSTPasswordTextBox.Name = "PSTPasswordTextBox";
            this.PSTPasswordTextBox.PasswordChar = '*';
            this.PSTPasswordTextBox.Size = new System.Drawing.Size(425, 20);
            this.PSTPasswordTextBox.TabIndex = 4;
            // 
            // CenterPanel
            // 
            this.CenterPanel.BackgroundImage = LotusToCloud.Properties.Resources.back;
            this.CenterPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.CenterPanel.Controls.Add(this.pictureBox1);
            this.CenterPanel.Controls.Add(this.label2);
            this.CenterPanel.Controls.Add(this.BottomPanel);
            this.CenterPanel.Controls.Add(this.fileNameLbl);
            this.CenterPanel.Controls.Add(this.PSTPasswordTextBox);
            this.CenterPanel.Controls.Add(this.label1);
            this.CenterPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CenterPanel.Location = new System.Drawing.Point(0, 0);
            this.CenterPanel.Name = "CenterPanel";
            this.CenterPanel.Size = new System.Drawing.Size(666, 142);
            this.CenterPanel.TabIndex = 9;
            this.CenterPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.CenterPanel_Paint);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.BackgroundImage = LotusToCloud.Properties.Resources.Keychain_48;
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox1.Location = new System.Drawing.Point(7, 7);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(100, 79);
            this.pictureBox1.TabIndex = 13;
            this.pictureBox1.TabStop = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("Verdana", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.MidnightBlue;
            this.label2.Location = new System.Drawing.Point(132, 22);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(72, 13);
            this.label2.TabIndex = 12;
            this.label2.Text = "File path :";
            // 
            // BottomPanel
            // 
            this.BottomPanel.BackColor = System.Drawing.Color.Transparent;
            this.BottomPanel.BackgroundImage = LotusToCloud.Properties.Resources.back3;
            this.BottomPanel.Controls.Add(this.OKBtn);
            this.BottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.BottomPanel.Location = new System.Drawing.Point(0, 92);
            this.BottomPanel.Name = "BottomPanel";
            this.BottomPanel.Size = new System.Drawing.Size(666, 50);
            this.BottomPanel.TabIndex = 11;
            // 
            // OKBtn
            // 
            this.OKBtn.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.OKBtn.BackColor = System.Drawing.Color.White;
            this.OKBtn.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.OKBtn.ForeColor = System.Drawing.Color.MidnightBlue;
            this.OKBtn.Location = new System.Drawing.Point(283, 12);
            this.OKBtn.Name = "OKBtn";
            this.OKBtn.Size = new System.Drawing.Size(76, 29);
            this.OKBtn.TabIndex = 11;
            this.OKBtn.Text = "OK\r\n";
            this.OKBtn.UseVisualStyleBackColor = false;
            this.OKBtn.Click += new System.EventHandler(this.OKBtn_Click);
            // 
            // fileNameLbl
            // 
            this.fileNameLbl.BackColor = System.Drawing.Color.Transparent;
            this.fileNameLbl.Location = new System.Drawing.Point(215, 22);
            this.fileNameLbl.Name = "fileNameLbl";
            this.fileNameLbl.Size = new System.Drawing.Size(425, 32);
            this.fileNameLbl.TabIndex = 10;
            this.fileNameLbl.Text = "*";
            this.fileNameLbl.Click += new System.EventHandler(this.fileNameLbl_Click);
            // 
            // PasswordForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = LotusToCloud.Properties.Resources.back;
            this.ClientSize = new System.Drawing.Size(666, 142);
            this.Controls.Add(this.CenterPanel);
            this.Font = new System.Drawing.Font("Verdana", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PasswordForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Step 4 : Password";
            this.CenterPanel.ResumeLayout(false);
            this.CenterPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.BottomPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #region "Constructors"

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PasswordForm()
        {
            InitializeComponent();
        }

        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LblFName_Click(object sender, EventArgs e)
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OKBtn_Click(object sender, EventArgs e)
        {
            // The password is read before Hide, and the form is hidden, not closed, so the
            // instance and its controls stay usable.
            str_PSTPassword = PSTPasswordTextBox.Text;
            this.Hide();
            FilterUsrCntrl.m_objStatusReport.Show();
        }

        #region Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CenterPanel_Paint(object sender, PaintEventArgs e)
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void fileNameLbl_Click(object sender, EventArgs e)
        {

        }

        #endregion

        #region Variables Declaration

        private IContainer components;
        private Label label1;
        private TextBox PSTPasswordTextBox;
        private Panel CenterPanel;
        private Panel BottomPanel;
        private Button OKBtn;
        /// <summary>
        /// Public so the caller can put the file path into this label before showing the dialog.
        /// </summary>
        public Label fileNameLbl;
        private Label label2;
        private PictureBox pictureBox1;

        #endregion
    }
}
