/*
 * A user control for the output step of the wizard; it works through a SysFilterOptionPresenter
 * made in its constructor. On Load it asks the presenter for every writer, and the grid is filled
 * whenever the presenter raises OnDGVUpdation with a DataTable. Check boxes switch each pair of
 * date pickers on or off. A Convert click checks the destination, the chosen row and the date
 * ranges, then writes every choice into the shared ViewDTO's FilterOptionVDTOObj. Only after that
 * does it pass the selected row to the presenter. Previous and Cancel go straight to the
 * presenter, and each handler logs its own exceptions rather than rethrowing them.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Logger;
using PrinoVex.Gadgets;
using TORTEZA.MailConvertor.Common;
using TORTEZA.MailConvertor.Presenter;

namespace TORTEZA.MailConvertor.View
{
    /// <summary>
    /// Third wizard step: the output type from Writer.xml, the mail, task and calendar date
    /// filters, the file naming pattern and the destination folder; Convert checks them, fills
    /// FilterOptionVDTOObj and starts the conversion.
    /// </summary>
    internal class SysFilterOptionView : UserControl
    {
        #region Instance Members and Constructor

        private const string CLASS_NAME = "SysFilterOptionView";

        private ExceptionLogger m_LogFileObj = new ExceptionLogger(CLASS_NAME);

        private Navigator m_Navigator = null;

        private ViewDTO m_ViewDto = null;

        private SysFilterOptionPresenter m_PresenterObj = null;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Has the same signature as PresenterObj_OnDGVUpdation, so that handler can marshal itself
        /// onto the UI thread through Invoke.
        /// </summary>
        internal delegate void BindDGV(DataTable p_DT);

        internal SysFilterOptionView(Navigator p_Navigator, ViewDTO p_ViewDto)
        {
            InitializeComponent();

            m_Navigator = p_Navigator;
            m_ViewDto = p_ViewDto;
            // The presenter and its event subscription are set up here in the constructor, before
            // Load asks for the writers. That way the table the presenter sends back always has a
            // handler.
            m_PresenterObj = new SysFilterOptionPresenter(p_Navigator, p_ViewDto);
            m_PresenterObj.OnDGVUpdation += new SysFilterOptionPresenter.DGVUpdation(PresenterObj_OnDGVUpdation);

            // Index 0 is FilterCategory.ReceivedDate and index 1 FilterCategory.SentDate.
            cmbCategory.Items.AddRange(new object[] { MessageClass.CatagoryRecieved, MessageClass.CatagorySent });
            // The order of these two items matters: btnConvert_Click maps index 1 to SentDate and
            // every other index to ReceivedDate.
            cmbCategory.SelectedIndex = 0;
            // The items are the raw enum names, because btnConvert_Click parses cmbNaming.Text
            // back with Enum.Parse. A translated or renamed item would make that parse throw.
            cmbNaming.Items.AddRange(Enum.GetNames(typeof(ConventionType)));
            cmbNaming.SelectedIndex = 0;
            // All three check boxes start unchecked, so this call disables every category and date
            // picker until a filter is switched on.
            enableFilterControls();
        }
        #endregion

        private void SysFilterOptionView_Load(object sender, EventArgs e)
        {
            try
            {
                loadResourceStrings();
                // GetAllWriters feeds GetAvailDestToDisplayInGrid. The grid itself is filled only
                // through the OnDGVUpdation handler, not from a return value.
                m_PresenterObj.GetAvailDestToDisplayInGrid(m_PresenterObj.GetAllWriters());
            }
            catch (Exception ex)
            {
                m_LogFileObj.LogError(CLASS_NAME, "SysFilterOptionView_Load", ex);
            }
        }

        private void PresenterObj_OnDGVUpdation(DataTable p_DT)
        {
            try
            {
                // The event may be raised off the UI thread. In that case the same handler is
                // re-entered on the UI thread with the same table, and this call returns.
                if (this.InvokeRequired)
                {
                    this.Invoke(new BindDGV(PresenterObj_OnDGVUpdation), p_DT);
                    return;
                }
                // Turning off column generation keeps only the two designer columns, which bind
                // through their DataPropertyName values.
                dgvDestTypes.AutoGenerateColumns = false;
                dgvDestTypes.DataSource = p_DT;
                // Preselects the first writer so Convert works without a click. An empty table
                // leaves no row selected, and Convert then asks for an output type.
                if (dgvDestTypes.Rows.Count > 0)
                {
                    dgvDestTypes.CurrentCell = dgvDestTypes.Rows[0].Cells[0];
                    dgvDestTypes.Rows[0].Selected = true;
                }
            }
            catch (Exception ex)
            {
                m_LogFileObj.LogError(CLASS_NAME, "PresenterObj_OnDGVUpdation", ex);
            }
        }

        /// <summary>
        /// The controls of a filter are usable only while its check box is checked.
        /// </summary>
        private void enableFilterControls()
        {
            // Each line mirrors one check box, so calling this again after any change brings every
            // dependent control back into step.
            cmbCategory.Enabled = chkMail.Checked;
            dtpMailFrom.Enabled = chkMail.Checked;
            dtpMailTo.Enabled = chkMail.Checked;
            dtpTaskFrom.Enabled = chkTask.Checked;
            dtpTaskTo.Enabled = chkTask.Checked;
            dtpCalendarFrom.Enabled = chkCalendar.Checked;
            dtpCalendarTo.Enabled = chkCalendar.Checked;
        }

        /// <summary>
        /// One handler is shared by the Mail, Task and Calendar check boxes, so it refreshes all
        /// seven controls whichever box changed.
        /// </summary>
        private void chkFilter_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                enableFilterControls();
            }
            catch (Exception ex)
            {
                m_LogFileObj.LogError(CLASS_NAME, "chkFilter_CheckedChanged", ex);
            }
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            try
            {
                FolderBrowserDialogEx l_Dialog = new FolderBrowserDialogEx();
                l_Dialog.Description = "Select the destination folder:";
                l_Dialog.ShowNewFolderButton = true;
                // The text box changes only on OK; cancelling the dialog keeps whatever path was
                // already typed.
                if (l_Dialog.ShowDialog() == DialogResult.OK)
                    txtDestination.Text = l_Dialog.SelectedPath;
                l_Dialog.Dispose();
            }
            catch (Exception ex)
            {
                m_LogFileObj.LogError(CLASS_NAME, "btnBrowse_Click", ex);
            }
        }

        private void showAlert(string p_Message)
        {
            Util.ShowAlert("PrinoVex", MessageClass.ProductName + "-" + MessageClass.VersionNumber, p_Message, Choice.OK, IconType.ERROR);
        }

        private void btnConvert_Click(object sender, EventArgs e)
        {
            try
            {
                // Trimmed first, so a path of only spaces counts as empty and is rejected.
                string l_Destination = txtDestination.Text.Trim();
                if (l_Destination.Length == 0)
                {
                    showAlert("Please select the destination path.");
                    return;
                }
                // MultiSelect is off, so at most one row can be selected here, and zero means no
                // output type was chosen.
                if (dgvDestTypes.SelectedRows.Count == 0)
                {
                    showAlert("Please select the output type.");
                    return;
                }
                // Only the ranges whose filter is checked are set; the pairs for unchecked filters
                // keep the defaults of a new ValidDates.
                ValidDates l_Dates = new ValidDates();
                if (chkMail.Checked)
                {
                    // .Date drops the time of day, so picking the same day for From and To gives
                    // two equal values.
                    l_Dates.MailFrom = dtpMailFrom.Value.Date;
                    l_Dates.MailTo = dtpMailTo.Value.Date;
                }
                if (chkTask.Checked)
                {
                    l_Dates.TaskFrom = dtpTaskFrom.Value.Date;
                    l_Dates.TaskTo = dtpTaskTo.Value.Date;
                }
                if (chkCalendar.Checked)
                {
                    l_Dates.CalendarFrom = dtpCalendarFrom.Value.Date;
                    l_Dates.CalendarTo = dtpCalendarTo.Value.Date;
                }
                // When the check fails the method returns before writing anything to
                // FilterOptionVDTOObj, so the shared state keeps its earlier values.
                if (!m_PresenterObj.checkDate(l_Dates))
                {
                    showAlert("From date should not be greater than To date.");
                    return;
                }

                // This is the same object every step reads through m_ViewDto, so the assignments
                // below are seen outside this control.
                FilterOptionVDTO l_Filter = m_ViewDto.FilterOptionVDTOObj;
                l_Filter.IsMailFilter = chkMail.Checked;
                // An index of -1 (nothing selected) also falls through to ReceivedDate.
                l_Filter.Category = cmbCategory.SelectedIndex == 1 ? FilterCategory.SentDate : FilterCategory.ReceivedDate;
                // All six dates are copied whether or not their filter is checked. The Is…Filter
                // flags record which ranges actually apply.
                l_Filter.FromMailDate = dtpMailFrom.Value.Date;
                l_Filter.ToMailDate = dtpMailTo.Value.Date;
                l_Filter.IsTaskFilter = chkTask.Checked;
                l_Filter.FromTaskDate = dtpTaskFrom.Value.Date;
                l_Filter.ToTaskDate = dtpTaskTo.Value.Date;
                l_Filter.IsCalendarFilter = chkCalendar.Checked;
                l_Filter.FromCalendarDate = dtpCalendarFrom.Value.Date;
                l_Filter.ToCalendarDate = dtpCalendarTo.Value.Date;
                // For example, if the text is the name of the enum's first member, Enum.Parse
                // returns that member and the cast stores its underlying integer.
                l_Filter.ConventionType = (int)(ConventionType)Enum.Parse(typeof(ConventionType), cmbNaming.Text);
                // The shared path becomes whatever CreatingDestinationFolder returns, not the raw
                // text from the box.
                l_Filter.DestionationPath = m_PresenterObj.CreatingDestinationFolder(l_Destination);

                // This runs last so that, apart from the selected rows passed here, every choice
                // is already in FilterOptionVDTOObj when Convert starts.
                m_PresenterObj.Convert(dgvDestTypes.SelectedRows);
            }
            catch (Exception ex)
            {
                // Failures during validation or conversion start-up are only logged; the user sees
                // no alert for them.
                m_LogFileObj.LogError(CLASS_NAME, "btnConvert_Click", ex);
            }
        }

        private void btnPrevious_Click(object sender, EventArgs e)
        {
            try
            {
                m_PresenterObj.Prev();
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

        private void btnConvert_MouseHover(object sender, EventArgs e)
        {
            // Each hover handler shows a fixed tooltip from MessageClass on the hovered button.
            toolTip1.Show(MessageClass.ConvertClickToolTip, btnConvert);
        }

        private void btnPrevious_MouseHover(object sender, EventArgs e)
        {
            toolTip1.Show(MessageClass.PreviousClickToolTip, btnPrevious);
        }

        private void btnCancel_MouseHover(object sender, EventArgs e)
        {
            toolTip1.Show(MessageClass.CancelClickToolTip, btnCancel);
        }

        private void btnBrowse_MouseHover(object sender, EventArgs e)
        {
            toolTip1.Show(MessageClass.BrowseDestionationToolTip, btnBrowse);
        }

        /// <summary>
        /// Loads the culture sensitive texts from the resource file.
        /// </summary>
        private void loadResourceStrings()
        {
            // One lookup per caption, keyed by name. If one lookup throws, the captions after it
            // keep their designer text, and the error is logged.
            try
            {
                lblTitle.Text = m_PresenterObj.LoadStringsFromResources("FILTEROPTION_LBL_TITLE");
                colDestType.HeaderText = m_PresenterObj.LoadStringsFromResources("FILTEROPTION_DGV_COLDESTTYPE");
                colExtensions.HeaderText = m_PresenterObj.LoadStringsFromResources("FILTEROPTION_DGV_COLEXTENSIONS");
                lblFrom.Text = m_PresenterObj.LoadStringsFromResources("FILTEROPTION_LBL_FROM");
                lblTo.Text = m_PresenterObj.LoadStringsFromResources("FILTEROPTION_LBL_TO");
                chkMail.Text = m_PresenterObj.LoadStringsFromResources("FILTEROPTION_CHK_MAIL");
                chkTask.Text = m_PresenterObj.LoadStringsFromResources("FILTEROPTION_CHK_TASK");
                chkCalendar.Text = m_PresenterObj.LoadStringsFromResources("FILTEROPTION_CHK_CALENDAR");
                lblNaming.Text = m_PresenterObj.LoadStringsFromResources("FILTEROPTION_LBL_NAMING");
                lblDestination.Text = m_PresenterObj.LoadStringsFromResources("FILTEROPTION_LBL_DESTINATION");
                btnBrowse.Text = m_PresenterObj.LoadStringsFromResources("FILTEROPTION_BTN_BROWSE");
                btnPrevious.Text = m_PresenterObj.LoadStringsFromResources("FILTEROPTION_BTN_PREVIOUS");
                btnConvert.Text = m_PresenterObj.LoadStringsFromResources("FILTEROPTION_BTN_CONVERT");
                btnCancel.Text = m_PresenterObj.LoadStringsFromResources("FILTEROPTION_BTN_CANCEL");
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
            this.dgvDestTypes = new SysFramework.Tools.SysDataGridView.SysDataGridView();
            this.colDestType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colExtensions = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlOptions = new TORTEZA.MailConvertor.Common.NonFlickeringPanel();
            this.lblFrom = new System.Windows.Forms.Label();
            this.lblTo = new System.Windows.Forms.Label();
            this.chkMail = new System.Windows.Forms.CheckBox();
            this.cmbCategory = new System.Windows.Forms.ComboBox();
            this.dtpMailFrom = new System.Windows.Forms.DateTimePicker();
            this.dtpMailTo = new System.Windows.Forms.DateTimePicker();
            this.chkTask = new System.Windows.Forms.CheckBox();
            this.dtpTaskFrom = new System.Windows.Forms.DateTimePicker();
            this.dtpTaskTo = new System.Windows.Forms.DateTimePicker();
            this.chkCalendar = new System.Windows.Forms.CheckBox();
            this.dtpCalendarFrom = new System.Windows.Forms.DateTimePicker();
            this.dtpCalendarTo = new System.Windows.Forms.DateTimePicker();
            this.lblNaming = new System.Windows.Forms.Label();
            this.cmbNaming = new System.Windows.Forms.ComboBox();
            this.lblDestination = new System.Windows.Forms.Label();
            this.txtDestination = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.pnlActionBar = new TORTEZA.MailConvertor.Common.NonFlickeringPanel();
            this.btnPrevious = new System.Windows.Forms.Button();
            this.btnConvert = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tableLayoutPanel1.SuspendLayout();
            this.pnl_SectionHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDestTypes)).BeginInit();
            this.pnlOptions.SuspendLayout();
            this.pnlActionBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.pnl_SectionHeader, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.dgvDestTypes, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.pnlOptions, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.pnlActionBar, 0, 3);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 5.42F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 46.67F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 39.58F));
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
            this.lblTitle.Text = "Output Options";
            // 
            // dgvDestTypes
            // 
            this.dgvDestTypes.AutoGenerateColumns = false;
            this.dgvDestTypes.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colDestType,
            this.colExtensions});
            this.dgvDestTypes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvDestTypes.Margin = new System.Windows.Forms.Padding(6, 4, 6, 4);
            this.dgvDestTypes.MultiSelect = false;
            this.dgvDestTypes.Name = "dgvDestTypes";
            this.dgvDestTypes.ReadOnly = true;
            this.dgvDestTypes.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDestTypes.TabIndex = 1;
            // 
            // colDestType
            // 
            this.colDestType.DataPropertyName = "Name";
            this.colDestType.HeaderText = "Output Type";
            this.colDestType.Name = DestTypeDetailsDT.DestType;
            this.colDestType.ReadOnly = true;
            // 
            // colExtensions
            // 
            this.colExtensions.DataPropertyName = DestTypeDetailsDT.Extensions;
            this.colExtensions.HeaderText = "Extensions";
            this.colExtensions.Name = DestTypeDetailsDT.Extensions;
            this.colExtensions.ReadOnly = true;
            // 
            // pnlOptions
            // 
            this.pnlOptions.Controls.Add(this.lblFrom);
            this.pnlOptions.Controls.Add(this.lblTo);
            this.pnlOptions.Controls.Add(this.chkMail);
            this.pnlOptions.Controls.Add(this.cmbCategory);
            this.pnlOptions.Controls.Add(this.dtpMailFrom);
            this.pnlOptions.Controls.Add(this.dtpMailTo);
            this.pnlOptions.Controls.Add(this.chkTask);
            this.pnlOptions.Controls.Add(this.dtpTaskFrom);
            this.pnlOptions.Controls.Add(this.dtpTaskTo);
            this.pnlOptions.Controls.Add(this.chkCalendar);
            this.pnlOptions.Controls.Add(this.dtpCalendarFrom);
            this.pnlOptions.Controls.Add(this.dtpCalendarTo);
            this.pnlOptions.Controls.Add(this.lblNaming);
            this.pnlOptions.Controls.Add(this.cmbNaming);
            this.pnlOptions.Controls.Add(this.lblDestination);
            this.pnlOptions.Controls.Add(this.txtDestination);
            this.pnlOptions.Controls.Add(this.btnBrowse);
            this.pnlOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlOptions.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlOptions.Margin = new System.Windows.Forms.Padding(0);
            this.pnlOptions.Name = "pnlOptions";
            this.pnlOptions.Size = new System.Drawing.Size(760, 190);
            this.pnlOptions.TabIndex = 2;
            // 
            // lblFrom
            // 
            this.lblFrom.AutoSize = true;
            this.lblFrom.Location = new System.Drawing.Point(310, 6);
            this.lblFrom.Name = "lblFrom";
            this.lblFrom.TabIndex = 0;
            this.lblFrom.Text = "From";
            // 
            // lblTo
            // 
            this.lblTo.AutoSize = true;
            this.lblTo.Location = new System.Drawing.Point(450, 6);
            this.lblTo.Name = "lblTo";
            this.lblTo.TabIndex = 1;
            this.lblTo.Text = "To";
            // 
            // chkMail
            // 
            this.chkMail.AutoSize = true;
            this.chkMail.Location = new System.Drawing.Point(6, 28);
            this.chkMail.Name = "chkMail";
            this.chkMail.TabIndex = 2;
            this.chkMail.Text = "Mail filter";
            this.chkMail.CheckedChanged += new System.EventHandler(this.chkFilter_CheckedChanged);
            // 
            // cmbCategory
            // 
            this.cmbCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCategory.Location = new System.Drawing.Point(140, 25);
            this.cmbCategory.Name = "cmbCategory";
            this.cmbCategory.Size = new System.Drawing.Size(150, 21);
            this.cmbCategory.TabIndex = 3;
            // 
            // dtpMailFrom
            // 
            this.dtpMailFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpMailFrom.Location = new System.Drawing.Point(310, 25);
            this.dtpMailFrom.Name = "dtpMailFrom";
            this.dtpMailFrom.Size = new System.Drawing.Size(120, 20);
            this.dtpMailFrom.TabIndex = 4;
            // 
            // dtpMailTo
            // 
            this.dtpMailTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpMailTo.Location = new System.Drawing.Point(450, 25);
            this.dtpMailTo.Name = "dtpMailTo";
            this.dtpMailTo.Size = new System.Drawing.Size(120, 20);
            this.dtpMailTo.TabIndex = 5;
            // 
            // chkTask
            // 
            this.chkTask.AutoSize = true;
            this.chkTask.Location = new System.Drawing.Point(6, 58);
            this.chkTask.Name = "chkTask";
            this.chkTask.TabIndex = 6;
            this.chkTask.Text = "Task filter";
            this.chkTask.CheckedChanged += new System.EventHandler(this.chkFilter_CheckedChanged);
            // 
            // dtpTaskFrom
            // 
            this.dtpTaskFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpTaskFrom.Location = new System.Drawing.Point(310, 55);
            this.dtpTaskFrom.Name = "dtpTaskFrom";
            this.dtpTaskFrom.Size = new System.Drawing.Size(120, 20);
            this.dtpTaskFrom.TabIndex = 7;
            // 
            // dtpTaskTo
            // 
            this.dtpTaskTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpTaskTo.Location = new System.Drawing.Point(450, 55);
            this.dtpTaskTo.Name = "dtpTaskTo";
            this.dtpTaskTo.Size = new System.Drawing.Size(120, 20);
            this.dtpTaskTo.TabIndex = 8;
            // 
            // chkCalendar
            // 
            this.chkCalendar.AutoSize = true;
            this.chkCalendar.Location = new System.Drawing.Point(6, 88);
            this.chkCalendar.Name = "chkCalendar";
            this.chkCalendar.TabIndex = 9;
            this.chkCalendar.Text = "Calendar filter";
            this.chkCalendar.CheckedChanged += new System.EventHandler(this.chkFilter_CheckedChanged);
            // 
            // dtpCalendarFrom
            // 
            this.dtpCalendarFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpCalendarFrom.Location = new System.Drawing.Point(310, 85);
            this.dtpCalendarFrom.Name = "dtpCalendarFrom";
            this.dtpCalendarFrom.Size = new System.Drawing.Size(120, 20);
            this.dtpCalendarFrom.TabIndex = 10;
            // 
            // dtpCalendarTo
            // 
            this.dtpCalendarTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpCalendarTo.Location = new System.Drawing.Point(450, 85);
            this.dtpCalendarTo.Name = "dtpCalendarTo";
            this.dtpCalendarTo.Size = new System.Drawing.Size(120, 20);
            this.dtpCalendarTo.TabIndex = 11;
            // 
            // lblNaming
            // 
            this.lblNaming.AutoSize = true;
            this.lblNaming.Location = new System.Drawing.Point(6, 124);
            this.lblNaming.Name = "lblNaming";
            this.lblNaming.TabIndex = 12;
            this.lblNaming.Text = "File naming:";
            // 
            // cmbNaming
            // 
            this.cmbNaming.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbNaming.Location = new System.Drawing.Point(140, 121);
            this.cmbNaming.Name = "cmbNaming";
            this.cmbNaming.Size = new System.Drawing.Size(200, 21);
            this.cmbNaming.TabIndex = 13;
            // 
            // lblDestination
            // 
            this.lblDestination.AutoSize = true;
            this.lblDestination.Location = new System.Drawing.Point(6, 159);
            this.lblDestination.Name = "lblDestination";
            this.lblDestination.TabIndex = 14;
            this.lblDestination.Text = "Destination:";
            // 
            // txtDestination
            // 
            this.txtDestination.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDestination.Location = new System.Drawing.Point(140, 156);
            this.txtDestination.Name = "txtDestination";
            this.txtDestination.Size = new System.Drawing.Size(518, 20);
            this.txtDestination.TabIndex = 15;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBrowse.BackColor = System.Drawing.Color.White;
            this.btnBrowse.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnBrowse.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBrowse.Location = new System.Drawing.Point(664, 154);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(90, 24);
            this.btnBrowse.TabIndex = 16;
            this.btnBrowse.Text = "Browse";
            this.btnBrowse.UseVisualStyleBackColor = false;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            this.btnBrowse.MouseHover += new System.EventHandler(this.btnBrowse_MouseHover);
            // 
            // pnlActionBar
            // 
            this.pnlActionBar.BackgroundImage = global::BeldeTor.Properties.Resources.NewBack_1;
            this.pnlActionBar.Controls.Add(this.btnPrevious);
            this.pnlActionBar.Controls.Add(this.btnConvert);
            this.pnlActionBar.Controls.Add(this.btnCancel);
            this.pnlActionBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlActionBar.Margin = new System.Windows.Forms.Padding(0);
            this.pnlActionBar.Name = "pnlActionBar";
            this.pnlActionBar.Size = new System.Drawing.Size(760, 40);
            this.pnlActionBar.TabIndex = 3;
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
            // btnConvert
            // 
            this.btnConvert.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnConvert.BackColor = System.Drawing.Color.White;
            this.btnConvert.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnConvert.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnConvert.Location = new System.Drawing.Point(568, 8);
            this.btnConvert.Name = "btnConvert";
            this.btnConvert.Size = new System.Drawing.Size(90, 24);
            this.btnConvert.TabIndex = 1;
            this.btnConvert.Text = "Convert";
            this.btnConvert.UseVisualStyleBackColor = false;
            this.btnConvert.Click += new System.EventHandler(this.btnConvert_Click);
            this.btnConvert.MouseHover += new System.EventHandler(this.btnConvert_MouseHover);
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
            // SysFilterOptionView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::BeldeTor.Properties.Resources.back;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "SysFilterOptionView";
            this.Size = new System.Drawing.Size(760, 480);
            this.Load += new System.EventHandler(this.SysFilterOptionView_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.pnl_SectionHeader.ResumeLayout(false);
            this.pnl_SectionHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDestTypes)).EndInit();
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
        /// <summary>
        /// Bound to the presenter's DataTable. colDestType reads its "Name" column, and
        /// colExtensions reads the column named by DestTypeDetailsDT.Extensions.
        /// </summary>
        private SysFramework.Tools.SysDataGridView.SysDataGridView dgvDestTypes;
        private DataGridViewTextBoxColumn colDestType;
        private DataGridViewTextBoxColumn colExtensions;
        private NonFlickeringPanel pnlOptions;
        private Label lblFrom;
        private Label lblTo;
        private CheckBox chkMail;
        /// <summary>
        /// Enabled only while chkMail is checked; its selected index picks the FilterCategory.
        /// </summary>
        private ComboBox cmbCategory;
        private DateTimePicker dtpMailFrom;
        private DateTimePicker dtpMailTo;
        private CheckBox chkTask;
        private DateTimePicker dtpTaskFrom;
        private DateTimePicker dtpTaskTo;
        private CheckBox chkCalendar;
        private DateTimePicker dtpCalendarFrom;
        private DateTimePicker dtpCalendarTo;
        private Label lblNaming;
        /// <summary>
        /// Holds the ConventionType names in enum order, and index 0 is selected by the
        /// constructor.
        /// </summary>
        private ComboBox cmbNaming;
        private Label lblDestination;
        /// <summary>
        /// btnBrowse writes here. The text can also be typed in and is only trimmed before it is
        /// passed to CreatingDestinationFolder.
        /// </summary>
        private TextBox txtDestination;
        private Button btnBrowse;
        private NonFlickeringPanel pnlActionBar;
        private Button btnPrevious;
        private Button btnConvert;
        private Button btnCancel;
    }
}
