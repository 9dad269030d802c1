/*
 * A borderless, centered form, kept out of the taskbar, that stretches a resource image as its
 * background. Its only logic is a timer enabled inside InitializeComponent that fires after 2000
 * ms and closes the form.
 */
using System;
using System.Windows.Forms;

namespace TORTEZA.MailConvertor.View
{
    /// <summary>
    /// Splash screen shown before the main window; it closes itself when its timer ticks, so that
    /// Application.Run returns and Program opens the main window.
    /// </summary>
    internal class Splash : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Timer timerClose;

        public Splash()
        {
            InitializeComponent();
        }

        private void timerClose_Tick(object sender, EventArgs e)
        {
            // Stopped before Close so a second tick cannot reach a form that is already closing.
            timerClose.Stop();
            Close();
        }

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
            this.components = new System.ComponentModel.Container();
            this.timerClose = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // timerClose
            // 
            this.timerClose.Enabled = true;
            this.timerClose.Interval = 2000;
            this.timerClose.Tick += new System.EventHandler(this.timerClose_Tick);
            // 
            // Splash
            // 
            this.BackgroundImage = global::BeldeTor.Properties.Resources.splash_mail_converter;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(480, 300);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Splash";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Splash";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
