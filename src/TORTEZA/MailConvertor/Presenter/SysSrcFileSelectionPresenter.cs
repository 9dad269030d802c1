/*
 * Drives the source-selection screen. It loads the available reader types from Reader.xml into a
 * table sorted by name, hands that table to the view through OnDGVUpdation, and keeps it in m_DT
 * for lookups by name. The user's choice between single-file and folder mode is stored by
 * OptionChanged; it decides which dialog GetSelectedPath opens and how getFileList gathers files.
 * Next joins the selected grid row with its m_DT row, fills the shared ViewDTO and navigates to
 * the folder-hierarchy view, so GetAvailSrcToDisplayInGrid must run before Next, GetSelectedPath
 * or GetDescriptionString. Other helpers find the PST file of the default Outlook profile in the
 * registry, and build reader details from the readers XML.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using TORTEZA.MailConvertor.Common;
using PrinoVex.Gadgets;
using System.IO;
using Logger;
using System.Windows.Forms;
using System.Xml;
using TORTEZA.MailConvertor;

namespace TORTEZA.MailConvertor.Presenter
{
    using Reader = TORTEZA.MailConvertor.Common.Reader;

    /// <summary>
    /// SrcFileSelectionPresenter class is the presenter for the Source file Screen
    /// </summary>
    internal class SysSrcFileSelectionPresenter
    {
        /// <summary>
        /// class name
        /// </summary>
        private const string CLASS_NAME = "SrcFileSelectorCntrlPresenter";
        /// <summary>
        /// Object of view DTO
        /// </summary>
        private ViewDTO m_ViewDTOObj;
        /// <summary>
        /// Object of Error Logger class
        /// </summary>
        private Logger.ExceptionLogger m_LogFileObj;
        /// <summary>
        /// Raised by GetAvailSrcToDisplayInGrid with the sorted reader table; if no handler is
        /// attached, the table is dropped and only a log entry is written.
        /// </summary>
        internal delegate void DGVUpdation(DataTable p_DTObj);
        internal event DGVUpdation OnDGVUpdation;
        /// <summary>
        /// Sorted reader table, stored by loadDataGridViewData only when loading succeeds; while it
        /// is null, every m_DT.Select below throws.
        /// </summary>
        private DataTable m_DT = null;
        private Manager m_ManagerObj = null;
        private Navigator m_NavigatorObj = null;
        /// <summary>
        /// True means single-file mode and false means folder mode. OptionChanged writes it,
        /// GetSelectedPath and getFileList read it, and Next copies it into the DTO.
        /// </summary>
        private bool m_isFileOptionSelected = true;
        /// <summary>
        /// constructor, sets the passed in object to private variable
        /// </summary>
        /// <param name="p_NavigatorObj" type="object">Object of navigator</param>
        /// <param name="p_ViewDTOObj" type="ViewDTO">Object of ViewDTO class</param>
        internal SysSrcFileSelectionPresenter(Navigator p_NavigatorObj, ViewDTO p_ViewDTOObj)
        {
            this.m_ViewDTOObj = null;
            this.m_LogFileObj = new Logger.ExceptionLogger(CLASS_NAME);
            this.m_DT = null;
            this.m_ManagerObj = null;
            this.m_NavigatorObj = null;
            this.m_isFileOptionSelected = true;
            // The manager comes from the view DTO, so a null DTO throws here, before the navigator
            // and the DTO are stored.
            m_ManagerObj = p_ViewDTOObj.ManagerObj;
            this.m_NavigatorObj = p_NavigatorObj;
            this.m_ViewDTOObj = p_ViewDTOObj;
        }
        /// <summary>
        /// Navigating to next view i.e. 
        /// </summary>
        /// <param name="p_SelectedRowCollection">include collection of selected Datagridview row</param>
        /// <param name="p_SrcPath">selected folder path / File path</param>
        internal void Next(DataGridViewSelectedRowCollection p_SelectedRowCollection, string p_SrcPath)
        {
            
            // Every failure in this method is only logged with its message, and no navigation
            // takes place.
            try
            {
                if (p_SelectedRowCollection != null && p_SelectedRowCollection.Count > 0)
                {
                    // Only the first selected row is used, even when several are selected.
                    DataGridViewRow m_SelectedRow = p_SelectedRowCollection[0];
                    string m_SrcType = m_SelectedRow.Cells[SourceTypeDetailsDT.Name].Value.ToString();
                    string m_DllName = string.Empty;
                    string m_FileExtension = string.Empty;
                    string m_FactoryClass = string.Empty;
                    // This is a DataTable filter expression comparing a literal with the Name
                    // column; for a source type MBOX it reads 'MBOX'=Name. A name holding a single
                    // quote breaks the expression, and the exception ends in the catch below.
                    string m_FilterString = "'" + m_SrcType + "'=Name";
                    DataRow[] m_Rows = m_DT.Select(m_FilterString);
                    // With no matching row, the DLL path, extension and factory stay empty
                    // strings.
                    if (m_Rows.Length > 0)
                    {
                        m_DllName = m_Rows[0][SourceTypeDetailsDT.DllPath].ToString();
                        m_FileExtension = m_Rows[0][SourceTypeDetailsDT.Extension].ToString();
                        m_FactoryClass = m_Rows[0][SourceTypeDetailsDT.Factory].ToString();
                    }
                    // A null list from getFileList, as for a missing folder, gets the same alert as
                    // an empty one.
                    ArrayList m_FileList = getFileList(p_SrcPath, m_FileExtension, m_SrcType);
                    if (m_FileList == null || m_FileList.Count == 0)
                    {
                        Util.ShowAlert("PrinoVex", "PrinoVex Mail Converter-v1.0", "There are no file(s) of the selected Source Type.", Choice.OK, IconType.ERROR);
                        return;
                    }
                    else
                    {
                        // The next view reads these values from the shared DTO; SourceType
                        // receives the full DLL path built in loadDataGridViewData, not the source
                        // name.
                        m_ViewDTOObj.SrcFileSelectionVDTOObj.FileList = m_FileList;
                        m_ViewDTOObj.SrcFileSelectionVDTOObj.SourceType = m_DllName;
                        m_ViewDTOObj.SrcFileSelectionVDTOObj.IsFileMode = m_isFileOptionSelected;
                        m_ViewDTOObj.SrcFileSelectionVDTOObj.SourceExtension = m_FileExtension;
                        m_ViewDTOObj.SrcFileSelectionVDTOObj.FactoryClass = m_FactoryClass;
                        // Only the exact strings "Quick", "Advance" and "Quick,Advance" set a
                        // flag; both are cleared first, so an earlier choice of source type does
                        // not carry over, and a differently spaced or ordered value sets neither.
                        string m_ScanMode = m_Rows[0][SourceTypeDetailsDT.SupportedScanMode].ToString();
                        m_ViewDTOObj.SrcFileSelectionVDTOObj.QuickScan = false;
                        m_ViewDTOObj.SrcFileSelectionVDTOObj.AdvanceScan = false;
                        if (m_ScanMode == "Quick")
                            m_ViewDTOObj.SrcFileSelectionVDTOObj.QuickScan = true;
                        if (m_ScanMode == "Advance")
                            m_ViewDTOObj.SrcFileSelectionVDTOObj.AdvanceScan = true;
                        if (m_ScanMode == "Quick,Advance")
                        {
                            m_ViewDTOObj.SrcFileSelectionVDTOObj.QuickScan = true;
                            m_ViewDTOObj.SrcFileSelectionVDTOObj.AdvanceScan = true;
                        }
                        // Navigation comes only after the DTO is filled, since the target view is
                        // handed the same DTO object.
                        m_NavigatorObj.NavigateTo(Views.DisplayFolderHierarchy, m_ManagerObj, m_ViewDTOObj);
                    }
                }
                else
                {
                    // An empty selection is logged but not reported to the user.
                    m_LogFileObj.LogError(CLASS_NAME, "Next", "p_SelectedRowCollection is null");
                }
            }
            catch (Exception ex)
            {
                m_LogFileObj.LogError(CLASS_NAME, "Next", ex.Message);
            }
        }

        /// <summary>
        /// Cancels ths activity and navigates to intro view
        /// </summary>
        internal void Cancel()
        {
            try
            {
                // Any exception from the navigator is logged, not passed on.
                m_NavigatorObj.Cancel();
            }
            catch (Exception ex)
            {
                m_LogFileObj.LogError(CLASS_NAME, "Cancel", ex.Message);
            }
        }

        /// <summary>
        /// Return Description get from the SourceTypeDetailsDT.Xml
        /// </summary>
        /// <param name="p_DllName">Dll Name of the perticular Reader</param>
        /// <returns>Description of Reader COntrol</returns>
        internal string GetDescriptionString(string p_DllName)
        {
            // This is the same name lookup as in Next, but without a try block, so a null m_DT or
            // a name with a single quote throws to the caller. No match returns an empty string.
            string m_FilterString = "'" + p_DllName + "'=Name";
            DataRow[] m_Rows = m_DT.Select(m_FilterString);
            if (m_Rows.Length > 0)
                return m_Rows[0][SourceTypeDetailsDT.Description].ToString();
            return "";
        }
        /// <summary>
        /// returns pst file in use
        /// </summary>
        /// <returns></returns>
        internal string GetProfilesForOutlook()
        {
            // Call to get the default profile
            string strProfilesLoc = "Software\\Microsoft\\Windows NT\\CurrentVersion\\Windows Messaging Subsystem\\Profiles";
            // These strings are used unchanged as registry value and subkey names; all reads in
            // this method are under HKEY_CURRENT_USER.
            string strDefaultProfile = "DefaultProfile";
            string strMail = "9207f3e0a3b11019908b08002b2a56c2";
            string strPSTprofiles = "01023d0e";

            // There is no try block here: if the Profiles key or the profile subkey is missing,
            // OpenSubKey returns null and the following GetValue throws to the caller.
            Microsoft.Win32.RegistryKey OurKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(strProfilesLoc);
            // A missing DefaultProfile value yields the default 0, so the profile name becomes
            // "0".
            string profileName = OurKey.GetValue(strDefaultProfile, 0).ToString();
            OurKey.Close();
            string profileLoc = strProfilesLoc + "\\" + profileName;

            Microsoft.Win32.RegistryKey NextKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(profileLoc + "\\" + strMail);
            object objPROFILE = NextKey.GetValue(strPSTprofiles, 0);
            NextKey.Close();
            // The value must be binary; any other type makes the as cast null, and the loop header
            // then throws.
            byte[] mproffile = objPROFILE as byte[];
            string conRes = "";
            string pstGUID = "";
            string pstfilePath = null;

            for (int cntr = 0; cntr < mproffile.Length; cntr++)
            {
                // ToString("X") drops the leading zero, so byte 0x0A gives "A", padded to "0A"
                // below, while 0xFF stays "FF"; each byte thus adds exactly two characters.
                string hex = mproffile[cntr].ToString("X");

                if (hex.Length == 1)
                {
                    try
                    {
                        conRes = "0" + hex;
                    }
                    catch (Exception)
                    {

                    }
                }
                else
                {
                   conRes = hex;
                }
                pstGUID += conRes;
                // Every 16 bytes form a 32-character hex name of a subkey under the profile; bytes
                // left over after the last full group are ignored.
                if (pstGUID.Length == 32)
                {
                    //Check if GUID is a PST or not in OutlookProfiles
                    if ((bool)isAPST(profileLoc + "\\" + pstGUID))
                    {
                       
                        // The hex text returned by getPSTlocation is itself a subkey name under
                        // the same profile, and getPSTFileName reads the file name from that
                        // subkey.
                        pstfilePath = getPSTFileName(strProfilesLoc + "\\" + profileName + "\\" + getPSTlocation(profileLoc + "\\" + pstGUID));
                        
                        // The first group that passes isAPST decides the result; later groups are
                        // not examined.
                        return pstfilePath;

                    }
                    // Clears the buffer to collect the next 32-character group.
                    pstGUID = "";
                }
            }
            // Reached when no group passed isAPST or the value was empty.
            return "";
        }
        /// <summary>
        /// Returns specified mesage from resources
        /// </summary>
        /// <param name="p_Key">Key Value of Message.</param>
        /// <returns>returns message</returns>
        internal string LoadStringsFromResources(string p_Key)
        {
            ClassResourceManager cls = null;
            try
            {
                // A new resource manager is built on each call; any failure is logged and yields
                // an empty string instead of an exception.
                cls = new ClassResourceManager();
                return cls.GetString(p_Key);
            }
            catch (Exception ex)
            {
                m_LogFileObj.LogError(CLASS_NAME, "LoadStringsFromResources", ex.Message);
                return "";
            }
            finally
            {
                cls = null;
            }
        }

        /// <summary>
        /// returns Location Of PST file in use
        /// </summary>
        /// <param name="PSTGuid">Path where pst is there in system</param>
        /// <returns></returns>
        private object getPSTlocation(object PSTGuid)
        {
            object strPSTLocation = null;
            try
            {
                // Set before any registry access, so a missing key (whose null handle throws at
                // GetValue) or a non-binary value still returns an empty string through the empty
                // catch.
                strPSTLocation = "";
                Microsoft.Win32.RegistryKey NextKey = null;
                string path = "01023d00";

                NextKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(PSTGuid.ToString());
                object objPSTPATH = NextKey.GetValue(path, 0);
                NextKey.Close();
                byte[] mpath = objPSTPATH as byte[];
                // Uses the same two-digit padding as GetProfilesForOutlook, so bytes 0x01 and 0xAB
                // give "01AB". Concatenating onto the object variable produces a string, so the
                // returned object is a string.
                for (int cntr = 0; cntr < mpath.Length; cntr++)
                {
                    string hex = mpath[cntr].ToString("X");
                    if (hex.Length == 1)
                    {
                        try
                        {
                            hex = "0" + hex;
                            strPSTLocation = strPSTLocation + hex;
                        }
                        catch (Exception ex)
                        {

                        }
                    }
                    else
                    {
                        strPSTLocation = strPSTLocation + hex;
                    }
                }
            }
            catch (Exception ex)
            {

            }
            return strPSTLocation;
        }

        /// <summary>
        /// Return true if ispst file in use
        /// </summary>
        /// <param name="PSTGuid">represents pst file</param>
        /// <returns></returns>
        private object isAPST(object PSTGuid)
        {
            // Returned boxed; GetProfilesForOutlook unboxes it with a (bool) cast.
            object valuetorerturn = false;
            Microsoft.Win32.RegistryKey NextKey = null;

            const string path_SERVICE_UID = "00033009";
            try
            {
                NextKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(PSTGuid.ToString());
                object obtainedfromReg = NextKey.GetValue(path_SERVICE_UID, 0);
                NextKey.Close();
                byte[] mobj = obtainedfromReg as byte[];
                short   valofObj = 0;
                for (int cntr = 0; cntr < mobj.Length; cntr++)
                {
                    string hex = mobj[cntr].ToString("X");
                    // Appends the byte's unpadded hex text to the decimal text of the running
                    // value and parses the result as decimal. After bytes 0x03 and 0x12 the text
                    // is "312", giving 312. A byte whose hex contains a letter, such as 0x1A,
                    // makes Parse throw, and a result above 32767 overflows; both land in the
                    // empty catch and return false.
                    valofObj = short.Parse(valofObj + hex);


                }
                // Only an exact value of 20000 counts as a match; a missing key or a non-binary
                // value throws and also yields false.
                if (valofObj == 20000)
                {
                    valuetorerturn = true;
                }
                
            }
            catch (Exception ex)
            {

            }
            return valuetorerturn;
        }

        /// <summary>
        /// Return file name of pst in use
        /// </summary>
        /// <param name="PSTGuid">pst file</param>
        /// <returns></returns>
        private string getPSTFileName(object PSTGuid)
        {
            string PSTFileName = "";
            const string path_PST_location = "001f6700";
            Microsoft.Win32.RegistryKey NextKey = null;

            try
            {
                NextKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(PSTGuid.ToString());
                object objPSTNAME = NextKey.GetValue(path_PST_location, 0);
                NextKey.Close();
                // The value is walked element by element, so a byte array yields each byte. Zero
                // bytes are skipped and every other byte becomes one character, so bytes 0x41,
                // 0x00, 0x42, 0x00 give "AB". A value that is not enumerable, such as the default
                // 0, throws at the cast, and the method returns an empty string.
                foreach (object eachelem in (System.Collections.IEnumerable)objPSTNAME)
                    if (Convert.ToInt32(eachelem) > 0)
                    {
                        PSTFileName = PSTFileName + Convert.ToChar(eachelem);
                    }
                if (System.IO.File.Exists(PSTFileName))
                {
                    return PSTFileName;
                }

            }
            catch (Exception ex)
            {

            }
            return PSTFileName;
        }

        /// <summary>
        /// loads the DataGridView CONTROL with list of available readers
        /// </summary>
        internal void GetAvailSrcToDisplayInGrid()
        {
            try
            {
                // The field m_DT is assigned inside loadDataGridViewData, not here.
                DataTable l_DT = loadDataGridViewData();
                // A null table means loading failed and was already logged, so no event is raised.
                if (l_DT != null)
                {
                    if(OnDGVUpdation != null)
                        OnDGVUpdation(l_DT);
                    else
                        m_LogFileObj.LogError(CLASS_NAME, "GetAvailSrcToDisplayInGrid", "OnDGVUpdation not registered");
                }
                else
                    return;
            }
            catch (Exception ex)
            {
                m_LogFileObj.LogError(CLASS_NAME, "GetAvailSrcToDisplayInGrid", ex.Message);
            }
        }

        /// <summary>
        /// Sets the available readers in the data grid view control of the view
        /// </summary>
        private DataTable loadDataGridViewData()
        {
            DataSet m_DataSet = null;
            DataTable m_DataTable = null;
            DataTable m_DataTableSorted = null;
            try
            {
                // The reader list comes from Reader.xml under MessageClass.AppXMLPath; only the
                // first table of the DataSet is used.
                string m_FilePath = Path.Combine(MessageClass.AppXMLPath,"Reader.xml");
                if (File.Exists(m_FilePath))
                {
                    m_DataSet = new DataSet();
                    m_DataSet.ReadXml(m_FilePath);
                    m_DataTable = m_DataSet.Tables[0];
                }
                // If Reader.xml is missing, m_DataTable is still null here and this line throws.
                // The catch then returns null and leaves m_DT unchanged.
                m_DataTable.Columns.Add("DllPath");
                for (int cntr = 0; cntr < m_DataTable.Rows.Count; cntr++)
                {
                    DataRow m_Row = m_DataTable.Rows[cntr];
                    // Each row gets the full path of its reader DLL, built from
                    // MessageClass.AppDataPath and the row's DLL entry; Next later passes this
                    // path on as the source type.
                    string DLLName= Path.Combine(MessageClass.AppDataPath, m_Row[SourceTypeDetailsDT.DLL].ToString());
                    m_Row[SourceTypeDetailsDT.DllPath] = DLLName;
                }
                m_DataTableSorted = sortDataTable(m_DataTable, m_DataTableSorted);
                // m_DT is set to the same table that GetAvailSrcToDisplayInGrid hands to the view,
                // so row lookups by name match what the grid shows.
                m_DT = m_DataTableSorted;
            }
            catch (Exception ex)
            {
                m_LogFileObj.LogError(CLASS_NAME, "loadDataGridViewData", ex.Message);
                return null;
            }
           
            return m_DataTableSorted;
        }

        /// <summary>
        /// This function is used to sort the given data table object. 
        /// </summary>
        /// <param name="f_DataTableObj">Object of Datatable That contains result for parsing specific file</param>
        /// <param name="f_DataTableSorted">Object Of Datatable being sorted</param>
        /// <returns>Object of sorted Datatable</returns>
        private DataTable sortDataTable(DataTable f_DataTableObj, DataTable f_DataTableSorted)
        {
            try
            {
                string sortColumn = "Name";
                string orderBy = "ASC";

                // sort the data table here
                f_DataTableObj.DefaultView.Sort = sortColumn + " " + orderBy;
                // ToTable copies the rows in the view's sort order into a new table sorted by Name
                // ascending; the incoming f_DataTableSorted value is never read, only overwritten.
                f_DataTableSorted = f_DataTableObj.DefaultView.ToTable();

                return f_DataTableSorted;

            }
            catch (Exception Ex)
            {
                m_LogFileObj.LogError(CLASS_NAME, "sortDataTable", Ex.Message);
                // On failure the unsorted input table is returned, so loading still succeeds.
                return f_DataTableObj;

            }
        }

        /// <summary>
        /// Gets a status if outlook is installed or not
        /// </summary>
        /// <returns>true if the Outlook is present, else false</returns>
        internal bool IsOutlookInstalled()
        {
            return Util.IsOutlookInstalled();
        }

        /// <summary>
        /// if changed it check for correct radio button check changed else it sets to false
        /// </summary>
        /// <param name="p_IsChanged"> it retunsr true if it is changed else it returns false</param>
        /// <returns>Retunrs true or false depending on radio button selection</returns>
        internal bool OptionChanged(bool p_IsChanged)
        {
            try
            {
                // The argument is stored as the mode and returned unchanged: true selects
                // single-file mode and false selects folder mode.
                if (p_IsChanged)
                {
                    m_isFileOptionSelected = true;
                    return true;
                }
                else
                {
                    m_isFileOptionSelected = false;
                    return false;
                }
            }
            catch (Exception ex)
            {
                m_LogFileObj.LogError(CLASS_NAME, "OptionChanged", ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Gets the Source Path from the File System and checks if RadioFileSystem is 
        /// Checked or not.
        /// </summary>
        /// <param name="p_Path">Previous file Path</param>
        /// <param name="p_SrcTypeSelected">Selected Datagridview</param>
        /// <returns>returns selected path By file / folder</returns>
        internal string GetSelectedPath(string p_Path,string p_SrcTypeSelected)
        {
            string SelectedPath = string.Empty;
            try
            {
                if (m_isFileOptionSelected)
                {
                    string m_FilterString = "'" + p_SrcTypeSelected + "'=Name";
                    // m_Rows[0] below throws if no reader is named p_SrcTypeSelected; the catch
                    // then returns an empty string.
                    DataRow[] m_Rows = m_DT.Select(m_FilterString);
                    OpenFileDialog m_OpenFileDialog = new OpenFileDialog();
                    m_OpenFileDialog.Multiselect = false;
                    if (!m_Rows[0][SourceTypeDetailsDT.Extension].ToString().Equals("*.mbox"))
                    {
                        // For a row named PST with extension *.pst this yields
                        // "PST(*.pst)|*.pst|All Files (*.*)|*.*", so the dialog offers that type
                        // first and then all files. A row whose extension is exactly *.mbox gets
                        // only the All Files filter.
                        string m_Filter = m_Rows[0]["Name"] + "(" + m_Rows[0][SourceTypeDetailsDT.Extension] + ")|" + m_Rows[0][SourceTypeDetailsDT.Extension] + "|All Files (*.*)|*.*";
                        m_OpenFileDialog.Filter = m_Filter;
                    }
                    else
                    {
                        m_OpenFileDialog.Filter = "All Files (*.*)|*.*";
                    }
                    if (m_OpenFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        SelectedPath = m_OpenFileDialog.FileName;
                    }
                    else
                    {
                        // Cancelling the file dialog keeps the previous path, whereas cancelling
                        // the folder dialog below returns an empty string.
                        SelectedPath = p_Path;
                    }
                    m_OpenFileDialog.Dispose();
                   
                }
                else
                {
                    // The folder dialog shows an edit box holding the full path and no new-folder
                    // button.
                    FolderBrowserDialogEx FolderObj = new FolderBrowserDialogEx();
                    FolderObj.Description = "Select a folder:";
                    FolderObj.ShowEditBox = true;
                    FolderObj.ShowFullPathInEditBox = true;
                    FolderObj.ShowNewFolderButton = false;
                    DialogResult Result = FolderObj.ShowDialog();
                    if (Result == DialogResult.OK)
                    {
                        SelectedPath = FolderObj.SelectedPath;
                    }
                    else
                    {
                        SelectedPath = String.Empty;
                    }
                    FolderObj.Dispose();
                }
                
            }
            catch (Exception ex)
            {
                m_LogFileObj.LogError(CLASS_NAME, "GetSelectedPath", ex.Message);
                SelectedPath = string.Empty;
            }
            return SelectedPath;
        }
        /// <summary>
        /// Returns the file list fromt the selected folder
        /// </summary>
        /// <param name="p_Path">selected path</param>
        /// <param name="p_Extension">Extension which</param>
        /// <returns></returns>
        private ArrayList getFileList(string p_Path, string p_Extension, string p_SrcName)
        {
            ArrayList m_FileList = null;
            string[] m_AvailableFiles = null;
            try
            {
                m_FileList = new ArrayList();
                if (m_isFileOptionSelected)
                {
                    string m_Ext = Path.GetExtension(p_Path);
                    // In file mode the chosen path is the only entry; its existence and extension
                    // are not checked here.
                    m_FileList.Add(p_Path);
                }
                else
                {
                    // The three named sources match case-insensitively and take every file
                    // directly in the folder, with no extension filter and no subfolders. Any
                    // other source searches the folder and all its subfolders for its extension
                    // pattern.
                    if (p_SrcName.ToUpper().Equals("SEA MONKEY") || p_SrcName.ToUpper().Equals("MBOX") || p_SrcName.ToUpper().Equals("MOZILLA THUNDERBIRD"))
                    {
                        m_AvailableFiles = Directory.GetFiles(p_Path);
                    }
                    else
                    {
                        m_AvailableFiles = Directory.GetFiles(p_Path, p_Extension, SearchOption.AllDirectories);
                    }
                    
                    if (m_AvailableFiles != null && m_AvailableFiles.Length > 0)
                    {
                        foreach (string files in m_AvailableFiles)
                        {
                            m_FileList.Add(files);
                        }
                    }
                }
                
            }
            catch (Exception ex)
            {
                // A missing or unreadable folder, an empty path or, in folder mode, a null source
                // name ends here.
                m_FileList = null;
                m_LogFileObj.LogError(CLASS_NAME, "getFileList", ex.Message);
            }
            return m_FileList;
        }
        /// <summary>
        /// Builds one ReaderDetails object for each valid reader element in the XML at
        /// Reader.XML_File_PATH. Failures are logged, and the list built so far is returned; it is
        /// created first, so the result is not null.
        /// </summary>
        internal ArrayList GetAvailableSrcTypes()
        {
            ArrayList m_AvailableReadersList = null;
            string m_Category;
            try
            {
                m_AvailableReadersList = new ArrayList();
                m_Category = null;
                try
                {
                    // A missing file is turned into an exception so that the inner catch logs it;
                    // the method then returns an empty list.
                    if (!File.Exists(Reader.XML_File_PATH))
                    {
                        throw new Exception("Unable to find readers xml file at location:'" + Reader.XML_File_PATH + "'");
                    }
                    XmlDocument m_Document = new XmlDocument();
                    m_Document.Load(Reader.XML_File_PATH);
                    XmlNodeList m_CategoryNodeList = m_Document.GetElementsByTagName(Reader.CATEGORY_TAG_NAME);
                    if (m_CategoryNodeList != null && m_CategoryNodeList.Count > 0)
                    {
                        // The category comes from the first category element only. Every reader
                        // gets that same category, since GetElementsByTagName searches the whole
                        // document, not just that element. If the first element lacks the
                        // attribute, nothing is read and nothing is logged.
                        if (m_CategoryNodeList[0].Attributes[Reader.CATEGORY_ATTR_NAME] != null)
                        {
                            m_Category = m_CategoryNodeList[0].Attributes[Reader.CATEGORY_ATTR_NAME].Value;
                            XmlNodeList m_ParentNodeList = m_Document.GetElementsByTagName(Reader.TAG_NAME);
                            if (m_ParentNodeList != null && m_ParentNodeList.Count > 0)
                            {
                                foreach (XmlNode m_ReaderNode in m_ParentNodeList)
                                {
                                    // A reader element missing any of the six required attributes
                                    // is skipped without a log entry.
                                    if ((m_ReaderNode != null) && (m_ReaderNode.Name == Reader.TAG_NAME) && (m_ReaderNode.Attributes[Reader.NAME] != null) && (m_ReaderNode.Attributes[Reader.EXTENSIONS] != null) && (m_ReaderNode.Attributes[Reader.DLL] != null) && (m_ReaderNode.Attributes[Reader.VERSION] != null) && (m_ReaderNode.Attributes[Reader.SUPPORTED_SCAN_MODES] != null) && (m_ReaderNode.Attributes[Reader.FactoryClass] != null))
                                    {
                                        string m_Name = m_ReaderNode.Attributes[Reader.NAME].Value;
                                        string m_Extensions = m_ReaderNode.Attributes[Reader.EXTENSIONS].Value;
                                        string m_DllName = m_ReaderNode.Attributes[Reader.DLL].Value;
                                        string m_VersionString = m_ReaderNode.Attributes[Reader.VERSION].Value;
                                        string m_ScanModeString = m_ReaderNode.Attributes[Reader.SUPPORTED_SCAN_MODES].Value;
                                        string m_FactoryClass = m_ReaderNode.Attributes[Reader.FactoryClass].Value;
                                        ReaderDetails m_ReaderDetails = new ReaderDetails();
                                        m_ReaderDetails.Name = m_Name;
                                        m_ReaderDetails.Extensions = m_Extensions;
                                        m_ReaderDetails.DllName = m_DllName;
                                        m_ReaderDetails.Version = m_VersionString;
                                        m_ReaderDetails.Category = m_Category;
                                        m_ReaderDetails.SupportedScanModes = m_ScanModeString;
                                        m_ReaderDetails.FactoryClass = m_FactoryClass;
                                        m_AvailableReadersList.Add(m_ReaderDetails);
                                    }
                                }
                            }
                            else
                            {
                                throw new Exception("Unable to find tag '" + Reader.TAG_NAME + "' in readers xml file.");
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    m_LogFileObj.LogError(CLASS_NAME, "GetAvailableSrcTypes", ex.Message);
                }
            }
            catch (Exception ex)
            {
                m_LogFileObj.LogError(CLASS_NAME, "GetAvailableSrcTypes", ex.Message);
            }
            return m_AvailableReadersList;
        }
    }
}
