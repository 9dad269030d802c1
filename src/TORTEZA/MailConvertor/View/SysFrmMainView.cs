/*
 * Builds one ViewDTO with a new Manager and hands that same object to both the Navigator and the
 * presenter, so all of them share one run state. The form then subscribes to the Navigator's
 * navigate and cancel events. Load runs the presenter's DLL check and asks for the source
 * selection step. From then on, every step the Navigator announces is docked into pnlBody by the
 * navigate handler. When the announced step is Progress, the Help menu is switched off and handed
 * to that control's event, which may arrive from another thread. Cancelling after confirmation, or
 * closing the window, ends the whole process with Environment.Exit.
 */
using System;
using System.Windows.Forms;
using Logger;
using PrinoVex.Gadgets;
using SysLicensGeneration;
using TORTEZA.MailConvertor.Common;
using TORTEZA.MailConvertor.Presenter;

namespace TORTEZA.MailConvertor.View
{
    /// <summary>
    /// Main window: it owns the run's ViewDTO, Manager and Navigator, and shows each wizard step
    /// the Navigator hands it in its body.
    /// </summary>
    internal class SysFrmMainView : System.Windows.Forms.Form
    {
        /// <summary>
        /// Passed both to the logger's constructor and as the class argument of every LogError call
        /// in this form.
        /// </summary>
        private const string CLASS_NAME = "SysFrmMainView";
        /// <summary>
        /// Handlers that have a try block log here and swallow the exception, so a failing step
        /// does not reach the message loop.
        /// </summary>
        private ExceptionLogger m_LogFileObj = new ExceptionLogger(CLASS_NAME);
        /// <summary>
        /// Created in the constructor and given to the Navigator and the presenter, which therefore
        /// work on one shared instance.
        /// </summary>
        private ViewDTO m_ViewDTOObj = null;
        private Navigator m_NavigatorObj = null;
        private SysFrmMainPresenter m_PresenterObj = null;
        /// <summary>
        /// Set after the first subscription to the progress view's event, so a later Progress
        /// navigation does not add the handler again. The flag belongs to the form, not to a
        /// control, so only the first progress control seen is ever subscribed.
        /// </summary>
        private bool m_IsProgressRegistered = false;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MenuStrip menuMain;
        private System.Windows.Forms.ToolStripMenuItem mnuHelp;
        private System.Windows.Forms.ToolStripMenuItem mnuActivation;
        private System.Windows.Forms.Panel pnlBody;

        public SysFrmMainView()
        {
            // Creates the menu and body panel and wires Load and FormClosed, so it must run before
            // anything else touches those fields.
            InitializeComponent();
            m_ViewDTOObj = new ViewDTO();
            // The Manager is placed on the DTO before the Navigator and presenter are built, so
            // both find it there.
            m_ViewDTOObj.ManagerObj = new Manager();
            m_NavigatorObj = new Navigator(m_ViewDTOObj);
            // Attached here, before Load makes the first NavigateTo call.
            m_NavigatorObj.OnNavigateTo += new Navigator.Navigate(NavigatorObj_OnNavigateTo);
            m_NavigatorObj.OnCancel += new Navigator.CancelApp(NavigatorObj_OnCancel);
            m_PresenterObj = new SysFrmMainPresenter(m_ViewDTOObj);
            // With a ProductName of P and a VersionNumber of V the title is "P V", and in demo
            // mode "P V (D)", where D is DemoVersionName.
            this.Text = MessageClass.ProductName + " " + MessageClass.VersionNumber;
            if (SysLicenseUtil.GetLicenseStatus() == LicenseStatus.Demo)
                this.Text += " (" + MessageClass.DemoVersionName + ")";
        }

        private void SysFrmMainView_Load(object sender, EventArgs e)
        {
            try
            {
                // If CheckDll throws, the catch logs it and NavigateTo is skipped, so no step is
                // shown in the body.
                m_PresenterObj.CheckDll();
                m_NavigatorObj.NavigateTo(Views.SourceFileSelection, m_ViewDTOObj.ManagerObj, m_ViewDTOObj);
            }
            catch (Exception ex)
            {
                m_LogFileObj.LogError(CLASS_NAME, "SysFrmMainView_Load", ex);
            }
        }

        /// <summary>
        /// Shows the step's control in the body and hides the others; the Navigator keeps each
        /// step's control, so one shown again keeps its state.
        /// </summary>
        private void NavigatorObj_OnNavigateTo(Views p_UserCntrls, object p_ViewObject, ViewDTO p_ViewDTO)
        {
            try
            {
                // A view object that is not a Control is ignored: nothing is hidden, shown or
                // disabled.
                Control l_View = p_ViewObject as Control;
                if (l_View == null)
                    return;
                // A new control is added hidden and already docked to fill, so it does not appear
                // alongside the current step before the loop below hides the others.
                if (!pnlBody.Controls.Contains(l_View))
                {
                    l_View.Visible = false;
                    l_View.Dock = DockStyle.Fill;
                    pnlBody.Controls.Add(l_View);
                }
                foreach (Control l_Control in pnlBody.Controls)
                {
                    if (l_Control != l_View)
                        l_Control.Visible = false;
                }
                l_View.Visible = true;
                if (p_UserCntrls == Views.Progress)
                {
                    // Activation stays closed while a conversion runs; the progress step enables
                    // it again when the conversion completes.
                    mnuHelp.Enabled = false;
                    // The cast assumes the Progress step's control is a SysProgressStatusView. Any
                    // other type throws InvalidCastException, which is logged after the view is
                    // shown and Help is already disabled.
                    if (!m_IsProgressRegistered)
                    {
                        ((SysProgressStatusView)l_View).OnEnableDisableHelpMenu += new SysProgressStatusView.EnableDisableHelpMenu(ProgressView_OnEnableDisableHelpMenu);
                        m_IsProgressRegistered = true;
                    }
                }
            }
            catch (Exception ex)
            {
                m_LogFileObj.LogError(CLASS_NAME, "NavigatorObj_OnNavigateTo", ex);
            }
        }

        private void ProgressView_OnEnableDisableHelpMenu(bool p_IsEnable)
        {
            try
            {
                // The event can be raised off the UI thread. Invoke re-enters this method on the
                // UI thread, where InvokeRequired is false and the menu is set, and blocks the
                // caller until that is done.
                if (this.InvokeRequired)
                    this.Invoke(new SysProgressStatusView.EnableDisableHelpMenu(ProgressView_OnEnableDisableHelpMenu), p_IsEnable);
                else
                    mnuHelp.Enabled = p_IsEnable;
            }
            catch (Exception ex)
            {
                m_LogFileObj.LogError(CLASS_NAME, "ProgressView_OnEnableDisableHelpMenu", ex);
            }
        }

        /// <summary>
        /// Ends the process after confirmation: scan and conversion threads are foreground
        /// threads and would keep it alive after the window closes.
        /// </summary>
        private void NavigatorObj_OnCancel()
        {
            // Only Yes exits. Any other answer leaves the current step as it is.
            if (Util.ShowAlert(MessageClass.CompanyName, MessageClass.ProductName + "-" + MessageClass.VersionNumber, MessageClassLic.MSG_CANCEL_CURRENT_ACTIVITY, Choice.YESNO, IconType.WARNING) == DialogResult.Yes)
            {
                Environment.Exit(0);
            }
        }

        private void SysFrmMainView_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Ends the process with code 0 without asking, whatever threads are still running.
            Environment.Exit(0);
        }

        private void mnuActivation_Click(object sender, EventArgs e)
        {
            try
            {
                // Shown modal with this form as owner. The using block disposes the dialog once it
                // closes.
                using (SysActivation l_Activation = new SysActivation(false))
                {
                    l_Activation.ShowDialog(this);
                }
            }
            catch (Exception ex)
            {
                m_LogFileObj.LogError(CLASS_NAME, "mnuActivation_Click", ex);
            }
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
        /// <summary>
        /// Help holds only the activation item, so disabling mnuHelp is how activation gets closed
        /// during a conversion.
        /// </summary>
        private void InitializeComponent()
        {
            this.menuMain = new System.Windows.Forms.MenuStrip();
            this.mnuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuActivation = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlBody = new System.Windows.Forms.Panel();
            this.menuMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuMain
            // 
            this.menuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuHelp});
            this.menuMain.Location = new System.Drawing.Point(0, 0);
            this.menuMain.Name = "menuMain";
            this.menuMain.Size = new System.Drawing.Size(784, 24);
            this.menuMain.TabIndex = 0;
            // 
            // mnuHelp
            // 
            this.mnuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuActivation});
            this.mnuHelp.Name = "mnuHelp";
            this.mnuHelp.Text = "&Help";
            // 
            // mnuActivation
            // 
            this.mnuActivation.Image = global::BeldeTor.Properties.Resources.activation_key;
            this.mnuActivation.Name = "mnuActivation";
            this.mnuActivation.Text = "&Activate License...";
            this.mnuActivation.Click += new System.EventHandler(this.mnuActivation_Click);
            // 
            // pnlBody
            // 
            this.pnlBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBody.Location = new System.Drawing.Point(0, 24);
            this.pnlBody.Name = "pnlBody";
            this.pnlBody.Size = new System.Drawing.Size(784, 517);
            this.pnlBody.TabIndex = 1;
            // 
            // SysFrmMainView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 541);
            this.Controls.Add(this.pnlBody);
            this.Controls.Add(this.menuMain);
            this.MainMenuStrip = this.menuMain;
            this.MinimumSize = new System.Drawing.Size(800, 580);
            this.Name = "SysFrmMainView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.SysFrmMainView_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SysFrmMainView_FormClosed);
            this.menuMain.ResumeLayout(false);
            this.menuMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
