/*
 * A thin view over SysSrcFileSelectionPresenter: each UI event forwards the relevant control state
 * to the presenter and logs any exception it throws. On Load it sets the texts from resources and
 * then asks the presenter for the source types. Whenever the presenter's OnDGVUpdation event
 * delivers a table, the handler binds it on the UI thread, selects the first row and fills the
 * description. After that, selection changes refresh the description, the radio buttons report
 * file or folder mode, and Browse writes the presenter's path into the text box. Next hands the
 * selected rows and the typed path to the presenter.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Logger;
using TORTEZA.MailConvertor.Common;
using TORTEZA.MailConvertor.Presenter;

namespace TORTEZA.MailConvertor.View
{
    /// <summary>
    /// First wizard step: the user picks a source type from Reader.xml, a file or a folder of that
    /// type, and goes on to the folder tree. The grid is bound through DataSource (not virtual
    /// mode), so the selected row's cells are the row the user sees.
    /// </summary>
    internal class SysSrcFileSelectionView : UserControl
    {
        #region Instance Members and Constructor

        private const string CLASS_NAME = "SysSrcFileSelectionView";

        /// <summary>
        /// Every handler here catches its own exceptions and logs them through this logger rather
        /// than rethrowing.
        /// </summary>
        private ExceptionLogger m_LogFileObj = new ExceptionLogger(CLASS_NAME);

        private Navigator m_Navigator = null;

        private ViewDTO m_ViewDto = null;

        /// <summary>
        /// Built in the constructor with the same Navigator and DTO. Every user action in this
        /// control goes through it.
        /// </summary>
        private SysSrcFileSelectionPresenter m_PresenterObj = null;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Has the same signature as PresenterObj_OnDGVUpdation, so Invoke can run that method
        /// again on the UI thread.
        /// </summary>
        internal delegate void BindDGV(DataTable p_DT);

        internal SysSrcFileSelectionView(Navigator p_Navigator, ViewDTO p_ViewDto)
        {
            InitializeComponent();

            m_Navigator = p_Navigator;
            m_ViewDto = p_ViewDto;
            m_PresenterObj = new SysSrcFileSelectionPresenter(p_Navigator, p_ViewDto);
            // Subscribed in the constructor, before Load requests the data, so the first table is
            // not missed.
            m_PresenterObj.OnDGVUpdation += new SysSrcFileSelectionPresenter.DGVUpdation(PresenterObj_OnDGVUpdation);
        }
        #endregion

        private void SysSrcFileSelectionView_Load(object sender, EventArgs e)
        {
            try
            {
                // loadResourceStrings logs its own errors, so a missing text does not stop the
                // grid from being filled.
                loadResourceStrings();
                m_PresenterObj.GetAvailSrcToDisplayInGrid();
            }
            catch (Exception ex)
            {
                m_LogFileObj.LogError(CLASS_NAME, "SysSrcFileSelectionView_Load", ex);
            }
        }

        /// <summary>
        /// Binds the reader table to the grid and selects its first row.
        /// </summary>
        private void PresenterObj_OnDGVUpdation(DataTable p_DT)
        {
            try
            {
                // When called from another thread, Invoke re-runs this method on the UI thread and
                // this call returns. The binding below therefore runs once, on the UI thread.
                if (this.InvokeRequired)
                {
                    this.Invoke(new BindDGV(PresenterObj_OnDGVUpdation), p_DT);
                    return;
                }
                // Keeps only the two designer columns, which bind by DataPropertyName. Without
                // this, every column of the table would be added to the grid.
                dgvSourceTypes.AutoGenerateColumns = false;
                dgvSourceTypes.DataSource = p_DT;
                // With an empty table nothing gets selected, getSelectedSourceName returns an
                // empty string and the description is cleared.
                if (dgvSourceTypes.Rows.Count > 0)
                {
                    dgvSourceTypes.CurrentCell = dgvSourceTypes.Rows[0].Cells[0];
                    dgvSourceTypes.Rows[0].Selected = true;
                }
                // Binding and the CurrentCell change can raise SelectionChanged on their own. This
                // explicit call makes the description match the final selection either way.
                updateDescription();
            }
            catch (Exception ex)
            {
                m_LogFileObj.LogError(CLASS_NAME, "PresenterObj_OnDGVUpdation", ex);
            }
        }

        /// <summary>
        /// The reader name of the selected row, or an empty string when nothing is selected.
        /// </summary>
        private string getSelectedSourceName()
        {
            if (dgvSourceTypes.SelectedRows.Count == 0)
                return string.Empty;
            // The cell is looked up by column Name, which the designer sets to
            // SourceTypeDetailsDT.Name. Its value comes from the table column "Name" that
            // colSrcTypeName binds to.
            object l_Value = dgvSourceTypes.SelectedRows[0].Cells[SourceTypeDetailsDT.Name].Value;
            // A DBNull cell also ends as an empty string, because DBNull.ToString returns one.
            return l_Value == null ? string.Empty : l_Value.ToString();
        }

        private void updateDescription()
        {
            string l_Name = getSelectedSourceName();
            // The presenter is asked for a description only when a name exists. Otherwise the
            // label is blanked.
            lblDescription.Text = l_Name.Length == 0 ? string.Empty : m_PresenterObj.GetDescriptionString(l_Name);
        }

        private void dgvSourceTypes_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                updateDescription();
            }
            catch (Exception ex)
            {
                m_LogFileObj.LogError(CLASS_NAME, "dgvSourceTypes_SelectionChanged", ex);
            }
        }

        /// <summary>
        /// Both radio buttons share this handler, so a single switch can call OptionChanged twice.
        /// It passes rbFile.Checked, not which button changed.
        /// </summary>
        private void rbOption_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                m_PresenterObj.OptionChanged(rbFile.Checked);
            }
            catch (Exception ex)
            {
                m_LogFileObj.LogError(CLASS_NAME, "rbOption_CheckedChanged", ex);
            }
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            try
            {
                // Whatever the presenter returns always replaces the contents of txtPath.
                txtPath.Text = m_PresenterObj.GetSelectedPath(txtPath.Text, getSelectedSourceName());
            }
            catch (Exception ex)
            {
                m_LogFileObj.LogError(CLASS_NAME, "btnBrowse_Click", ex);
            }
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            try
            {
                // The whole SelectedRows collection is passed. With MultiSelect off and
                // FullRowSelect on, it holds at most one row.
                m_PresenterObj.Next(dgvSourceTypes.SelectedRows, txtPath.Text);
            }
            catch (Exception ex)
            {
                m_LogFileObj.LogError(CLASS_NAME, "btnNext_Click", ex);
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

        private void btnBrowse_MouseHover(object sender, EventArgs e)
        {
            // The tooltip is shown again on each hover, pointing at the button itself.
            toolTip1.Show(MessageClass.BrowseToolTip, btnBrowse);
        }

        private void btnNext_MouseHover(object sender, EventArgs e)
        {
            toolTip1.Show(MessageClass.NextClickToolTip, btnNext);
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
                // If a lookup throws, the catch logs it and this text and every later one keep
                // their designer defaults.
                lblTitle.Text = m_PresenterObj.LoadStringsFromResources("SRCSELECTION_LBL_TITLE");
                lblPath.Text = m_PresenterObj.LoadStringsFromResources("SRCSELECTION_LBL_PATH");
                btnBrowse.Text = m_PresenterObj.LoadStringsFromResources("SRCSELECTION_BTN_BROWSE");
                btnNext.Text = m_PresenterObj.LoadStringsFromResources("SRCSELECTION_BTN_NEXT");
                btnCancel.Text = m_PresenterObj.LoadStringsFromResources("SRCSELECTION_BTN_CANCEL");
                colSrcTypeName.HeaderText = m_PresenterObj.LoadStringsFromResources("SRCSELECTION_DGV_COLNAME");
                colExtensions.HeaderText = m_PresenterObj.LoadStringsFromResources("SRCSELECTION_DGV_COLEXTENSIONS");
            }
            catch (Exception ex)
            {
                m_LogFileObj.LogError(CLASS_NAME, "loadResourceStrings", ex);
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
            this.dgvSourceTypes = new SysFramework.Tools.SysDataGridView.SysDataGridView();
            this.colSrcTypeName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colExtensions = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlOptions = new TORTEZA.MailConvertor.Common.NonFlickeringPanel();
            this.lblDescription = new System.Windows.Forms.Label();
            this.rbFile = new System.Windows.Forms.RadioButton();
            this.rbFolder = new System.Windows.Forms.RadioButton();
            this.lblPath = new System.Windows.Forms.Label();
            this.txtPath = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.pnlActionBar = new TORTEZA.MailConvertor.Common.NonFlickeringPanel();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tableLayoutPanel1.SuspendLayout();
            this.pnl_SectionHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSourceTypes)).BeginInit();
            this.pnlOptions.SuspendLayout();
            this.pnlActionBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.pnl_SectionHeader, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.dgvSourceTypes, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.pnlOptions, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.pnlActionBar, 0, 3);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 5.42F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 63.33F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 22.92F));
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
            this.lblTitle.Text = "Select Source Type";
            // 
            // dgvSourceTypes
            // 
            this.dgvSourceTypes.AutoGenerateColumns = false;
            this.dgvSourceTypes.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colSrcTypeName,
            this.colExtensions});
            this.dgvSourceTypes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvSourceTypes.Margin = new System.Windows.Forms.Padding(6, 4, 6, 4);
            this.dgvSourceTypes.MultiSelect = false;
            this.dgvSourceTypes.Name = "dgvSourceTypes";
            this.dgvSourceTypes.ReadOnly = true;
            this.dgvSourceTypes.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvSourceTypes.TabIndex = 1;
            this.dgvSourceTypes.SelectionChanged += new System.EventHandler(this.dgvSourceTypes_SelectionChanged);
            // 
            // colSrcTypeName
            // 
            this.colSrcTypeName.DataPropertyName = "Name";
            this.colSrcTypeName.HeaderText = "Source Type";
            this.colSrcTypeName.Name = SourceTypeDetailsDT.Name;
            this.colSrcTypeName.ReadOnly = true;
            // 
            // colExtensions
            // 
            this.colExtensions.DataPropertyName = SourceTypeDetailsDT.Extension;
            this.colExtensions.HeaderText = "Extensions";
            this.colExtensions.Name = SourceTypeDetailsDT.Extension;
            this.colExtensions.ReadOnly = true;
            // 
            // pnlOptions
            // 
            this.pnlOptions.Controls.Add(this.lblDescription);
            this.pnlOptions.Controls.Add(this.rbFile);
            this.pnlOptions.Controls.Add(this.rbFolder);
            this.pnlOptions.Controls.Add(this.lblPath);
            this.pnlOptions.Controls.Add(this.txtPath);
            this.pnlOptions.Controls.Add(this.btnBrowse);
            this.pnlOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlOptions.Margin = new System.Windows.Forms.Padding(0);
            this.pnlOptions.Name = "pnlOptions";
            this.pnlOptions.Size = new System.Drawing.Size(760, 110);
            this.pnlOptions.TabIndex = 2;
            // 
            // lblDescription
            // 
            this.lblDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDescription.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDescription.Location = new System.Drawing.Point(6, 4);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(748, 32);
            this.lblDescription.TabIndex = 0;
            // 
            // rbFile
            // 
            this.rbFile.AutoSize = true;
            this.rbFile.Checked = true;
            this.rbFile.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbFile.Location = new System.Drawing.Point(6, 42);
            this.rbFile.Name = "rbFile";
            this.rbFile.TabIndex = 1;
            this.rbFile.TabStop = true;
            this.rbFile.Text = MessageClass.SelectFile;
            this.rbFile.CheckedChanged += new System.EventHandler(this.rbOption_CheckedChanged);
            // 
            // rbFolder
            // 
            this.rbFolder.AutoSize = true;
            this.rbFolder.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbFolder.Location = new System.Drawing.Point(300, 42);
            this.rbFolder.Name = "rbFolder";
            this.rbFolder.TabIndex = 2;
            this.rbFolder.Text = MessageClass.SelectFolder;
            this.rbFolder.CheckedChanged += new System.EventHandler(this.rbOption_CheckedChanged);
            // 
            // lblPath
            // 
            this.lblPath.AutoSize = true;
            this.lblPath.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPath.Location = new System.Drawing.Point(6, 78);
            this.lblPath.Name = "lblPath";
            this.lblPath.TabIndex = 3;
            this.lblPath.Text = "Source path:";
            // 
            // txtPath
            // 
            this.txtPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPath.Location = new System.Drawing.Point(100, 75);
            this.txtPath.Name = "txtPath";
            this.txtPath.Size = new System.Drawing.Size(558, 20);
            this.txtPath.TabIndex = 4;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBrowse.BackColor = System.Drawing.Color.White;
            this.btnBrowse.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnBrowse.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBrowse.Location = new System.Drawing.Point(664, 73);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(90, 24);
            this.btnBrowse.TabIndex = 5;
            this.btnBrowse.Text = "Browse";
            this.btnBrowse.UseVisualStyleBackColor = false;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            this.btnBrowse.MouseHover += new System.EventHandler(this.btnBrowse_MouseHover);
            // 
            // pnlActionBar
            // 
            this.pnlActionBar.BackgroundImage = global::BeldeTor.Properties.Resources.NewBack_1;
            this.pnlActionBar.Controls.Add(this.btnNext);
            this.pnlActionBar.Controls.Add(this.btnCancel);
            this.pnlActionBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlActionBar.Margin = new System.Windows.Forms.Padding(0);
            this.pnlActionBar.Name = "pnlActionBar";
            this.pnlActionBar.Size = new System.Drawing.Size(760, 40);
            this.pnlActionBar.TabIndex = 3;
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
            this.btnNext.TabIndex = 0;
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
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.btnCancel.MouseHover += new System.EventHandler(this.btnCancel_MouseHover);
            // 
            // SysSrcFileSelectionView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::BeldeTor.Properties.Resources.back;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "SysSrcFileSelectionView";
            this.Size = new System.Drawing.Size(760, 480);
            this.Load += new System.EventHandler(this.SysSrcFileSelectionView_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.pnl_SectionHeader.ResumeLayout(false);
            this.pnl_SectionHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSourceTypes)).EndInit();
            this.pnlOptions.ResumeLayout(false);
            this.pnlOptions.PerformLayout();
            this.pnlActionBar.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private ToolTip toolTip1;
        private NonFlickeringTable tableLayoutPanel1;
        private NonFlickeringPanel pnl_SectionHeader;
        private Label lblTitle;
        private SysFramework.Tools.SysDataGridView.SysDataGridView dgvSourceTypes;
        private DataGridViewTextBoxColumn colSrcTypeName;
        private DataGridViewTextBoxColumn colExtensions;
        private NonFlickeringPanel pnlOptions;
        private Label lblDescription;
        /// <summary>
        /// rbFile starts checked in the designer, and OptionChanged is only called on a change.
        /// Until the user switches, the presenter keeps whatever mode it starts with.
        /// </summary>
        private RadioButton rbFile;
        private RadioButton rbFolder;
        private Label lblPath;
        /// <summary>
        /// The path box is editable, so Next can receive a typed path that Browse never produced.
        /// </summary>
        private TextBox txtPath;
        private Button btnBrowse;
        private NonFlickeringPanel pnlActionBar;
        private Button btnNext;
        private Button btnCancel;
    }
}
