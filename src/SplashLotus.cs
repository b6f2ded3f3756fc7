/*
 * A borderless 348x179 splash window, centered on screen, whose only content is its background
 * image; it has no controls or event handlers.
 */
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace LotusToCloud
{
    public class SplashLotus : Form
    {
        #region Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SplashLotus()
        {
            InitializeComponent();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // components is never assigned here, so usually only base.Dispose runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // SplashLotus
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = LotusToCloud.Properties.Resources.SplashForNotes;
            this.ClientSize = new System.Drawing.Size(348, 179);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SplashLotus";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SplashLotus";
            this.ResumeLayout(false);

        }

        #endregion

        private IContainer components;
    }
}
