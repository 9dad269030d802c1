/*
 * Drives the wizard step where the output type is chosen and conversion begins. Writer definitions
 * are read from Writer.xml into a DataTable that is both sent to the grid and kept in
 * m_DTDestTypes; Convert later looks up the selected grid row's name in that table, so the table
 * must be loaded before Convert is called. Convert copies the chosen writer's extension, factory
 * class and DLL path into the shared ViewDTO, registers the ViewDTO with the Manager, switches to
 * the Progress view and starts migration of the selected folders on a new thread. Prev and Cancel
 * hand off to the Navigator, and every public path logs exceptions instead of passing them on.
 */
using System;
using System.Data;
using System.Xml;
using System.IO;
using System.Windows.Forms;
using System.Configuration;
using TORTEZA.MailConvertor.Common;
using System.Collections;
using System.Threading;
using Logger;

namespace TORTEZA.MailConvertor.Presenter
{
    using Writer = TORTEZA.MailConvertor.Common.Writer;

    internal class SysFilterOptionPresenter
    {
        private const string CLASS_NAME = "FilterCntrlPresenter";

        internal delegate void DGVUpdation(DataTable p_DT);

        /// <summary>
        /// Raised by GetAvailDestToDisplayInGrid with the table from loadDataGridViewData, which is
        /// null if loading threw.
        /// </summary>
        internal event DGVUpdation OnDGVUpdation;

        private  ExceptionLogger m_LogFileObj;
        /// <summary>
        /// Holds the writer table that Convert searches by name; written only by
        /// loadDataGridViewData.
        /// </summary>
        private  DataTable m_DTDestTypes;
        private  Manager m_ManagerObj;
        private  Navigator m_NavigatorObj;
        private  ViewDTO m_ViewDTOObj;

        /// <summary>
        /// The logger is made and the fields are nulled before the try, so a null p_ViewDTOObj is
        /// logged and leaves all three references null instead of failing construction.
        /// </summary>
        internal SysFilterOptionPresenter(Navigator p_NavigatorObj, ViewDTO p_ViewDTOObj)
        {
            m_LogFileObj = new ExceptionLogger(CLASS_NAME);
            m_DTDestTypes = null;
            m_ManagerObj = null;
            m_NavigatorObj = null;
            m_ViewDTOObj = null;
            try
            {
                m_ManagerObj = p_ViewDTOObj.ManagerObj;
                m_NavigatorObj = p_NavigatorObj;
                m_ViewDTOObj = p_ViewDTOObj;
            }
            catch (Exception l_excp)
            {
                m_LogFileObj.LogError(CLASS_NAME, CLASS_NAME, l_excp);
            }
        }

        /// <summary>
        /// Makes a new resource manager on every call; if the lookup throws, only the message is
        /// logged and an empty string is returned, so callers always get a string.
        /// </summary>
        internal string LoadStringsFromResources(string p_Key)
        {
            ClassResourceManager l_ClassRM=null;
            try
            {
                l_ClassRM = new ClassResourceManager();
                return l_ClassRM.GetString(p_Key);

            }
            catch (Exception l_excp)
            {
                m_LogFileObj.LogError(CLASS_NAME, "LoadStringsFromResources", l_excp.Message);
                return "";
            }
            finally
            {
                l_ClassRM = null;
            }
        }
        /// <summary>
        /// Checks the mail, task and calendar ranges in that order, each only when both its ends
        /// are set, that is not DateTime.MinValue. A range with only one end set passes, equal ends
        /// pass, and the first range whose From is later than its To returns false at once; with
        /// nothing set the result is true.
        /// </summary>
        internal bool checkDate(ValidDates p_Dates)
        {
            bool l_IsValid = true;
            if (p_Dates.MailFrom != DateTime.MinValue && p_Dates.MailTo != DateTime.MinValue)
            {
                if (p_Dates.MailFrom <= p_Dates.MailTo)
                    l_IsValid = true;
                else
                    return false;
            }

            if (p_Dates.TaskFrom != DateTime.MinValue && p_Dates.TaskTo != DateTime.MinValue)
            {
                if (p_Dates.TaskFrom <= p_Dates.TaskTo)
                    l_IsValid = true;
                else
                    return false;
            }

            if (p_Dates.CalendarFrom != DateTime.MinValue && p_Dates.CalendarTo != DateTime.MinValue)
            {
                if (p_Dates.CalendarFrom <= p_Dates.CalendarTo)
                    l_IsValid = true;
                else
                    return false;
            }
            return l_IsValid;
        }
        /// <summary>
        /// Uses a strict comparison, so equal dates give false, unlike the less-than-or-equal test
        /// in checkDate.
        /// </summary>
        private  bool IsDateValid(DateTime p_From, DateTime p_To)
        {
            if (p_From < p_To)
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        internal void Prev()
        {
            try
            {
                m_NavigatorObj.NavigateTo(Views.DisplayFolderHierarchy, m_ManagerObj, m_ViewDTOObj);
            }
            catch (Exception l_excp)
            {
                m_LogFileObj.LogError(CLASS_NAME, "StepPrev", l_excp);
            }
        }

        /// <summary>
        /// The event is raised only when a handler is attached, and the handler receives whatever
        /// loadDataGridViewData returned, including null.
        /// </summary>
        internal void GetAvailDestToDisplayInGrid(ArrayList p_AvailDestTypes)
        {
            try
            {
                DataTable l_DT = loadDataGridViewData(p_AvailDestTypes);
                if(OnDGVUpdation!=null)
                OnDGVUpdation(l_DT);
            }
            catch (Exception l_excp)
            {
                m_LogFileObj.LogError(CLASS_NAME, "OnUpdateDataGrid", l_excp);
            }
        }

        /// <summary>
        /// Reads writer definitions from Writer.XML_File_PATH into a list of WriterDetails. A
        /// missing file is turned into an exception, so it is logged and an empty list comes back;
        /// any later exception is logged and the writers added up to that point are returned.
        /// </summary>
        internal ArrayList GetAllWriters()
        {
            ArrayList l_AvailWriters = new ArrayList();
            string m_CategoryName = null;
            try
            {
                if (!File.Exists(Writer.XML_File_PATH))
                {
                    throw new Exception("Unable to find writers xml file at location:'" + Writer.XML_File_PATH + "'");
                }
                XmlDocument l_document = new XmlDocument();
                l_document.Load(Writer.XML_File_PATH);
                XmlNodeList l_Categories = l_document.GetElementsByTagName(Writer.CATEGORY_TAG_NAME);
                if (l_Categories != null && l_Categories.Count > 0)
                {
                    // Only the first category element is read, and its attribute value becomes the
                    // Category of every writer in the file.
                    if (l_Categories[0].Attributes[Writer.CATEGORY_ATTR_NAME] != null)
                    {
                        m_CategoryName = l_Categories[0].Attributes[Writer.CATEGORY_ATTR_NAME].Value;
                        XmlNodeList l_lstDestinations = l_document.GetElementsByTagName(Writer.TAG_NAME);
                        if (l_lstDestinations != null && l_lstDestinations.Count > 0)
                        {
                            foreach (XmlNode l_Node in l_lstDestinations)
                            {
                                // Nodes that lack a name, extensions, DLL or version attribute are
                                // skipped without logging; the factory class attribute is not part
                                // of this check.
                                if (l_Node != null && l_Node.Name == Writer.TAG_NAME && l_Node.Attributes[Writer.NAME] != null && l_Node.Attributes[Writer.EXTENSIONS] != null && l_Node.Attributes[Writer.DLL] != null && l_Node.Attributes[Writer.VERSION] != null)
                                {
                                    string l_Name = l_Node.Attributes[Writer.NAME].Value;
                                    string l_Extensions = l_Node.Attributes[Writer.EXTENSIONS].Value;
                                    string l_DllName = l_Node.Attributes[Writer.DLL].Value;
                                    string l_Version = l_Node.Attributes[Writer.VERSION].Value;
                                    string l_FactoryClass = l_Node.Attributes[Writer.FactoryClass].Value;
                                    WriterDetails l_wd = new WriterDetails();
                                    l_wd.Name = l_Name;
                                    l_wd.Extensions = l_Extensions;
                                    l_wd.DllName = l_DllName;
                                    l_wd.Version = l_Version;
                                    l_wd.Category = m_CategoryName;
                                    l_wd.FactoryClass = l_FactoryClass;
                                    l_AvailWriters.Add(l_wd);
                                }
                            }
                        }
                        else
                        {
                        }
                    }
                }

            }
            catch (Exception l_Excp)
            {
                m_LogFileObj.LogError(CLASS_NAME, "GetAllWriters", l_Excp);
            }

            return l_AvailWriters;
        }

        internal void Cancel()
        {
            try
            {
                m_NavigatorObj.Cancel();
            }
            catch (Exception l_excp)
            {
                m_LogFileObj.LogError(CLASS_NAME, "Cancel", l_excp);
            }
        }

        /// <summary>
        /// Reads Writer.xml from the XML folder into a new DataSet, takes its first table and adds
        /// a DllPath column holding AppDataPath joined with each row's Dll value, for example Dll
        /// "Writer.dll" becomes "&lt;startup folder&gt;\Writer.dll". Errors are logged and the
        /// table, or null, is returned.
        /// </summary>
        private DataTable loadDataGridViewData(ArrayList p_ListOfWriterss)
        {
            DataSet dsData = null;
            DataTable allDataRead = null;
            try
            {
                

                string filePath = (Path.Combine(MessageClass.AppXMLPath, @"Writer.xml"));
                if (File.Exists(filePath))
                {
                    dsData = new DataSet();
                    dsData.ReadXml(filePath);
                    allDataRead = dsData.Tables[0];
                }


                allDataRead.Columns.Add(SourceTypeDetailsDT.DllPath);
                for (int i = 0; i < allDataRead.Rows.Count; i++)
                {
                    DataRow dr = allDataRead.Rows[i];
                    string dllPath = Path.Combine(MessageClass.AppDataPath, dr[SourceTypeDetailsDT.DLL].ToString());
                    dr[SourceTypeDetailsDT.DllPath] = dllPath;
                    // This assignment sits inside the loop, so m_DTDestTypes is replaced only when
                    // the table has at least one row.
                    m_DTDestTypes = allDataRead;
                }

            }
            catch (Exception l_excp)
            {
                m_LogFileObj.LogError(CLASS_NAME, "loadDataGridViewData", l_excp);
            }
            return allDataRead;
        }
        /// <summary>
        /// Works only from the first selected row. Its DestType cell is matched against the Name
        /// column of m_DTDestTypes, and the match supplies the extension, DLL file and factory
        /// class that go into FilterOptionVDTOObj before conversion starts.
        /// </summary>
        internal void Convert(DataGridViewSelectedRowCollection p_SelectedType)
        {
            try
            {
                string l_Extensions = string.Empty;
                string l_ClassLibPath = string.Empty;
                string l_ClassName = string.Empty;
                bool l_IsHtml = false;
                // A missing HTML key gives a null setting, which System.Convert.ToInt32 turns into
                // 0, so IsHtml stays false; a non-numeric value throws, the error is logged, and
                // nothing is stored or started.
                if (System.Convert.ToInt32(ConfigurationManager.AppSettings["HTML"]) == 1)
                {
                    l_IsHtml = true;
                }
                // With no row selected the extension, DLL path and class name stay empty strings
                // and the conversion still starts with them.
                if (p_SelectedType != null && p_SelectedType.Count != 0)
                {
                    DataGridViewRow row = p_SelectedType[0];
                    string selectedwriterName = row.Cells[DestTypeDetailsDT.DestType].Value.ToString();
                    // Single quotes are doubled so the name stays one literal in the filter
                    // expression, for example Bob's Writer becomes 'Bob''s Writer'=Name.
                    string expr = "'" + selectedwriterName.Replace("'", "''") + "'=Name";
                    DataRow[] foundRow = m_DTDestTypes.Select(expr);
                    l_Extensions = foundRow[0][DestTypeDetailsDT.Extensions].ToString();
                    // The DLL file name is taken from the row's third column by position and
                    // joined with the directory separator, rather than read from the DllPath
                    // column added during loading.
                    l_ClassLibPath = MessageClass.AppDataPath + Path.DirectorySeparatorChar + foundRow[0][2].ToString();
                    l_ClassName = foundRow[0][DestTypeDetailsDT.FactoryClass].ToString();
                }
                m_ViewDTOObj.FilterOptionVDTOObj.Extension = l_Extensions;
                m_ViewDTOObj.FilterOptionVDTOObj.FactoryClassName = l_ClassName;
                m_ViewDTOObj.FilterOptionVDTOObj.DllPath = l_ClassLibPath;
                m_ViewDTOObj.FilterOptionVDTOObj.IsHtml = l_IsHtml;
                m_ViewDTOObj.FilterOptionVDTOObj.Size = 0;
                // With extension ".pdf" the file name becomes "PrinoVex.pdf". With no row selected
                // the extension is empty and the name is just "PrinoVex".
                m_ViewDTOObj.FilterOptionVDTOObj.Filename = "PrinoVex" + l_Extensions;
                // The ViewDTO is registered with the Manager and the Progress view is shown before
                // the worker thread starts, so migration begins only after both are done.
                m_ManagerObj.RegisterViewDTO(m_ViewDTOObj);
                m_NavigatorObj.NavigateTo(Views.Progress, m_ManagerObj, m_ViewDTOObj);

                // Migration runs on a separate thread, so this method returns as soon as the
                // thread is started.
                ThreadStart l_StartConverting = new ThreadStart(conversion);
                Thread l_Convert = new Thread(l_StartConverting);
                l_Convert.Start();

            }
            catch (Exception l_excp)
            {
                m_LogFileObj.LogError(CLASS_NAME, "Convert", l_excp);
            }
        }

       

        
        private  void setDestionationAttributes()
        {
            try
            {


            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Thread body started by Convert. The inner catch logs any migration exception, so none
        /// escapes the worker thread, which in .NET would end the process. The finally clears the
        /// selected folders table whether migration succeeds or fails, so a later run needs a new
        /// folder selection.
        /// </summary>
        private  void conversion()
        {
            try
            {
                try
                {
                    Hashtable l_lstFolders = m_ViewDTOObj.FolderHierarchyVDTOObj.SelectedFoldersTable;

                    m_ManagerObj.MigrateFolders(l_lstFolders);
                }
                catch (Exception l_Excp)
                {
                    m_LogFileObj.LogError(CLASS_NAME, "conversion", l_Excp);
                }
            }
            finally
            {
                m_ViewDTOObj.FolderHierarchyVDTOObj.SelectedFoldersTable = null;
            }
        }
        /// <summary>
        /// Picks the first free name among "PrinoVex Mail Converter" and "(1)" to "(99)". If all
        /// are taken, the "(99)" path is reused and CreateDirectory succeeds on the existing
        /// folder. On any error it returns the parent path itself.
        /// </summary>
        internal string CreatingDestinationFolder(string p_strDestinationPath)
        {
            try
            {


                string l_strFolderName = "PrinoVex Mail Converter";
                string l_strString = Path.Combine(p_strDestinationPath, l_strFolderName);
                if (Directory.Exists(l_strString))
                {
                    for (int i = 1; i < 100; i++)
                    {
                        l_strFolderName = null;
                        l_strFolderName = "PrinoVex Mail Converter(" + i + ")";
                        // Lets the message loop run between existence checks, so the window keeps
                        // responding while names are probed.
                        Application.DoEvents();
                        l_strString = Path.Combine(p_strDestinationPath, l_strFolderName);
                        if (!Directory.Exists(l_strString))
                            break;

                    }

                }
                Directory.CreateDirectory(l_strString);

                return l_strString;
            }
            catch (Exception)
            {
                return p_strDestinationPath;
            }

        }
    }

    /// <summary>
    /// Date bounds for checkDate, where DateTime.MinValue means an end is not set; the constructor
    /// writes that value into all six fields, which is also their default.
    /// </summary>
    internal class ValidDates
    {
        internal DateTime CalendarFrom;
        internal DateTime CalendarTo;
        internal DateTime MailFrom;
        internal DateTime MailTo;
        internal DateTime TaskFrom;
        internal DateTime TaskTo;

        public ValidDates()
        {
            CalendarFrom = DateTime.MinValue;
            CalendarTo = DateTime.MinValue;
            MailFrom = DateTime.MinValue;
            MailTo = DateTime.MinValue;
            TaskFrom = DateTime.MinValue;
            TaskTo = DateTime.MinValue;
        }
    }
}
