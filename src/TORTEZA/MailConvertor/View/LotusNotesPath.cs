/*
 * A fixed-size, centered dialog with a label, one text box and an OK button. The OK button carries
 * DialogResult.OK and is the AcceptButton, so a click or the Enter key closes the dialog with OK.
 * Nothing here checks the typed text.
 */
using System;
using System.Windows.Forms;

namespace TORTEZA.MailConvertor.View
{
    /// <summary>
    /// First-run dialog asking for the Lotus Notes folder; SysFrmMainPresenter.CheckDll reads
    /// txtboxLotusNotesPath after ShowDialog returns.
    /// </summary>
    internal class LotusNotesPath : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblLotusNotesPath;
        /// <summary>
        /// Internal rather than private so the caller can read the typed folder after the dialog
        /// has closed.
        /// </summary>
        internal System.Windows.Forms.TextBox txtboxLotusNotesPath;
        private System.Windows.Forms.Button btnOK;

        public LotusNotesPath()
        {
            InitializeComponent();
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
            this.lblLotusNotesPath = new System.Windows.Forms.Label();
            this.txtboxLotusNotesPath = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblLotusNotesPath
            // 
            this.lblLotusNotesPath.AutoSize = true;
            this.lblLotusNotesPath.Location = new System.Drawing.Point(12, 15);
            this.lblLotusNotesPath.Name = "lblLotusNotesPath";
            this.lblLotusNotesPath.Text = "Enter the Lotus Notes installation folder:";
            // 
            // txtboxLotusNotesPath
            // 
            this.txtboxLotusNotesPath.Location = new System.Drawing.Point(15, 40);
            this.txtboxLotusNotesPath.Name = "txtboxLotusNotesPath";
            this.txtboxLotusNotesPath.Size = new System.Drawing.Size(360, 20);
            this.txtboxLotusNotesPath.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(300, 72);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 25);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            // 
            // LotusNotesPath
            // 
            this.AcceptButton = this.btnOK;
            this.ClientSize = new System.Drawing.Size(390, 110);
            this.Controls.Add(this.lblLotusNotesPath);
            this.Controls.Add(this.txtboxLotusNotesPath);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LotusNotesPath";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Lotus Notes Path";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
