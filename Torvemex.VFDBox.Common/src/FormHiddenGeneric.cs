/*
 * A helper window that starts minimized, has no control box, icon or taskbar entry, and hides
 * itself as soon as it is shown.
 */
namespace Torvemex.VFDBox.Common
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public class FormHiddenGeneric : Form
    {
        private System.ComponentModel.Container components;

        public FormHiddenGeneric()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            base.ClientSize = new Size(0xb1, 10);
            this.ControlBox = false;
            this.Name = StringResources.Get(-208693751);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = StringResources.Get(-208693711);
            base.WindowState = FormWindowState.Minimized;
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Sets Visible to false once the window is shown, so the form exists but stays out of
        /// sight.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            this.Visible = false;
        }
    }
}
