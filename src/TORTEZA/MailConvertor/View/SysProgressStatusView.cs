/*
 * Tracks a mailbox conversion in a grid with one row per selected source file, and writes CSV
 * reports into a folder under the destination path. The constructor creates a presenter and
 * subscribes to its events. Each handler moves its work onto the UI thread with Control.Invoke
 * when the target control reports InvokeRequired. Load fills the rows with zeroed counters and the
 * status "Pending"; every later update finds its row by comparing the hidden column 10 (full
 * source path) with the file named in the event. Item events raise counters, file-completion
 * events move the progress bar and rebuild ConversionReport.csv, error events append to
 * ErrorReport.csv and raise the error count, and the final completion event relabels rows that
 * were never touched and disables Cancel.
 */
using System;
using TORTEZA.MailConvertor.Common;
using System.Windows.Forms;
using System.IO;
using TORTEZA.MailConvertor.Presenter;
using Logger;
using TORTEZA.MailConvertor.View;
using System.Diagnostics;

namespace TORTEZA.MailConvertor.View
{
    internal class SysProgressStatusView : UserControl
    {
        #region Instance Members and Constructor

        /// <summary>
        /// Passed to every LogError call together with the name of the failing method.
        /// </summary>
        private const string CLASS_NAME = "SysProgressStatusView";

        /// <summary>
        /// Most handlers catch every exception, log it here and return. A failed update leaves the
        /// grid as it was, and the exception does not reach the presenter that raised the event.
        /// </summary>
        private ExceptionLogger m_LogFileObj = new ExceptionLogger(CLASS_NAME);

        /// <summary>
        /// initialized Manager object.
        /// </summary>
        private Manager m_Manager = null;

        /// <summary>
        /// initialized Applicatino Navigator object.
        /// </summary>
        private Navigator m_Navigator = null;

        /// <summary>
        /// initialized view data transfer object.
        /// </summary>
        private ViewDTO m_ViewDto = null;

        /// <summary>
        /// initialized Progress Bar status Presenter object.
        /// </summary>
        private SysProgressStatusPresenter m_PresenterObj = null;

        /// <summary>
        /// Holds designer components such as toolTip1, so Dispose can release them together.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// These delegate types wrap the private update methods so they can be passed to
        /// Control.Invoke, which runs them on the thread that owns the controls. Each signature
        /// matches the method it wraps, and the arguments given to Invoke must match it in count
        /// and order.
        /// </summary>
        internal delegate void InitailizeDGV();

        internal delegate void UpdateDGV(ExportedItem p_obj);

        internal delegate void UpdateDGVErrorCnt(string p_FilePath);

        internal delegate void UpdateFileStatus(string p_FileStatus);

        internal delegate void UpdateStatus(string p_File, string p_Status);

        internal delegate void ProgressUpdation(int p_Percentage, string p_FileName, string p_Status);       

        internal delegate void UpdateOnCompletion();

        /// <summary>
        /// Wraps enabledisableUI; only a false argument has any effect there.
        /// </summary>
        internal delegate void EnableDisable(bool p_IsEnable);

        internal delegate void NotMigratedFiles();

        internal delegate void DisableProgress(bool p_IsDisable);

        /// <summary>
        /// Type of the OnEnableDisableHelpMenu event that is declared at the end of the class.
        /// </summary>
        internal delegate void EnableDisableHelpMenu(bool p_IsEnable);

        /// <summary>
        /// Constructor of ProgressStatusView class.
        /// </summary>
        internal SysProgressStatusView(Navigator p_Navigator, ViewDTO p_ViewDto)
        {
            // Must run before anything else, because it creates DGVProgress, the buttons and the
            // progress bars that every later handler touches.
            InitializeComponent();

            // The presenter receives the same navigator and DTO that the view keeps. The view
            // reads the destination path and the source file list from the DTO.
            m_PresenterObj = new SysProgressStatusPresenter(p_Navigator, p_ViewDto);
            m_Navigator = p_Navigator;
            m_ViewDto = p_ViewDto;

            // Handlers are attached before Load has added any rows. A row event that arrives
            // before then matches no row and changes nothing in the grid.
            registerPresenterEvents();
        }
        #endregion

        /// <summary>
        /// Loads all the resource strings.
        /// This function is to be called when the UserControl is loaded.
        /// This is required because the MainForm Manager class loads this UserControl in the beginning itself such that 
        /// the UserControl is not visible at all when application starts.
        /// return type void
        /// </summary>
        /// <param name="sender">Object.</param>
        /// <param name="e">EventArgs.</param>
        /// <returns>VOID.</returns>
        private void SysProgressStatusView_Load(object sender, EventArgs e)
        {
            try
            {
                // Replaces the designer's default texts with resource strings obtained through the
                // presenter.
                loadResourceStrings(); 

                // Load normally runs on the UI thread, so addRows usually runs directly. The
                // Invoke branch covers a call made from another thread.
                if (DGVProgress.InvokeRequired)
                {
                    DGVProgress.Invoke(new InitailizeDGV(addRows));
                }
                else
                {
                    addRows();
                }
            }
            catch (Exception ex)
            {
                m_LogFileObj.LogError(CLASS_NAME, "SysProgressStatusView_Load", ex);
            }
        }

        /// <summary>
        /// Raised once per converted item. updateStatus, run on the UI thread, marks the row "In
        /// Progress" and adds one to its counters.
        /// </summary>
        private void PresenterObj_OnExportProgress(ExportedItem p_obj)
        {
            try
            {
                if (DGVProgress.InvokeRequired)
                {
                    DGVProgress.Invoke(new UpdateDGV(updateStatus), p_obj);
                }
                else
                {
                    updateStatus(p_obj);
                }
            }
            catch (Exception ex)
            {
                m_LogFileObj.LogError(CLASS_NAME, "m_PresenterObj_OnExportProgress", ex);
            }
        }

        private void PresenterObj_OnFileExportComplete(int p_FilesCompleted, int p_TotalFiles, string p_FileName, string p_Status)
        {
            try
            {
                // Fraction of files finished. For example, 3 of 8 files gives 0.375.
                float l_Percentage = (float)p_FilesCompleted / p_TotalFiles;

                // Truncates to a whole percent: 0.375 × 100 = 37.5 becomes 37. The value stays
                // within the bar's default 0–100 range as long as p_FilesCompleted does not exceed
                // p_TotalFiles.
                int l_intPercentage = (int)(l_Percentage * 100);

                // Sets the bar value and the row status text on the UI thread. The conversion
                // report is then rebuilt from the grid after each completed file.
                if (progressBar_Conversion.InvokeRequired)
                {
                    progressBar_Conversion.Invoke(new ProgressUpdation(updateProgress), l_intPercentage, p_FileName, p_Status);
                }
                else
                {
                    updateProgress(l_intPercentage, p_FileName, p_Status);
                }

                // Createing the ReportFile.
                createReport();
            }
            catch (Exception ex)
            {
                m_LogFileObj.LogError(CLASS_NAME, "m_PresenterObj_OnFileExportComplete", ex);
            }
        }

        /// <summary>
        /// This event gets called by the Presenter if there are any errors.
        /// </summary>
        /// <param name="p_obj"></param>
        private void PresenterObj_OnErrorExport(ExportedItem p_obj)
        {
            try
            {
                // Reports go into a ReportFolder subfolder of the destination, which is created on
                // first use. For example, a destination of C:\Out gives
                // C:\Out\ReportFolder\ErrorReport.csv.
                string filePath = m_ViewDto.FilterOptionVDTOObj.DestionationPath;

                filePath = filePath + Path.DirectorySeparatorChar + "ReportFolder";

                if (!Directory.Exists(filePath))
                {

                    Directory.CreateDirectory(filePath);
                }

                filePath = filePath + Path.DirectorySeparatorChar + "ErrorReport.csv";

                string l_Subject = p_obj.Subject;
                string l_File = p_obj.File;
                string l_ErrorMsg = p_obj.ErrorMsg;
                // All four values are read before the file is touched. A null Subject, File,
                // ErrorMsg or FolderPath raises an exception here or in the Replace calls below;
                // it is logged, and the grid's error count is not raised.
                string l_FolderName = p_obj.FolderPath.ToString();

                // The header is written only when the file does not exist yet. Errors from an
                // earlier run to the same destination therefore stay in the file, and new lines
                // follow them.
                if (!File.Exists(filePath))
                {
                    StreamWriter l_Sw = new StreamWriter(filePath, true);
                    l_Sw.WriteLine("MailBoxPath,Folder Path,Subject,Error Message");
                    l_Sw.Flush();
                    l_Sw.Close();
                }

                // Opened in append mode for each error and closed straight after writing, so the
                // next error event can open the file again.
                StreamWriter l_Sw1 = new StreamWriter(filePath, true);
                // Commas are replaced with underscores so each error line stays exactly four CSV
                // fields. Example: "a,b" is written as "a_b". The grid row is found by the path
                // as it is, in p_obj.File.
                l_File = l_File.Replace(",", "_");
                l_FolderName = l_FolderName.Replace(",", "_");
                l_Subject = l_Subject.Replace(",", "_");
                l_ErrorMsg = l_ErrorMsg.Replace(",", "_");
                l_Sw1.WriteLine(l_File + "," + l_FolderName + "," + l_Subject + "," + l_ErrorMsg);
                l_Sw1.Flush();
                l_Sw1.Close();

                if (DGVProgress.InvokeRequired)
                {
                    // The source path is compared with column 10 to find the row whose error
                    // count goes up.
                    DGVProgress.Invoke(new UpdateDGVErrorCnt(updateErrorStatus), p_obj.File);
                }
                else
                {
                    updateErrorStatus(p_obj.File);
                }
            }
            catch (Exception ex)
            {
                m_LogFileObj.LogError(CLASS_NAME, "m_PresenterObj_OnErrorExport", ex);
            }
        }

        /// <summary>
        /// Button view report click event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnViewReport_Click(object sender, EventArgs e)
        {
            try
            {
                // Builds the same folder path that createReport and the error handler write into.
                // Process.Start with a directory path opens that folder through the shell.
                string reportPath = m_ViewDto.FilterOptionVDTOObj.DestionationPath + Path.DirectorySeparatorChar + "ReportFolder";

                Process.Start(reportPath);
            } 
            catch (Exception ex)
            {
                m_LogFileObj.LogError(CLASS_NAME, "btnViewReport_Click", ex);
            }
        }

        /// <summary>
        /// Rewrites ConversionReport.csv from scratch on each call, so it always mirrors the grid's
        /// current counters. It reads columns 0–7 with ToString, which relies on addRows having
        /// filled each of those cells. The header row is still written when the grid has no rows.
        /// </summary>
        private void createReport()
        {
            string fPath = m_ViewDto.FilterOptionVDTOObj.DestionationPath;

            fPath = fPath + Path.DirectorySeparatorChar + "ReportFolder";

            if (!Directory.Exists(fPath))
            {

                Directory.CreateDirectory(fPath);
            }

            fPath = fPath + Path.DirectorySeparatorChar + "ConversionReport.csv";

            // false means overwrite rather than append, unlike the error report.
            StreamWriter l_Sw = new StreamWriter(fPath, false);
            l_Sw.WriteLine("MailBoxPath,Notes Count,Journal Count,Task Count,Mail Count,Contacts Count,Calendar Count,Total Item Count");
            for (int i = 0; i < DGVProgress.Rows.Count; i++)
            {
                // The CSV column order differs from the grid column order. Grid indices
                // 0,1,3,4,5,6,7 come first, then 2 (the total), matching the header line above.
                // Commas in the mailbox name become underscores, as in the error report.
                l_Sw.WriteLine(DGVProgress[0, i].Value.ToString().Replace(",", "_") + "," + DGVProgress[1, i].Value.ToString() + "," + DGVProgress[3, i].Value.ToString() + "," + DGVProgress[4, i].Value.ToString() + "," + DGVProgress[5, i].Value.ToString() + "," + DGVProgress[6, i].Value.ToString() + "," + DGVProgress[7, i].Value.ToString() + "," + DGVProgress[2, i].Value.ToString());
            }
            l_Sw.Flush();
            l_Sw.Close();
        }

        private void ErrorReport_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
            }
            catch (Exception)
            {
            }
        }

        private void DGVProgress_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Final presenter event. true means the run is over; false switches the bar to marquee
        /// style through DisableProgressBar(false).
        /// </summary>
        private void PresenterObj_OnExportComplete(bool p_ISCompletd)
        {
            try
            {
                if (p_ISCompletd)
                {
                    // Rows that no event ever reached still read "Pending" and are relabelled
                    // before the bar is filled.
                    DGVProgress.Invoke(new NotMigratedFiles(NotMigrated));

                    if (progressBar_Conversion.InvokeRequired)
                    {
                        progressBar_Conversion.Invoke(new DisableProgress(DisableProgressBar), p_ISCompletd);
                    }
                    else
                    {
                        DisableProgressBar(p_ISCompletd);
                    }
                    // Cancel is disabled, and the completion alert shown, on the UI thread.
                    if (btnCancel.InvokeRequired)
                        btnCancel.Invoke(new EnableDisable(enabledisableUI), false);
                    else
                        enabledisableUI(false);

                    // The null check skips the call when nothing outside the control has
                    // subscribed. Subscribers receive true once the run has finished.
                    if (OnEnableDisableHelpMenu != null)
                    {
                        OnEnableDisableHelpMenu(true);
                    }

                }
                else
                {
                    if (progressBar_Conversion.InvokeRequired)
                    {
                        progressBar_Conversion.Invoke(new DisableProgress(DisableProgressBar), p_ISCompletd);
                    }
                    else
                    {
                        DisableProgressBar(p_ISCompletd);
                    }
                }
            }
            catch (Exception ex)
            {
                m_LogFileObj.LogError(CLASS_NAME, "m_PresenterObj_OnExportComplete", ex);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Only forwards the request to the presenter; this handler changes no controls itself.
            m_PresenterObj.Cancel();
        }

        /// <summary>
        /// Relabels every row whose status is still "Pending" as "Not Migrated".
        /// </summary>
        private void NotMigrated()
        {
            // An exact text match, so a row whose status updateFileStatus has already set to some
            // other value keeps that value.
            if (DGVProgress.Rows.Count > 0)
            {
                for (int i = 0; i < DGVProgress.Rows.Count; i++)
                {
                    if (DGVProgress[9, i].Value.ToString() == "Pending")
                    {
                        DGVProgress[9, i].Value = "Not Migrated";
                    }
                }
            }
        }

        /// <summary>
        /// Disables the progress bar, called when the Export is complete.
        /// </summary>
        /// <param name="p_Disable">isCompleted boolean flag.</param>
        private void DisableProgressBar(bool p_Disable)
        {
            try
            {
                // true fills the bar to 100, greys it out and enables View Report, which the
                // designer starts disabled. false enables the bar in marquee style, and
                // updateProgress later switches it back to blocks.
                if (p_Disable)
                {
                    progressBar_Conversion.Value = 100;
                    progressBar_Conversion.Enabled = false;
                    this.btnViewReport.Enabled = true;
                }
                else
                {
                    progressBar_Conversion.Enabled = true;
                    progressBar_Conversion.Style = ProgressBarStyle.Marquee;
                    progressBar_Conversion.Show();
                }
            }
            catch (Exception ex)
            {
                m_LogFileObj.LogError(CLASS_NAME, "DisableProgressBar", ex);
            }
        }

        /// <summary>
        /// Register's the Presenter's event.
        /// Return type is VOID.
        /// </summary>
        private void registerPresenterEvents()
        {
            try
            {
                // Five presenter events are wired here. Their handlers run on whichever thread the
                // presenter raises them on, which is why each one checks InvokeRequired or calls
                // Invoke.
                m_PresenterObj.OnExportProgress += new SysProgressStatusPresenter.ExportProgress(PresenterObj_OnExportProgress);
                m_PresenterObj.OnExportComplete += new SysProgressStatusPresenter.ExportComplete(PresenterObj_OnExportComplete);
                m_PresenterObj.OnErrorExport += new SysProgressStatusPresenter.ErrorExport(PresenterObj_OnErrorExport);
                m_PresenterObj.OnFileExportComplete += new SysProgressStatusPresenter.FileExportComplete(PresenterObj_OnFileExportComplete);
                m_PresenterObj.OnUpdateFileStatus += new SysProgressStatusPresenter.UpdateFileStatus(PresenterObj_OnUpdateFileStatus);
            }
            catch (Exception ex)
            {
                m_LogFileObj.LogError(CLASS_NAME, "registerPresenterEvents", ex);
            }
        }

        private void PresenterObj_OnUpdateFileStatus(string p_File, string p_Status)
        {
            // Runs updateFileStatus on the UI thread to set the status text of every row whose
            // path matches p_File.
            DGVProgress.Invoke(new UpdateStatus(updateFileStatus), p_File, p_Status);
        }

        private void updateProgress(int p_Percentage, string p_FileName, string p_Status)
        {
            try
            {
                // Switches back from Marquee, which DisableProgressBar(false) may have set,
                // because a marquee bar does not show a numeric value.
                progressBar_Conversion.Style = ProgressBarStyle.Blocks;
                progressBar_Conversion.Value = p_Percentage;

                updateFileStatus(p_FileName, p_Status);
            }
            catch (Exception ex)
            {
                m_LogFileObj.LogError(CLASS_NAME, "updateProgress", ex);
            }
        }

        private void enableUI()
        {
            try
            {
                btnViewReport.Enabled = true;
                progressBar_Conversion.Enabled = false;
            }
            catch (Exception ex)
            {
                m_LogFileObj.LogError(CLASS_NAME, "enableUI", ex);
            }
        }

        /// <summary>
        /// Stops at the first row whose path matches and adds one item, passed as the string "1",
        /// to that row's counters.
        /// </summary>
        private void updateStatus(ExportedItem p_obj)
        {
            try
            {
                if (DGVProgress.Rows.Count > 0)
                {
                    for (int i = 0; i < DGVProgress.Rows.Count; i++)
                    {
                        // Cells hold strings, so this is an exact, case-sensitive comparison of
                        // the full source path stored by addRows.
                        if (DGVProgress[10, i].Value.ToString() == p_obj.File)
                        {
                            DGVProgress[9, i].Value = "In Progress";
                            updateCounters(i, p_obj.Type, "1");
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                m_LogFileObj.LogError(CLASS_NAME, "updateStatus", ex);
            }
        }

        /// <summary>
        /// Unlike updateStatus, this has no break, so every row with the same path gets the new
        /// status.
        /// </summary>
        private void updateFileStatus(string FileName, string Status)
        {

            try
            {
                if (DGVProgress.Rows.Count != 0)
                {
                    for (int i = 0; i < DGVProgress.Rows.Count; i++)
                    {
                        if (DGVProgress[10, i].Value.ToString() == FileName)
                        {
                            DGVProgress[9, i].Value = Status;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                m_LogFileObj.LogError(CLASS_NAME, "updateFileStatus", ex);
            }
        }

        /// <summary>
        /// Counters are stored as strings: each update parses the cell, adds p_ItemCount and writes
        /// the sum back as text. Column 2, the total, always increases, and then at most one type
        /// column does. Example: a CONTACT on a row showing total "4" and contacts "2" leaves "5"
        /// and "3".
        /// </summary>
        private void updateCounters(int p_RowIndex, ItemType p_itemType, string p_ItemCount)
        {

            try
            {
                // The total is raised even for ItemType.OTHERS, which adds to no type column.
                DGVProgress[2, p_RowIndex].Value = (Convert.ToInt32(DGVProgress[2, p_RowIndex].Value) + Convert.ToInt32(p_ItemCount)).ToString();

                switch (p_itemType)
                {
                    case ItemType.APPOINTMENT:
                        DGVProgress[7, p_RowIndex].Value = (Convert.ToInt32(DGVProgress[7, p_RowIndex].Value) + Convert.ToInt32(p_ItemCount)).ToString();
                        break;

                    case ItemType.CONTACT:
                        DGVProgress[6, p_RowIndex].Value = (Convert.ToInt32(DGVProgress[6, p_RowIndex].Value) + Convert.ToInt32(p_ItemCount)).ToString();
                        break;

                    // Distribution lists are counted in column 6, the same column as contacts.
                    case ItemType.DISTRIBUTIONLIST:
                        DGVProgress[6, p_RowIndex].Value = (Convert.ToInt32(DGVProgress[6, p_RowIndex].Value) + Convert.ToInt32(p_ItemCount)).ToString();
                        break;

                    case ItemType.JOURNAL:
                        DGVProgress[3, p_RowIndex].Value = (Convert.ToInt32(DGVProgress[3, p_RowIndex].Value) + Convert.ToInt32(p_ItemCount)).ToString();
                        break;

                    case ItemType.NOTE:
                        DGVProgress[5, p_RowIndex].Value = (Convert.ToInt32(DGVProgress[5, p_RowIndex].Value) + Convert.ToInt32(p_ItemCount)).ToString();
                        break;

                    case ItemType.OTHERS:
                        break;

                    case ItemType.STICKYNOTE:
                        DGVProgress[1, p_RowIndex].Value = (Convert.ToInt32(DGVProgress[1, p_RowIndex].Value) + Convert.ToInt32(p_ItemCount)).ToString();
                        break;

                    case ItemType.TASK:
                        DGVProgress[4, p_RowIndex].Value = (Convert.ToInt32(DGVProgress[4, p_RowIndex].Value) + Convert.ToInt32(p_ItemCount)).ToString();
                        break;
                }

                // Lets the grid repaint during a long run. It also processes any other pending
                // messages, such as button clicks, before this method returns.
                Application.DoEvents();
            }
            catch (Exception ex)
            {
                m_LogFileObj.LogError(CLASS_NAME, "updateCounters", ex);
            }
        }

        /// <summary>
        /// Adds one row per entry in the source file list. Column 0 shows the file name without its
        /// extension, and column 10 keeps the full path that every lookup matches on. If the same
        /// path is listed twice, updateStatus changes only the first of its rows, while the status
        /// and error updates change both.
        /// </summary>
        private void addRows()
        {
            try
            {
                for (int l_Count = 0; l_Count < m_ViewDto.SrcFileSelectionVDTOObj.FileList.Count; l_Count++)
                {
                    int l_Index = DGVProgress.Rows.Add();
                    // Every numeric cell starts at "0". This gives the counter arithmetic a number
                    // to parse and gives createReport a non-null value to print.
                    DGVProgress[7, l_Index].Value = "0";
                    DGVProgress[6, l_Index].Value = "0";
                    DGVProgress[3, l_Index].Value = "0";
                    DGVProgress[5, l_Index].Value = "0";
                    DGVProgress[1, l_Index].Value = "0";
                    DGVProgress[4, l_Index].Value = "0";
                    DGVProgress[0, l_Index].Value = Path.GetFileNameWithoutExtension(m_ViewDto.SrcFileSelectionVDTOObj.FileList[l_Count].ToString());
                    DGVProgress[2, l_Index].Value = "0";
                    DGVProgress[8, l_Index].Value = "0";
                    // The status text "Pending" is what NotMigrated looks for when the run ends.
                    DGVProgress[9, l_Index].Value = "Pending";
                    DGVProgress[10, l_Index].Value = m_ViewDto.SrcFileSelectionVDTOObj.FileList[l_Count].ToString();
                }
            }
            catch (Exception ex)
            {
                m_LogFileObj.LogError(CLASS_NAME, "addRows", ex);
            }
        }

        /// <summary>
        /// Only a false argument does anything: it disables Cancel and then shows a modal
        /// completion alert, which blocks this call until the user closes it.
        /// </summary>
        private void enabledisableUI(bool p_isEnable)
        {
            try
            {
                if (!p_isEnable)
                {
                    btnCancel.Enabled = false;
                    if (PrinoVex.Gadgets.Util.ShowAlert("PrinoVex", "PrinoVex Mail Converter-v1.0",
                                                            "Conversion process completed successfully.", PrinoVex.Gadgets.Choice.OK,
                                                            PrinoVex.Gadgets.IconType.INFORMATION) == DialogResult.OK)
                    {

                    }
                }
            }
            catch (Exception ex)
            {
                m_LogFileObj.LogError(CLASS_NAME, "enabledisableUI", ex);
            }
        }

        /// <summary>
        /// Loads all strings from resource file to the application for
        /// culture sensitive string values.
        /// </summary>
        /// <returns>VOID</returns>
        private void loadResourceStrings()
        {
            try
            {
                lblStatusReport.Text = m_PresenterObj.LoadStringsFromResources("PROGRESSSTATUS_LBL_STATUSREPORT");
                btnViewReport.Text = m_PresenterObj.LoadStringsFromResources("PROGRESSSTATUS_BTN_VIEWREPORT");
                btnCancel.Text = m_PresenterObj.LoadStringsFromResources("PROGRESSSTATUS_BTN_CANCEL");

                // Only columns 0, 2, 8 and 9 receive resource headers. They are the columns the
                // designer leaves visible; the hidden ones keep their designer text.
                DGVProgress.Columns[0].HeaderText = m_PresenterObj.LoadStringsFromResources("PROGRESSSTATUS_DGV_COLMAILBOXNAME");
                DGVProgress.Columns[2].HeaderText = m_PresenterObj.LoadStringsFromResources("PROGRESSSTATUS_DGV_COLITEMCOUNT");
                DGVProgress.Columns[8].HeaderText = m_PresenterObj.LoadStringsFromResources("PROGRESSSTATUS_DGV_COLERROR");
                DGVProgress.Columns[9].HeaderText = m_PresenterObj.LoadStringsFromResources("PROGRESSSTATUS_DGV_COLPROGRESSPERC");
            }
            catch (Exception ex)
            {
                m_LogFileObj.LogError(CLASS_NAME, "loadResourceStrings", ex);
            }
        }

        /// <summary>
        /// Adds one to the error column of each row whose path matches and sets that row's status
        /// to "In Progress".
        /// </summary>
        private void updateErrorStatus(string p_FilePath)
        {
            try
            {
                if (DGVProgress.Rows.Count > 0)
                {
                    for (int i = 0; i < DGVProgress.Rows.Count; i++)
                    {
                        if (DGVProgress[10, i].Value.ToString() == p_FilePath)
                        {
                            // Error counts, like item counters, are stored as text and parsed each
                            // time; "0" from addRows becomes "1" on the first error.
                            DGVProgress[8, i].Value = (Convert.ToInt32(DGVProgress[8, i].Value) + 1).ToString();
                            DGVProgress[9, i].Value = "In Progress";
                            Application.DoEvents();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                m_LogFileObj.LogError(CLASS_NAME, "updateErrorStatus", ex);
            }
        }

        private void btnViewReport_MouseHover(object sender, EventArgs e)
        {
            // Shows the tooltip each time the pointer rests over the button.
            toolTip1.Show("Browse to report folder path.", btnViewReport);
        }

        private void btnCancel_MouseHover(object sender, EventArgs e)
        {
            toolTip1.Show("Click to cancel the application.", btnCancel);
        }

        /// <summary>
        /// Releases the designer components before the base control is disposed.
        /// </summary>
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tableLayoutPanel1 = new TORTEZA.MailConvertor.Common.NonFlickeringTable();
            this.pnl_SectionHeader = new TORTEZA.MailConvertor.Common.NonFlickeringPanel();
            this.lblStatusReport = new System.Windows.Forms.Label();
            this.pnlActionBar = new TORTEZA.MailConvertor.Common.NonFlickeringPanel();
            this.lblStatus = new System.Windows.Forms.Label();
            this.btnViewReport = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.DGVProgress = new System.Windows.Forms.DataGridView();
            this.colMailBox = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colNotesCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colItemCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colJournalCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTaskCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMailCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colContactCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCalendarCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colErrorCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colProgress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FilePath = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.progressBar_Conversion = new System.Windows.Forms.ProgressBar();
            this.tableLayoutPanel1.SuspendLayout();
            this.pnl_SectionHeader.SuspendLayout();
            this.pnlActionBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DGVProgress)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.pnl_SectionHeader, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.pnlActionBar, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.DGVProgress, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.progressBar_Conversion, 0, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 4.44714F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 83.36484F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 5.482041F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 17F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 6.670712F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(971, 546);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // pnl_SectionHeader
            // 
            this.pnl_SectionHeader.BackgroundImage = global::BeldeTor.Properties.Resources.NewBack_1;
            this.pnl_SectionHeader.Controls.Add(this.lblStatusReport);
            this.pnl_SectionHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl_SectionHeader.Location = new System.Drawing.Point(0, 0);
            this.pnl_SectionHeader.Margin = new System.Windows.Forms.Padding(0);
            this.pnl_SectionHeader.Name = "pnl_SectionHeader";
            this.pnl_SectionHeader.Size = new System.Drawing.Size(971, 23);
            this.pnl_SectionHeader.TabIndex = 0;
            // 
            // lblStatusReport
            // 
            this.lblStatusReport.AutoSize = true;
            this.lblStatusReport.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatusReport.ForeColor = System.Drawing.Color.White;
            this.lblStatusReport.Location = new System.Drawing.Point(2, 6);
            this.lblStatusReport.Name = "lblStatusReport";
            this.lblStatusReport.Size = new System.Drawing.Size(95, 14);
            this.lblStatusReport.TabIndex = 2;
            this.lblStatusReport.Text = "Status Report";
            // 
            // pnlActionBar
            // 
            this.pnlActionBar.BackgroundImage = global::BeldeTor.Properties.Resources.NewBack_1;
            this.pnlActionBar.Controls.Add(this.lblStatus);
            this.pnlActionBar.Controls.Add(this.btnViewReport);
            this.pnlActionBar.Controls.Add(this.btnCancel);
            this.pnlActionBar.Controls.Add(this.progressBar1);
            this.pnlActionBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlActionBar.Location = new System.Drawing.Point(0, 510);
            this.pnlActionBar.Margin = new System.Windows.Forms.Padding(0);
            this.pnlActionBar.Name = "pnlActionBar";
            this.pnlActionBar.Size = new System.Drawing.Size(971, 36);
            this.pnlActionBar.TabIndex = 3;
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatus.Location = new System.Drawing.Point(631, 16);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(100, 14);
            this.lblStatus.TabIndex = 1;
            this.lblStatus.Text = "Progress Status :";
            this.lblStatus.Visible = false;
            // 
            // btnViewReport
            // 
            this.btnViewReport.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnViewReport.BackColor = System.Drawing.Color.White;
            this.btnViewReport.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnViewReport.Enabled = false;
            this.btnViewReport.FlatAppearance.BorderSize = 0;
            this.btnViewReport.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.btnViewReport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnViewReport.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnViewReport.ForeColor = System.Drawing.Color.Black;
            this.btnViewReport.Location = new System.Drawing.Point(495, 7);
            this.btnViewReport.Name = "btnViewReport";
            this.btnViewReport.Size = new System.Drawing.Size(90, 24);
            this.btnViewReport.TabIndex = 8;
            this.btnViewReport.Text = "View Report";
            this.btnViewReport.UseVisualStyleBackColor = false;
            this.btnViewReport.Click += new System.EventHandler(this.btnViewReport_Click);
            this.btnViewReport.MouseHover += new System.EventHandler(this.btnViewReport_MouseHover);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnCancel.BackColor = System.Drawing.Color.White;
            this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.Color.Black;
            this.btnCancel.Location = new System.Drawing.Point(399, 7);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 24);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.btnCancel.MouseHover += new System.EventHandler(this.btnCancel_MouseHover);
            // 
            // progressBar1
            // 
            this.progressBar1.BackColor = System.Drawing.Color.White;
            this.progressBar1.Location = new System.Drawing.Point(737, 11);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(43, 20);
            this.progressBar1.TabIndex = 0;
            this.progressBar1.Visible = false;
            // 
            // DGVProgress
            // 
            this.DGVProgress.AllowUserToAddRows = false;
            this.DGVProgress.AllowUserToDeleteRows = false;
            this.DGVProgress.AllowUserToResizeRows = false;
            this.DGVProgress.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.DGVProgress.BackgroundColor = System.Drawing.Color.White;
            this.DGVProgress.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.DGVProgress.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.MidnightBlue;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DGVProgress.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.DGVProgress.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DGVProgress.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colMailBox,
            this.colNotesCount,
            this.colItemCount,
            this.colJournalCount,
            this.colTaskCount,
            this.colMailCount,
            this.colContactCount,
            this.colCalendarCount,
            this.colErrorCount,
            this.colProgress,
            this.FilePath});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.CornflowerBlue;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.DGVProgress.DefaultCellStyle = dataGridViewCellStyle2;
            this.DGVProgress.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DGVProgress.GridColor = System.Drawing.Color.DarkGray;
            this.DGVProgress.Location = new System.Drawing.Point(0, 23);
            this.DGVProgress.Margin = new System.Windows.Forms.Padding(0);
            this.DGVProgress.Name = "DGVProgress";
            this.DGVProgress.ReadOnly = true;
            this.DGVProgress.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DGVProgress.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.DGVProgress.RowHeadersVisible = false;
            this.DGVProgress.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DGVProgress.Size = new System.Drawing.Size(971, 441);
            this.DGVProgress.TabIndex = 4;
            this.DGVProgress.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DGVProgress_CellContentClick);
            // 
            // colMailBox
            // 
            this.colMailBox.HeaderText = "MailBoxName";
            this.colMailBox.Name = "colMailBox";
            this.colMailBox.ReadOnly = true;
            // 
            // colNotesCount
            // 
            this.colNotesCount.HeaderText = "Notes";
            this.colNotesCount.Name = "colNotesCount";
            this.colNotesCount.ReadOnly = true;
            this.colNotesCount.Visible = false;
            // 
            // colItemCount
            // 
            this.colItemCount.HeaderText = "ItemCount";
            this.colItemCount.Name = "colItemCount";
            this.colItemCount.ReadOnly = true;
            // 
            // colJournalCount
            // 
            this.colJournalCount.HeaderText = "Journal";
            this.colJournalCount.Name = "colJournalCount";
            this.colJournalCount.ReadOnly = true;
            this.colJournalCount.Visible = false;
            // 
            // colTaskCount
            // 
            this.colTaskCount.HeaderText = "Task";
            this.colTaskCount.Name = "colTaskCount";
            this.colTaskCount.ReadOnly = true;
            this.colTaskCount.Visible = false;
            // 
            // colMailCount
            // 
            this.colMailCount.HeaderText = "MailCount";
            this.colMailCount.Name = "colMailCount";
            this.colMailCount.ReadOnly = true;
            this.colMailCount.Visible = false;
            // 
            // colContactCount
            // 
            this.colContactCount.HeaderText = "Contacts";
            this.colContactCount.Name = "colContactCount";
            this.colContactCount.ReadOnly = true;
            this.colContactCount.Visible = false;
            // 
            // colCalendarCount
            // 
            this.colCalendarCount.HeaderText = "Calender";
            this.colCalendarCount.Name = "colCalendarCount";
            this.colCalendarCount.ReadOnly = true;
            this.colCalendarCount.Visible = false;
            // 
            // colErrorCount
            // 
            this.colErrorCount.HeaderText = "ErrorCount";
            this.colErrorCount.Name = "colErrorCount";
            this.colErrorCount.ReadOnly = true;
            // 
            // colProgress
            // 
            this.colProgress.HeaderText = "Progressss";
            this.colProgress.Name = "colProgress";
            this.colProgress.ReadOnly = true;
            // 
            // FilePath
            // 
            this.FilePath.HeaderText = "FilePath";
            this.FilePath.Name = "FilePath";
            this.FilePath.ReadOnly = true;
            this.FilePath.Visible = false;
            // 
            // progressBar_Conversion
            // 
            this.progressBar_Conversion.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.progressBar_Conversion.Location = new System.Drawing.Point(0, 479);
            this.progressBar_Conversion.Margin = new System.Windows.Forms.Padding(0);
            this.progressBar_Conversion.Name = "progressBar_Conversion";
            this.progressBar_Conversion.Size = new System.Drawing.Size(971, 14);
            this.progressBar_Conversion.Step = 30;
            this.progressBar_Conversion.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBar_Conversion.TabIndex = 1;
            // 
            // SysProgressStatusView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImage = global::BeldeTor.Properties.Resources.back;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "SysProgressStatusView";
            this.Size = new System.Drawing.Size(971, 546);
            this.Load += new System.EventHandler(this.SysProgressStatusView_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.pnl_SectionHeader.ResumeLayout(false);
            this.pnl_SectionHeader.PerformLayout();
            this.pnlActionBar.ResumeLayout(false);
            this.pnlActionBar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DGVProgress)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private ToolTip toolTip1;
        /// <summary>
        /// Columns by index: 0 mailbox name, 1 notes, 2 item total, 3 journal, 4 task, 5 mail, 6
        /// contacts, 7 calendar, 8 errors, 9 status text, 10 hidden full source path. Code
        /// addresses the columns by index, so reordering them in the designer changes what every
        /// handler reads and writes.
        /// </summary>
        private DataGridView DGVProgress;
        private Label lblStatus;
        private ProgressBar progressBar1;
        private Button btnCancel;
        private Button btnViewReport;
        private Label lblStatusReport;
        private NonFlickeringTable tableLayoutPanel1;
        private NonFlickeringPanel pnl_SectionHeader;
        private NonFlickeringPanel pnlActionBar;
        /// <summary>
        /// The bar that shows conversion percentage. Its Maximum is left at the default of 100,
        /// which matches the percentage computed per completed file.
        /// </summary>
        private ProgressBar progressBar_Conversion;
        private DataGridViewTextBoxColumn colMailBox;
        private DataGridViewTextBoxColumn colNotesCount;
        private DataGridViewTextBoxColumn colItemCount;
        private DataGridViewTextBoxColumn colJournalCount;
        private DataGridViewTextBoxColumn colTaskCount;
        private DataGridViewTextBoxColumn colMailCount;
        private DataGridViewTextBoxColumn colContactCount;
        private DataGridViewTextBoxColumn colCalendarCount;
        private DataGridViewTextBoxColumn colErrorCount;
        private DataGridViewTextBoxColumn colProgress;
        private DataGridViewTextBoxColumn FilePath;

        /// <summary>
        /// Raised with true once the export reports that it has finished.
        /// </summary>
        internal event EnableDisableHelpMenu OnEnableDisableHelpMenu;

        internal event UpdateFileStatus OnUpdateFileStatus;
    }
}
