/*
 * Lets the user either install a license file picked from disk or e-mail a license file found next
 * to the executable, along with purchase details. The two radio buttons decide which inputs are
 * enabled, and btnActivate_Click branches on whichever one is checked. Register deletes every .Lic
 * file in the executable's folder, copies the browsed file there and sets
 * MessageClassLic.ActivalteLic. Get License File scans that folder, and Activate mails the found
 * file as an attachment to addresses taken from MessageClassLic; the constructor's build flag
 * picks the CC list. m_strSrcFilePath is the shared state: Browse and the Get License File
 * selection write it, and Activate reads it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Net.Mail;
using System.Net;
using System.Reflection;
using TORTEZA.MailConvertor.Common;

namespace TORTEZA.MailConvertor.View
{   
    /// <summary>
    /// License activation window.
    /// </summary>
    public class SysActivation : System.Windows.Forms.Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Created and laid out by InitializeComponent. Both path text boxes are read-only, so
        /// paths only arrive through Browse or through the folder scan in
        /// rbtGetLicensFile_CheckedChanged.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tableLayOutMain;
        private System.Windows.Forms.Panel PanelTop;
        private System.Windows.Forms.Panel PanelMiddle;
        private System.Windows.Forms.Button BtnBrowse;
        private System.Windows.Forms.RadioButton rdBtnRegisterLic;
        private System.Windows.Forms.Label lbleFullVerLicenPath;
        private System.Windows.Forms.TextBox txtBxFullLicensePath;
        private System.Windows.Forms.Label lbleOrderID;
        private System.Windows.Forms.TextBox txtBoxPurchaseOrderID;
        private System.Windows.Forms.Label lblPurchaseEmailID;
        private System.Windows.Forms.TextBox TxtBoxPurchaseEmailID;
        private System.Windows.Forms.RadioButton rbtGetLicensFile;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnActivate;
        private System.Windows.Forms.Label LbleDemoLicensPath;
        private System.Windows.Forms.TextBox txtBoxDemoLicenseFilePath;
        private System.Windows.Forms.GroupBox groupBox1;

        #region members
        /// <summary>
        /// Passed as the class argument in every LogError call in this class.
        /// </summary>
        string m_strClassName = "SysActivation";
        /// <summary>
        /// Holds the license file that Activate uses. In the register case it is the browsed file
        /// to copy; in the get-license case it is the file GetLicenseFile found to mail. It stays
        /// null until one of those sets it.
        /// </summary>
        string m_strSrcFilePath = null;
        /// <summary>
        /// This field and the next are refreshed from their text boxes on every Activate click in
        /// the get-license branch, so typing alone does not change them.
        /// </summary>
        string m_strPurchaseEmailIId = null;
        string m_strPurcaseOrderID = null;      
        /// <summary>
        /// Static, so every SysActivation instance logs through the same logger object.
        /// </summary>
        public static Logger.ExceptionLogger m_objLogFile = new Logger.ExceptionLogger("");
        /// <summary>
        /// The folder of the running assembly. Register copies the new license here, and
        /// FindAndDeleteLicense clears old .Lic files from it.
        /// </summary>
        string m_ExeApplictionPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        /// <summary>
        /// The constructor always overwrites this value. It chooses between the testing and release
        /// CC address lists.
        /// </summary>
        bool m_TestBuild = true;
        #endregion

        /// <summary>
        /// InitializeComponent must run first so the controls exist before the form is used; the
        /// build flag only affects the mail branch of Activate.
        /// </summary>
        public SysActivation(bool p_QABuild)
        {
            InitializeComponent();
            m_TestBuild = p_QABuild;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
                // Components are disposed only on an explicit Dispose call, not during
                // finalization; base.Dispose runs in both cases.
                if( disposing )
                {
                    if (components != null) 
                    {
                        components.Dispose();
                    }
                }
                base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SysActivation));
            this.tableLayOutMain = new System.Windows.Forms.TableLayoutPanel();
            this.PanelTop = new System.Windows.Forms.Panel();
            this.LbleDemoLicensPath = new System.Windows.Forms.Label();
            this.lbleFullVerLicenPath = new System.Windows.Forms.Label();
            this.txtBoxDemoLicenseFilePath = new System.Windows.Forms.TextBox();
            this.txtBxFullLicensePath = new System.Windows.Forms.TextBox();
            this.lbleOrderID = new System.Windows.Forms.Label();
            this.txtBoxPurchaseOrderID = new System.Windows.Forms.TextBox();
            this.rdBtnRegisterLic = new System.Windows.Forms.RadioButton();
            this.lblPurchaseEmailID = new System.Windows.Forms.Label();
            this.TxtBoxPurchaseEmailID = new System.Windows.Forms.TextBox();
            this.rbtGetLicensFile = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.BtnBrowse = new System.Windows.Forms.Button();
            this.PanelMiddle = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnActivate = new System.Windows.Forms.Button();
            this.tableLayOutMain.SuspendLayout();
            this.PanelTop.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.PanelMiddle.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayOutMain
            // 
            this.tableLayOutMain.BackColor = System.Drawing.Color.Transparent;
            this.tableLayOutMain.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.tableLayOutMain.ColumnCount = 1;
            this.tableLayOutMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayOutMain.Controls.Add(this.PanelTop, 0, 0);
            this.tableLayOutMain.Controls.Add(this.PanelMiddle, 0, 1);
            this.tableLayOutMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayOutMain.Location = new System.Drawing.Point(0, 0);
            this.tableLayOutMain.Name = "tableLayOutMain";
            this.tableLayOutMain.RowCount = 2;
            this.tableLayOutMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayOutMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayOutMain.Size = new System.Drawing.Size(658, 316);
            this.tableLayOutMain.TabIndex = 0;
            // 
            // PanelTop
            // 
            this.PanelTop.Controls.Add(this.LbleDemoLicensPath);
            this.PanelTop.Controls.Add(this.lbleFullVerLicenPath);
            this.PanelTop.Controls.Add(this.txtBoxDemoLicenseFilePath);
            this.PanelTop.Controls.Add(this.txtBxFullLicensePath);
            this.PanelTop.Controls.Add(this.lbleOrderID);
            this.PanelTop.Controls.Add(this.txtBoxPurchaseOrderID);
            this.PanelTop.Controls.Add(this.rdBtnRegisterLic);
            this.PanelTop.Controls.Add(this.lblPurchaseEmailID);
            this.PanelTop.Controls.Add(this.TxtBoxPurchaseEmailID);
            this.PanelTop.Controls.Add(this.rbtGetLicensFile);
            this.PanelTop.Controls.Add(this.groupBox1);
            this.PanelTop.Location = new System.Drawing.Point(0, 0);
            this.PanelTop.Margin = new System.Windows.Forms.Padding(0);
            this.PanelTop.Name = "PanelTop";
            this.PanelTop.Size = new System.Drawing.Size(654, 276);
            this.PanelTop.TabIndex = 0;
            // 
            // LbleDemoLicensPath
            // 
            this.LbleDemoLicensPath.AutoSize = true;
            this.LbleDemoLicensPath.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LbleDemoLicensPath.Location = new System.Drawing.Point(75, 231);
            this.LbleDemoLicensPath.Name = "LbleDemoLicensPath";
            this.LbleDemoLicensPath.Size = new System.Drawing.Size(137, 14);
            this.LbleDemoLicensPath.TabIndex = 11;
            this.LbleDemoLicensPath.Text = "Demo License File Path:";
            // 
            // lbleFullVerLicenPath
            // 
            this.lbleFullVerLicenPath.AutoSize = true;
            this.lbleFullVerLicenPath.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbleFullVerLicenPath.Location = new System.Drawing.Point(33, 44);
            this.lbleFullVerLicenPath.Name = "lbleFullVerLicenPath";
            this.lbleFullVerLicenPath.Size = new System.Drawing.Size(179, 14);
            this.lbleFullVerLicenPath.TabIndex = 3;
            this.lbleFullVerLicenPath.Text = "Select the Full version License :";
            // 
            // txtBoxDemoLicenseFilePath
            // 
            this.txtBoxDemoLicenseFilePath.BackColor = System.Drawing.Color.White;
            this.txtBoxDemoLicenseFilePath.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBoxDemoLicenseFilePath.Location = new System.Drawing.Point(222, 227);
            this.txtBoxDemoLicenseFilePath.Name = "txtBoxDemoLicenseFilePath";
            this.txtBoxDemoLicenseFilePath.ReadOnly = true;
            this.txtBoxDemoLicenseFilePath.Size = new System.Drawing.Size(373, 22);
            this.txtBoxDemoLicenseFilePath.TabIndex = 10;
            // 
            // txtBxFullLicensePath
            // 
            this.txtBxFullLicensePath.BackColor = System.Drawing.Color.White;
            this.txtBxFullLicensePath.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBxFullLicensePath.Location = new System.Drawing.Point(55, 71);
            this.txtBxFullLicensePath.Name = "txtBxFullLicensePath";
            this.txtBxFullLicensePath.ReadOnly = true;
            this.txtBxFullLicensePath.Size = new System.Drawing.Size(495, 22);
            this.txtBxFullLicensePath.TabIndex = 2;
            // 
            // lbleOrderID
            // 
            this.lbleOrderID.AutoSize = true;
            this.lbleOrderID.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbleOrderID.Location = new System.Drawing.Point(42, 191);
            this.lbleOrderID.Name = "lbleOrderID";
            this.lbleOrderID.Size = new System.Drawing.Size(171, 14);
            this.lbleOrderID.TabIndex = 9;
            this.lbleOrderID.Text = "Enter The Purchase Order ID:";
            // 
            // txtBoxPurchaseOrderID
            // 
            this.txtBoxPurchaseOrderID.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBoxPurchaseOrderID.Location = new System.Drawing.Point(223, 187);
            this.txtBoxPurchaseOrderID.Name = "txtBoxPurchaseOrderID";
            this.txtBoxPurchaseOrderID.Size = new System.Drawing.Size(373, 22);
            this.txtBoxPurchaseOrderID.TabIndex = 8;
            // 
            // rdBtnRegisterLic
            // 
            this.rdBtnRegisterLic.AutoSize = true;
            this.rdBtnRegisterLic.Checked = true;
            this.rdBtnRegisterLic.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdBtnRegisterLic.Location = new System.Drawing.Point(12, 21);
            this.rdBtnRegisterLic.Name = "rdBtnRegisterLic";
            this.rdBtnRegisterLic.Size = new System.Drawing.Size(124, 18);
            this.rdBtnRegisterLic.TabIndex = 0;
            this.rdBtnRegisterLic.TabStop = true;
            this.rdBtnRegisterLic.Text = "Register License";
            this.rdBtnRegisterLic.UseVisualStyleBackColor = true;
            this.rdBtnRegisterLic.CheckedChanged += new System.EventHandler(this.rdBtnRegisterLic_CheckedChanged);
            // 
            // lblPurchaseEmailID
            // 
            this.lblPurchaseEmailID.AutoSize = true;
            this.lblPurchaseEmailID.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPurchaseEmailID.Location = new System.Drawing.Point(14, 150);
            this.lblPurchaseEmailID.Name = "lblPurchaseEmailID";
            this.lblPurchaseEmailID.Size = new System.Drawing.Size(198, 14);
            this.lblPurchaseEmailID.TabIndex = 7;
            this.lblPurchaseEmailID.Text = "Enter The Purchase Email Address:";
            // 
            // TxtBoxPurchaseEmailID
            // 
            this.TxtBoxPurchaseEmailID.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TxtBoxPurchaseEmailID.Location = new System.Drawing.Point(222, 146);
            this.TxtBoxPurchaseEmailID.Name = "TxtBoxPurchaseEmailID";
            this.TxtBoxPurchaseEmailID.Size = new System.Drawing.Size(373, 22);
            this.TxtBoxPurchaseEmailID.TabIndex = 6;
            // 
            // rbtGetLicensFile
            // 
            this.rbtGetLicensFile.AutoSize = true;
            this.rbtGetLicensFile.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbtGetLicensFile.Location = new System.Drawing.Point(16, 113);
            this.rbtGetLicensFile.Name = "rbtGetLicensFile";
            this.rbtGetLicensFile.Size = new System.Drawing.Size(117, 18);
            this.rbtGetLicensFile.TabIndex = 4;
            this.rbtGetLicensFile.TabStop = true;
            this.rbtGetLicensFile.Text = "Get License File";
            this.rbtGetLicensFile.UseVisualStyleBackColor = true;
            this.rbtGetLicensFile.CheckedChanged += new System.EventHandler(this.rbtGetLicensFile_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.BtnBrowse);
            this.groupBox1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.ForeColor = System.Drawing.Color.MediumBlue;
            this.groupBox1.Location = new System.Drawing.Point(4, 0);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(650, 273);
            this.groupBox1.TabIndex = 12;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Selection Option";
            // 
            // BtnBrowse
            // 
            this.BtnBrowse.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BtnBrowse.ForeColor = System.Drawing.SystemColors.ControlText;
            this.BtnBrowse.Location = new System.Drawing.Point(561, 70);
            this.BtnBrowse.Name = "BtnBrowse";
            this.BtnBrowse.Size = new System.Drawing.Size(75, 23);
            this.BtnBrowse.TabIndex = 1;
            this.BtnBrowse.Text = "Browse";
            this.BtnBrowse.UseVisualStyleBackColor = true;
            this.BtnBrowse.Click += new System.EventHandler(this.BtnBrowse_Click);
            // 
            // PanelMiddle
            // 
            this.PanelMiddle.BackgroundImage = global::BeldeTor.Properties.Resources.back3;
            this.PanelMiddle.Controls.Add(this.btnCancel);
            this.PanelMiddle.Controls.Add(this.btnActivate);
            this.PanelMiddle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelMiddle.Location = new System.Drawing.Point(0, 276);
            this.PanelMiddle.Margin = new System.Windows.Forms.Padding(0);
            this.PanelMiddle.Name = "PanelMiddle";
            this.PanelMiddle.Size = new System.Drawing.Size(658, 40);
            this.PanelMiddle.TabIndex = 1;
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.Location = new System.Drawing.Point(323, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 27);
            this.btnCancel.TabIndex = 12;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnActivate
            // 
            this.btnActivate.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnActivate.Location = new System.Drawing.Point(232, 8);
            this.btnActivate.Name = "btnActivate";
            this.btnActivate.Size = new System.Drawing.Size(75, 27);
            this.btnActivate.TabIndex = 11;
            this.btnActivate.Text = "Activate";
            this.btnActivate.UseVisualStyleBackColor = true;
            this.btnActivate.Click += new System.EventHandler(this.btnActivate_Click);
            // 
            // SysActivation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(658, 316);
            this.Controls.Add(this.tableLayOutMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "SysActivation";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "License Activation";
            this.Load += new System.EventHandler(this.SysActivation_Load);
            this.tableLayOutMain.ResumeLayout(false);
            this.PanelTop.ResumeLayout(false);
            this.PanelTop.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.PanelMiddle.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// This function add the bowse button functionalty to select the path and 
        /// put the path of the selected license file in the textbox.
        /// we can only select the .lic file to become the activation of the license.
        /// </summary>
        private void BtnBrowse_Click(object sender, EventArgs e)
        {
            // Any exception from building or showing the dialog is logged and the current path is
            // left unchanged.
            try
            {
                //OpenFileDialog openFileDialog1 is used to select the .Lic file to become the activation of the application.
                OpenFileDialog openFileDialog1 = new OpenFileDialog();
                //filter the license file to show all .lic file.
                openFileDialog1.Filter = "Licences File(*.Lic)|*.lic";
                //is used to chk either user cancel to activate the license or not.
                DialogResult result = openFileDialog1.ShowDialog();
                    
                // On Cancel or close, both the text box and m_strSrcFilePath keep their previous
                // values.
                if (result == DialogResult.OK) // Test result.
                {
                    // The text box and the member get the same full path, so what the user sees is
                    // what Activate copies.
                    txtBxFullLicensePath.Text = openFileDialog1.FileName.ToString();
                    //get the .lic file path in the member.
                    m_strSrcFilePath = openFileDialog1.FileName.ToString();
                }
            }
            catch (Exception objException)
            {
                // Logged only, with no message to the user.
                m_objLogFile.LogError(m_strClassName, "BtnBrowse_Click", objException);
            }
        }

        /// <summary>
        /// When user click on the aactivation button then this function is called.
        /// </summary>
        private void btnActivate_Click(object sender, EventArgs e)
        {
            string strFileWthOutExt = Path.GetFileNameWithoutExtension(m_strSrcFilePath);
            // The extension is rewritten to ".Lic" whatever the case of the source extension.
            string strDestFilePath = Path.Combine(m_ExeApplictionPath, strFileWthOutExt + ".Lic");
            try
            {
                // Only one branch runs, chosen by the radio buttons. If neither is checked, the
                // click does nothing.
                if (true == rdBtnRegisterLic.Checked)
                {
                    // The order matters: old licenses are deleted first so only the copied file
                    // remains, and Copy overwrites any file of the same name. An empty path does
                    // nothing and shows no message.
                    if(!string.IsNullOrEmpty(m_strSrcFilePath))
                    {
                        //first of all delete the all existing files in the directory.
                        FindAndDeleteLicense();
                        //then after that copy file to new path.
                        System.IO.File.Copy(m_strSrcFilePath, strDestFilePath, true);
                        //set the license to activation state.
                        MessageClassLic.ActivalteLic = true;                                                                        
                        // Reached only when Copy succeeded and the flag was set. A Copy failure
                        // jumps to the outer catch, so the flag stays unset and the window stays
                        // open.
                        PrinoVex.Gadgets.Util.ShowAlert("PrinoVex", "PrinoVex Mail Converter", MessageClassLic.MSG_LICENSE_REGISTERED_SUCCESSFULLY, PrinoVex.Gadgets.Choice.OK,PrinoVex.Gadgets.IconType.INFORMATION);
                        // Closing here ends the dialog after a successful registration.
                        Close();
                    }
                    else
                    {
                    }
                }
                else if (true == rbtGetLicensFile.Checked)
                {
                    // Both address strings are filled below, from MessageClassLic, according to
                    // m_TestBuild.
                    string strToAdress = null;
                    string strCCAdress = null;
                    m_strPurcaseOrderID = txtBoxPurchaseOrderID.Text;
                    m_strPurchaseEmailIId = TxtBoxPurchaseEmailID.Text;
                    // All three values must be non-empty. m_strSrcFilePath here is the file
                    // GetLicenseFile found when this option was selected, so a folder with no .Lic
                    // file leads to the error alert below.
                    if (!string.IsNullOrEmpty(m_strSrcFilePath) && !string.IsNullOrEmpty(m_strPurcaseOrderID) && !string.IsNullOrEmpty(m_strPurchaseEmailIId))
                    {
                        // create new message and smptclient objects for sending the mail...
                        MailMessage mailMsgObj = new MailMessage();
                        // Its host, port, credentials and SSL setting are applied just before
                        // Send.
                        SmtpClient mailClientObj = new SmtpClient(); // This is the SMTP (outgoing) mail client...

                        try
                        {
                            // The same FromAddress is also used as the credential user name
                            // further down.
                            mailMsgObj.From = new MailAddress(MessageClassLic.FromAddress, "License Info"); // From address has to be set.

                            if (m_TestBuild)
                                strToAdress = MessageClassLic.ToAddress_Testing;
                            else
                                strToAdress = MessageClassLic.ToAddress_Testing ;

                            //to add multiple email ids seperated by coma operator.
                            string[] arrayToAddress = strToAdress.Split(',');
                            for (int iCountTo = 0; iCountTo < arrayToAddress.Length; ++iCountTo)
                            {
                                try
                                {
                                    // MailAddress throws on a malformed entry, which the inner
                                    // catch absorbs.
                                    mailMsgObj.To.Add(new MailAddress(arrayToAddress[iCountTo]));
                                }
                                catch (Exception objException)
                                {
                                    m_objLogFile.LogError(m_strClassName, "btnActivate_Click", objException);
                                }
                            }

                            //if its a release build then we have to send the mail copy to the Developemnt team.
                            //if its not relase build then we must have to send the carbon copy of mail to the testing team.
                            if (m_TestBuild)
                                strCCAdress = MessageClassLic.CCAddress_Testing;
                            else
                                strCCAdress = MessageClassLic.CCAddress_Release;

                            //to add multiple email ids seperated by coma operator.
                            string[] arrayCCAddress = strCCAdress.Split(',');
                            // Same per-entry parsing as the To list; a bad CC entry is logged and
                            // the remaining ones are still added.
                            for (int iCountCC = 0; iCountCC < arrayCCAddress.Length; ++iCountCC)
                            {
                                try
                                {
                                    mailMsgObj.CC.Add(new MailAddress(arrayCCAddress[iCountCC]));
                                }
                                catch (Exception objException)
                                {
                                    m_objLogFile.LogError(m_strClassName, "btnActivate_Click", objException);
                                }
                            }
                            // All addresses are in place before the subject, body and attachment
                            // are set.
                            mailMsgObj.Subject = MessageClassLic.Subject; // the normal mail subject is added here..
                            mailMsgObj.IsBodyHtml = false; // to send a normal mail and not anHTML link...
                            mailMsgObj.Body = MessageClassLic.BodyMessage + "Email ID :" + m_strPurchaseEmailIId + "\nOrder ID : " + m_strPurcaseOrderID;
                            // The file is opened read-only and its stream is handed to the
                            // attachment. It is named with the original base name plus ".Lic", as
                            // application/octet-stream.
                            System.IO.FileStream fileStreamLicenseFile = new System.IO.FileStream(m_strSrcFilePath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                            System.Net.Mail.Attachment attachmentLicenceFile = new System.Net.Mail.Attachment(fileStreamLicenseFile, strFileWthOutExt + ".Lic", "application/octet-stream");
                            mailMsgObj.Attachments.Add(attachmentLicenceFile);

                            //add the smtp client details.
                            mailClientObj.Host = MessageClassLic.SmtpHostName;
                            // Port 25 with EnableSsl set below; the credentials pair FromAddress
                            // with MessageClassLic.Password.
                            mailClientObj.Port = 25;
                            mailClientObj.Credentials = new System.Net.NetworkCredential(MessageClassLic.FromAddress, MessageClassLic.Password);
                            mailClientObj.EnableSsl = true;
                            // Send throws on any SMTP failure, so the success alert below appears
                            // only after the message has been handed to the server.
                            mailClientObj.Send(mailMsgObj);

                            PrinoVex.Gadgets.Util.ShowAlert("PrinoVex", "PrinoVex Mail Converter", MessageClassLic.MSG_WILL_GET_LICENSE_AFTER_VERIFICATION, PrinoVex.Gadgets.Choice.OK, PrinoVex.Gadgets.IconType.INFORMATION); 
                        }
                        catch (Exception objException)
                        {
                            // Any failure while building or sending lands here: it is logged and a
                            // warning alert is shown, and the window stays open.
                            m_objLogFile.LogError(m_strClassName, "btnActivate_Click", objException);
                            PrinoVex.Gadgets.Util.ShowAlert("PrinoVex", "PrinoVex Mail Converter", MessageClassLic.MSG_UNABLE_TO_SEND_DEMO_LICENSE_FILE, PrinoVex.Gadgets.Choice.OK, PrinoVex.Gadgets.IconType.WARNING);                           
                        }
                    }
                    else
                    {
                        // Shown when the order ID, the e-mail or the found license path is empty;
                        // nothing is sent.
                        PrinoVex.Gadgets.Util.ShowAlert("PrinoVex", "PrinoVex Mail Converter", MessageClassLic.MSG_ENTER_ALL_DETAILS, PrinoVex.Gadgets.Choice.OK, PrinoVex.Gadgets.IconType.ERROR);
                    }
                }
                else
                {
                }
            }
            catch (Exception objException)
            {
                // Catches failures from the register branch, such as Copy throwing. It only logs,
                // so the user gets no alert.
                m_objLogFile.LogError(m_strClassName, "btnActivate_Click", objException);
            }
        }

        /// <summary>
        /// This function delete all the .lic file from the Drectory.
        /// </summary>
        private void FindAndDeleteLicense()
        {
            // A failure on any file stops the loop and is only logged. Activate then still goes on
            // to copy the new file.
            try
            {
                //Get all .Lic extension file name in the Directory.
                string[] strArrayFileNames = Directory.GetFiles(m_ExeApplictionPath, "*.Lic", SearchOption.TopDirectoryOnly);
                // Only the top folder is searched, and every match is deleted, including one with
                // the same name as the file about to be copied.
                for (int iCount = 0; iCount < strArrayFileNames.Length; iCount++)
                {
                    //delete all the file from the application path.
                    System.IO.File.Delete(strArrayFileNames[iCount]);
                }
            }
            catch (Exception objException)
            {
                m_objLogFile.LogError(m_strClassName, "FindAndDeleteLicense", objException);
            }

        }

        /// <summary>
        /// This function get the .lic file from the directory.
        /// </summary>
        private string GetLicenseFile()
        {
            // Returns null when no .Lic file exists or when the search throws.
            string path = null;
            try
            {
                //Get all .Lic extension file name in the Directory.
                string[] strArrayFileNames = Directory.GetFiles(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "*.Lic", SearchOption.TopDirectoryOnly);
                if (null != strArrayFileNames)
                {
                    // Each pass overwrites path, so the result is the last name in the array.
                    // Example: [a.Lic, b.Lic] returns b.Lic.
                    for (int iCount = 0; iCount < strArrayFileNames.Length; iCount++)
                    {
                        //Get the file path.
                        path = strArrayFileNames[iCount].ToString();
                    }
                }
            }
            catch (Exception exe)
            {
                m_objLogFile.LogError(m_strClassName, "GetLicenseFile", exe);
            }
            return path;
        }

        /// <summary>
        /// This function is allow to cancel the create licenese tab.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // A failure in the alert is logged and the window stays open.
            try
            {
                // Yes closes the window; No returns and keeps the window open with its entries.
                if(DialogResult.Yes == PrinoVex.Gadgets.Util.ShowAlert("PrinoVex", "PrinoVex Mail Converter", MessageClassLic.MSG_CANCEL_CURRENT_ACTIVITY, PrinoVex.Gadgets.Choice.YESNO, PrinoVex.Gadgets.IconType.WARNING))
                    //close the license activation window.
                    Close();
                else
                    return;
            }
            catch (Exception objException)
            {
                m_objLogFile.LogError(m_strClassName, "btnCancel_Click", objException);
            }
        }

        /// <summary>
        /// Check event of the Get License File option: look for the existing license
        /// file and enable the purchase details.
        /// </summary>
        private void rbtGetLicensFile_CheckedChanged(object sender, EventArgs e)
        {
            // Locks the browse inputs and unlocks the purchase fields, then refreshes
            // m_strSrcFilePath from the folder scan.
            try
            {
                //disable the browse option.
                txtBxFullLicensePath.Enabled = false; 
                // Disabled here and re-enabled by rdBtnRegisterLic_CheckedChanged, so Browse is
                // only usable in register mode.
                BtnBrowse.Enabled = false;
                //this two option is active when user select the get demo license.
                TxtBoxPurchaseEmailID.Enabled = true;
                // Both purchase fields are read only by the get-license branch of Activate.
                txtBoxPurchaseOrderID.Enabled = true;
                //When RbGetLicense is checked then look and find the license file in the folder where exe is placed..
                //if found then put the license file path in the textbox.
                m_strSrcFilePath = GetLicenseFile();
                // Any path chosen earlier with Browse has already been replaced by the scan result
                // at this point.
                if (!string.IsNullOrEmpty(m_strSrcFilePath))
                {
                    // Shows the file that Activate will attach.
                    txtBoxDemoLicenseFilePath.Text = m_strSrcFilePath;
                }
                else
                {
                    // This placeholder goes only into the text box; m_strSrcFilePath stays null,
                    // so Activate shows the enter-all-details alert.
                    txtBoxDemoLicenseFilePath.Text = "Unable to find license file.";
                }
            }
            catch (Exception objException)
            {
                m_objLogFile.LogError(m_strClassName, "rbtGetLicensFile_CheckedChanged", objException);
            }
        }

        /// <summary>
        /// get the check event of the rdBtn Request.
        /// </summary>
        private void rdBtnRegisterLic_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Reverses the get-license state; it is the same as the initial state applied in
                // SysActivation_Load.
                txtBxFullLicensePath.Enabled = true;
                BtnBrowse.Enabled = true;
                TxtBoxPurchaseEmailID.Enabled = false;
                txtBoxPurchaseOrderID.Enabled = false;
                // Clears only the displayed demo path. m_strSrcFilePath keeps any value found by
                // the scan until Browse replaces it.
                txtBoxDemoLicenseFilePath.Text = null;
            }
            catch (Exception objException)
            {
                m_objLogFile.LogError(m_strClassName, "rbtGetLicensFile_CheckedChanged", objException);
            }
        }

        /// <summary>
        /// The designer sets rdBtnRegisterLic.Checked before attaching its CheckedChanged handler,
        /// so that handler never runs at startup; this handler applies the initial register-mode
        /// state instead.
        /// </summary>
        private void SysActivation_Load(object sender, EventArgs e)
        {
            try 
            {
                // Always true at first load, because the designer checks this button by default.
                if (true == rdBtnRegisterLic.Checked)
                {

                    txtBxFullLicensePath.Enabled = true;
                    BtnBrowse.Enabled = true;
                    TxtBoxPurchaseEmailID.Enabled = false;
                    txtBoxPurchaseOrderID.Enabled = false;
                    txtBoxDemoLicenseFilePath.Text = null;
                }
            }
            catch (Exception objException)
            {
                // Logged only; the form still opens, with whatever control states were already
                // set.
                m_objLogFile.LogError(m_strClassName, "SysActivation_Load", objException);
            }
        }
    }
}
