/*
 * Hosts the folder-selection step as a WinForms control that builds a checkable tree from events
 * raised by its presenter. The constructor creates the presenter and subscribes six handlers. When
 * the control becomes visible with a file list it has not scanned, it clears the tree, disables
 * navigation, shows the progress bar and asks the presenter to rebuild. Each handler reposts
 * itself to the UI thread, then adds the root node, file nodes under it, or mailbox and folder
 * nodes found by Tag or Name. The last events hide the progress bar and re-enable the buttons, and
 * Next hands the root node back to the presenter.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Logger;
using TORTEZA.MailConvertor.Common;
using TORTEZA.MailConvertor.Presenter;

namespace TORTEZA.MailConvertor.View
{
    /// <summary>
    /// Second wizard step: shows the scanned source files as a tree (root, file, mailbox, folder)
    /// in which the user checks the folders to convert. The scan events arrive on worker threads
    /// and are posted to the UI thread with BeginInvoke, in the order they were raised.
    /// </summary>
    internal class SysFolderHierarchyView : UserControl
    {
        #region Instance Members and Constructor

        /// <summary>
        /// Passed as the source name to the logger and as the first argument of every LogError
        /// call.
        /// </summary>
        private const string CLASS_NAME = "SysFolderHierarchyView";

        /// <summary>
        /// Every handler catches its own exceptions and records them here, so a failure in one
        /// event does not escape into the message loop.
        /// </summary>
        private ExceptionLogger m_LogFileObj = new ExceptionLogger(CLASS_NAME);

        private Navigator m_Navigator = null;

        private ViewDTO m_ViewDto = null;

        private SysFolderHierarchyPresenter m_PresenterObj = null;

        /// <summary>
        /// The file list of the last scan. The Navigator shows this same control again on every
        /// navigation; a new scan starts only when the source step has made a new list.
        /// </summary>
        private ArrayList m_ScannedFileList = null;

        /// <summary>
        /// Read when RootNodeAdded is handled, so a root added before loadResourceStrings runs
        /// keeps this default text.
        /// </summary>
        private string m_RootNodeText = "Source Files";

        private System.ComponentModel.IContainer components = null;

        internal SysFolderHierarchyView(Navigator p_Navigator, ViewDTO p_ViewDto)
        {
            // Builds the controls first, so treeFolders, progressBar and the buttons exist before
            // any presenter event can reach a handler.
            InitializeComponent();

            m_Navigator = p_Navigator;
            m_ViewDto = p_ViewDto;
            // The presenter gets the same Navigator and ViewDTO as this view, so both work on one
            // shared wizard state.
            m_PresenterObj = new SysFolderHierarchyPresenter(p_Navigator, p_ViewDto);
            registerPresenterEvents();
        }
        #endregion

        private void registerPresenterEvents()
        {
            try
            {
                // Each subscription's delegate type is reused in the matching handler to repost
                // the call through BeginInvoke.
                m_PresenterObj.RootNodeAdded += new SysFolderHierarchyPresenter.RootNode(PresenterObj_RootNodeAdded);
                m_PresenterObj.OnTreeFileNodes += new SysFolderHierarchyPresenter.TreeFileNodes(PresenterObj_OnTreeFileNodes);
                m_PresenterObj.NodeAdded += new SysFolderHierarchyPresenter.TreeNodes(PresenterObj_NodeAdded);
                m_PresenterObj.OnProgressBarUpdate += new SysFolderHierarchyPresenter.ProgressBar(PresenterObj_OnProgressBarUpdate);
                m_PresenterObj.OnHideProgressBar += new SysFolderHierarchyPresenter.HideProgressBar(PresenterObj_OnHideProgressBar);
                m_PresenterObj.OnEnableControls += new SysFolderHierarchyPresenter.EnableControls(PresenterObj_OnEnableControls);
            }
            catch (Exception ex)
            {
                m_LogFileObj.LogError(CLASS_NAME, "registerPresenterEvents", ex);
            }
        }

        private void SysFolderHierarchyView_Load(object sender, EventArgs e)
        {
            try
            {
                // loadResourceStrings logs its own failures, so this catch only sees errors raised
                // outside it.
                loadResourceStrings();
            }
            catch (Exception ex)
            {
                m_LogFileObj.LogError(CLASS_NAME, "SysFolderHierarchyView_Load", ex);
            }
        }

        /// <summary>
        /// Starts a scan when the step is shown for a file list not scanned yet; coming back from
        /// the output step keeps the tree and its checks.
        /// </summary>
        private void SysFolderHierarchyView_VisibleChanged(object sender, EventArgs e)
        {
            try
            {
                ArrayList l_FileList = m_ViewDto.SrcFileSelectionVDTOObj.FileList;
                // VisibleChanged also fires on hide, hence the Visible test. The check compares
                // references: the same ArrayList instance means already scanned, even if its
                // contents changed, while a new instance with equal contents starts a new scan.
                if (!this.Visible || l_FileList == null || object.ReferenceEquals(l_FileList, m_ScannedFileList))
                    return;
                // Recorded before the scan starts, so another VisibleChanged during the scan does
                // not start it again.
                m_ScannedFileList = l_FileList;
                // Clearing is needed because every handler attaches to Nodes[0]. Without it, new
                // nodes would go under the previous scan's root.
                treeFolders.Nodes.Clear();
                // Navigation stays off until OnEnableControls is handled, so Next cannot pass a
                // half-built tree.
                btnNext.Enabled = false;
                btnPrevious.Enabled = false;
                progressBar.Value = 0;
                progressBar.Visible = true;
                // The tree fills only through the subscribed events, which may arrive on other
                // threads.
                m_PresenterObj.UpdatingTreeView();
            }
            catch (Exception ex)
            {
                m_LogFileObj.LogError(CLASS_NAME, "SysFolderHierarchyView_VisibleChanged", ex);
            }
        }

        private void PresenterObj_RootNodeAdded()
        {
            try
            {
                // BeginInvoke queues this same handler on the UI thread without waiting. The
                // return keeps the body from running on the worker thread.
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new SysFolderHierarchyPresenter.RootNode(PresenterObj_RootNodeAdded));
                    return;
                }
                // After the Clear in VisibleChanged, this root is Nodes[0], the node every later
                // handler uses.
                treeFolders.Nodes.Add(new TreeNode(m_RootNodeText));
            }
            catch (Exception ex)
            {
                m_LogFileObj.LogError(CLASS_NAME, "PresenterObj_RootNodeAdded", ex);
            }
        }

        private void PresenterObj_OnTreeFileNodes(TreeNode p_Node)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new SysFolderHierarchyPresenter.TreeFileNodes(PresenterObj_OnTreeFileNodes), p_Node);
                    return;
                }
                // A file node handled before any root exists is dropped without a log entry.
                if (treeFolders.Nodes.Count == 0)
                    return;
                treeFolders.Nodes[0].Nodes.Add(p_Node);
                treeFolders.Nodes[0].Expand();
            }
            catch (Exception ex)
            {
                m_LogFileObj.LogError(CLASS_NAME, "PresenterObj_OnTreeFileNodes", ex);
            }
        }

        /// <summary>
        /// A null p_MailBoxId marks a mailbox node, which goes under the file node whose Tag is the
        /// reader id p_ParentFolderId. A folder node goes under the node named
        /// "mailboxId,parentFolderId": its parent folder, or its mailbox for a top folder.
        /// </summary>
        private void PresenterObj_NodeAdded(TreeNode p_Node, string p_ParentFolderId, string p_MailBoxId)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new SysFolderHierarchyPresenter.TreeNodes(PresenterObj_NodeAdded), p_Node, p_ParentFolderId, p_MailBoxId);
                    return;
                }
                // Without a root there is nothing to search, so the node is dropped silently.
                if (treeFolders.Nodes.Count == 0)
                    return;
                TreeNode l_Parent = null;
                if (p_MailBoxId == null)
                {
                    // string.Equals(object) matches only a string Tag with the same text. For
                    // example, a Tag of "3" matches "3", but an int Tag of 3 does not.
                    foreach (TreeNode l_FileNode in treeFolders.Nodes[0].Nodes)
                    {
                        if (p_ParentFolderId != null && p_ParentFolderId.Equals(l_FileNode.Tag))
                        {
                            l_Parent = l_FileNode;
                            break;
                        }
                    }
                }
                else
                {
                    // Searches Name keys through the whole tree, and the first match wins. For
                    // example, mailbox "MB1" with parent "F7" looks up "MB1,F7", so duplicate keys
                    // attach every child to the first node found.
                    TreeNode[] l_Found = treeFolders.Nodes.Find(p_MailBoxId + "," + p_ParentFolderId, true);
                    if (l_Found.Length > 0)
                        l_Parent = l_Found[0];
                }
                // A child handled before its parent gets no parent and is logged and dropped, so
                // parents have to be raised before their children.
                if (l_Parent == null)
                {
                    m_LogFileObj.LogError(CLASS_NAME, "PresenterObj_NodeAdded", "No parent node for " + p_Node.Name);
                    return;
                }
                l_Parent.Nodes.Add(p_Node);
                l_Parent.Expand();
            }
            catch (Exception ex)
            {
                m_LogFileObj.LogError(CLASS_NAME, "PresenterObj_NodeAdded", ex);
            }
        }

        private void PresenterObj_OnProgressBarUpdate(int p_Percentage)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new SysFolderHierarchyPresenter.ProgressBar(PresenterObj_OnProgressBarUpdate), p_Percentage);
                    return;
                }
                // ProgressBar.Value throws outside Minimum..Maximum (0..100 here by default), so
                // input is clamped. For example, 150 becomes 100 and -5 becomes 0.
                progressBar.Value = Math.Max(0, Math.Min(100, p_Percentage));
            }
            catch (Exception ex)
            {
                m_LogFileObj.LogError(CLASS_NAME, "PresenterObj_OnProgressBarUpdate", ex);
            }
        }

        private void PresenterObj_OnHideProgressBar()
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new SysFolderHierarchyPresenter.HideProgressBar(PresenterObj_OnHideProgressBar));
                    return;
                }
                // Only hides the bar; its Value is reset when the next scan starts.
                progressBar.Visible = false;
            }
            catch (Exception ex)
            {
                m_LogFileObj.LogError(CLASS_NAME, "PresenterObj_OnHideProgressBar", ex);
            }
        }

        private void PresenterObj_OnEnableControls()
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new SysFolderHierarchyPresenter.EnableControls(PresenterObj_OnEnableControls));
                    return;
                }
                // Re-enables the buttons that VisibleChanged disabled at the start of the scan.
                btnNext.Enabled = true;
                btnPrevious.Enabled = true;
            }
            catch (Exception ex)
            {
                m_LogFileObj.LogError(CLASS_NAME, "PresenterObj_OnEnableControls", ex);
            }
        }

        /// <summary>
        /// Only a user's check cascades to the children; the checks the presenter sets arrive
        /// with TreeViewAction.Unknown and are left alone.
        /// </summary>
        private void treeFolders_AfterCheck(object sender, TreeViewEventArgs e)
        {
            try
            {
                // For a mouse or keyboard check, the node and its new state are passed to the
                // presenter.
                if (e.Action != TreeViewAction.Unknown)
                    m_PresenterObj.CheckNodes(e.Node, e.Node.Checked);
            }
            catch (Exception ex)
            {
                m_LogFileObj.LogError(CLASS_NAME, "treeFolders_AfterCheck", ex);
            }
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            try
            {
                // The root carries the whole tree with its check states. If no scan has added a
                // root, Next does nothing.
                if (treeFolders.Nodes.Count > 0)
                    m_PresenterObj.Next(treeFolders.Nodes[0]);
            }
            catch (Exception ex)
            {
                m_LogFileObj.LogError(CLASS_NAME, "btnNext_Click", ex);
            }
        }

        private void btnPrevious_Click(object sender, EventArgs e)
        {
            try
            {
                // Calls go straight to the presenter, with no check of scan progress on this side.
                m_PresenterObj.Previous();
            }
            catch (Exception ex)
            {
                m_LogFileObj.LogError(CLASS_NAME, "btnPrevious_Click", ex);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                m_PresenterObj.Cancel();
            }
            catch (Exception ex)
            {
                m_LogFileObj.LogError(CLASS_NAME, "btnCancel_Click", ex);
            }
        }

        private void btnNext_MouseHover(object sender, EventArgs e)
        {
            // Tooltip texts come from MessageClass, not from the resource keys used in
            // loadResourceStrings.
            toolTip1.Show(MessageClass.NextClickToolTip, btnNext);
        }

        private void btnPrevious_MouseHover(object sender, EventArgs e)
        {
            toolTip1.Show(MessageClass.PreviousClickToolTip, btnPrevious);
        }

        private void btnCancel_MouseHover(object sender, EventArgs e)
        {
            toolTip1.Show(MessageClass.CancelClickToolTip, btnCancel);
        }

        /// <summary>
        /// Loads the culture sensitive texts from the resource file.
        /// </summary>
        private void loadResourceStrings()
        {
            try
            {
                // Each label and button takes its text by resource key, replacing the designer
                // default.
                lblTitle.Text = m_PresenterObj.LoadStringsFromResources("FOLDERHIERARCHY_LBL_TITLE");
                btnPrevious.Text = m_PresenterObj.LoadStringsFromResources("FOLDERHIERARCHY_BTN_PREVIOUS");
                btnNext.Text = m_PresenterObj.LoadStringsFromResources("FOLDERHIERARCHY_BTN_NEXT");
                btnCancel.Text = m_PresenterObj.LoadStringsFromResources("FOLDERHIERARCHY_BTN_CANCEL");
                string l_RootText = m_PresenterObj.LoadStringsFromResources("FOLDERHIERARCHY_ROOTNODE");
                // A null or empty resource value keeps the existing root text instead of showing a
                // blank root.
                if (!string.IsNullOrEmpty(l_RootText))
                    m_RootNodeText = l_RootText;
            }
            catch (Exception ex)
            {
                m_LogFileObj.LogError(CLASS_NAME, "loadResourceStrings", ex);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components owns toolTip1, which was created with this container, so disposing it
            // releases the tooltip too.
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
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tableLayoutPanel1 = new TORTEZA.MailConvertor.Common.NonFlickeringTable();
            this.pnl_SectionHeader = new TORTEZA.MailConvertor.Common.NonFlickeringPanel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.treeFolders = new System.Windows.Forms.TreeView();
            this.pnlActionBar = new TORTEZA.MailConvertor.Common.NonFlickeringPanel();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.btnPrevious = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tableLayoutPanel1.SuspendLayout();
            this.pnl_SectionHeader.SuspendLayout();
            this.pnlActionBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.pnl_SectionHeader, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.treeFolders, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.pnlActionBar, 0, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 5.42F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 86.25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 8.33F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(760, 480);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // pnl_SectionHeader
            // 
            this.pnl_SectionHeader.BackgroundImage = global::BeldeTor.Properties.Resources.NewBack_1;
            this.pnl_SectionHeader.Controls.Add(this.lblTitle);
            this.pnl_SectionHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl_SectionHeader.Margin = new System.Windows.Forms.Padding(0);
            this.pnl_SectionHeader.Name = "pnl_SectionHeader";
            this.pnl_SectionHeader.Size = new System.Drawing.Size(760, 26);
            this.pnl_SectionHeader.TabIndex = 0;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor = System.Drawing.Color.MidnightBlue;
            this.lblTitle.Location = new System.Drawing.Point(6, 6);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "Select Folders";
            // 
            // treeFolders
            // 
            this.treeFolders.CheckBoxes = true;
            this.treeFolders.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeFolders.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.treeFolders.Margin = new System.Windows.Forms.Padding(6, 4, 6, 4);
            this.treeFolders.Name = "treeFolders";
            this.treeFolders.TabIndex = 1;
            this.treeFolders.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeFolders_AfterCheck);
            // 
            // pnlActionBar
            // 
            this.pnlActionBar.BackgroundImage = global::BeldeTor.Properties.Resources.NewBack_1;
            this.pnlActionBar.Controls.Add(this.progressBar);
            this.pnlActionBar.Controls.Add(this.btnPrevious);
            this.pnlActionBar.Controls.Add(this.btnNext);
            this.pnlActionBar.Controls.Add(this.btnCancel);
            this.pnlActionBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlActionBar.Margin = new System.Windows.Forms.Padding(0);
            this.pnlActionBar.Name = "pnlActionBar";
            this.pnlActionBar.Size = new System.Drawing.Size(760, 40);
            this.pnlActionBar.TabIndex = 2;
            // 
            // progressBar
            // 
            this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar.Location = new System.Drawing.Point(6, 10);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(450, 20);
            this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBar.TabIndex = 3;
            this.progressBar.Visible = false;
            // 
            // btnPrevious
            // 
            this.btnPrevious.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrevious.BackColor = System.Drawing.Color.White;
            this.btnPrevious.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPrevious.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPrevious.Location = new System.Drawing.Point(472, 8);
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Size = new System.Drawing.Size(90, 24);
            this.btnPrevious.TabIndex = 0;
            this.btnPrevious.Text = "Previous";
            this.btnPrevious.UseVisualStyleBackColor = false;
            this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
            this.btnPrevious.MouseHover += new System.EventHandler(this.btnPrevious_MouseHover);
            // 
            // btnNext
            // 
            this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNext.BackColor = System.Drawing.Color.White;
            this.btnNext.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnNext.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNext.Location = new System.Drawing.Point(568, 8);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(90, 24);
            this.btnNext.TabIndex = 1;
            this.btnNext.Text = "Next";
            this.btnNext.UseVisualStyleBackColor = false;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            this.btnNext.MouseHover += new System.EventHandler(this.btnNext_MouseHover);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.BackColor = System.Drawing.Color.White;
            this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.Location = new System.Drawing.Point(664, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 24);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.btnCancel.MouseHover += new System.EventHandler(this.btnCancel_MouseHover);
            // 
            // SysFolderHierarchyView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::BeldeTor.Properties.Resources.back;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "SysFolderHierarchyView";
            this.Size = new System.Drawing.Size(760, 480);
            this.Load += new System.EventHandler(this.SysFolderHierarchyView_Load);
            this.VisibleChanged += new System.EventHandler(this.SysFolderHierarchyView_VisibleChanged);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.pnl_SectionHeader.ResumeLayout(false);
            this.pnl_SectionHeader.PerformLayout();
            this.pnlActionBar.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Designer fields, all assigned in InitializeComponent before the constructor subscribes
        /// to presenter events.
        /// </summary>
        private ToolTip toolTip1;
        private NonFlickeringTable tableLayoutPanel1;
        private NonFlickeringPanel pnl_SectionHeader;
        private Label lblTitle;
        private TreeView treeFolders;
        private NonFlickeringPanel pnlActionBar;
        private ProgressBar progressBar;
        private Button btnPrevious;
        private Button btnNext;
        private Button btnCancel;
    }
}
