using System;
using System.Collections;
using System.IO;
using System.Reflection;

using Logger;

/*********************************************
 * Project		:	MailExaminer.
 * Name of File	:	ReaderManager.cs
 * Description	:	This file contains the all reader level function, 
 * event and Declaration
 * **************************************************************/
namespace TORTEZA.MailConvertor.Model
{
    class ReaderManager
    {
        #region Constructor
        public ReaderManager()
        {
            m_LogFileObj = new ExceptionLogger(CLASS_NAME);
            // Holds one reader per started scan, keyed by reader GUID string. Entries are never
            // removed in this class.
            m_ReadersListObj = new Hashtable();

            // False means item events are held back. InvokeReader and GetItems set this flag.
            m_IsAdvancedScanCompleted = false;

            /// This flag indicates whether LN session is initialized or not.		
            m_IsLNSessionIntialized = false;

            // Shared by reader creation and the factory invocation.
            m_LockObj = new object();
        }
        #endregion

        #region Events from Event delegates
        #region Event IReader_TaskFound

        /// <summary>
        /// Event triggered on IReader_TaskFound.
        /// </summary>
        /// <param name="p_TaskObj">Task Item send by reader</param>
        private void IReader_TaskFound(TORTEZA.SysMessagingItems.TaskItem p_TaskObj)
        {
            try
            {
                // Items are forwarded only while the scan flag is true. During a full scan this
                // means only after GetItems has been called.
                if (m_IsAdvancedScanCompleted == true)
                {
                    if (OnItemFound != null)
                    {
                        OnItemFound(p_TaskObj);
                    }
                }
            }
            catch (Exception ex)
            {
                m_LogFileObj.LogError(CLASS_NAME, "IReader_TaskFound", ex);
            }
        }
        #endregion
        #region Event IReader_NoteFound

        /// <summary>
        /// Event triggered on IReader_NoteFound.
        /// </summary>
        /// <param name="p_NoteObj">Note Item send by reader</param>
        private void IReader_NoteFound(TORTEZA.SysMessagingItems.NoteItem p_NoteObj)
        {
            try
            {
                if (m_IsAdvancedScanCompleted == true)
                {
                    if (OnItemFound != null)
                    {
                        OnItemFound(p_NoteObj);
                    }
                }

            }
            catch (Exception ex)
            {
                m_LogFileObj.LogError(CLASS_NAME, "IReader_NoteFound", ex);
            }
        }
        #endregion
        #region Event IReader_JournalFound

        /// <summary>
        /// Event triggered on IReader_JournalFound.
        /// </summary>
        /// <param name="p_JournalObj">Journal Item send by reader</param>
        private void IReader_JournalFound(TORTEZA.SysMessagingItems.JournalItem p_JournalObj)
        {
            try
            {
                if (m_IsAdvancedScanCompleted == true)
                {
                    if (OnItemFound != null)
                    {
                        OnItemFound(p_JournalObj);
                    }
                }

            }
            catch (Exception ex)
            {
                m_LogFileObj.LogError(CLASS_NAME, "IReader_JournalFound", ex);
            }
        }
        #endregion
        #region Event IReader_ContactFound

        /// <summary>
        /// Event triggered on IReader_ContactFound.
        /// </summary>
        /// <param name="p_ContactObj">Contact Item send by reader</param>
        private void IReader_ContactFound(TORTEZA.SysMessagingItems.ContactItem p_ContactObj)
        {
            try
            {
                if (m_IsAdvancedScanCompleted == true)
                {
                    if (OnItemFound != null)
                    {
                        OnItemFound(p_ContactObj);
                    }
                }

            }
            catch (Exception ex)
            {
                m_LogFileObj.LogError(CLASS_NAME, "IReader_ContactFound", ex);
            }
        }
        #endregion

        #region Event IReader_CalendarFound

        /// <summary>
        /// Event triggered on IReader_CalendarFound.
        /// </summary>
        /// <param name="p_AppointmentObj">Appointment item class object</param>
        private void IReader_CalendarFound(TORTEZA.SysMessagingItems.AppointmentItem p_AppointmentObj)
        {
            try
            {
                if (m_IsAdvancedScanCompleted == true)
                {
                    if (OnItemFound != null)
                    {
                        OnItemFound(p_AppointmentObj);
                    }
                }

            }
            catch (Exception ex)
            {
                m_LogFileObj.LogError(CLASS_NAME, "IReader_CalendarFound", ex);
            }
        }
        #endregion

        #region Event IReader_OnFolderFound

        /// <summary>
        /// Event triggered on any folder found.
        /// </summary>
        /// <param name="p_obj">Folder object reciver from Readers</param>
        private void IReader_eGetFolder(object p_obj)
        {
            try
            {
                if (p_obj != null)
                {
                    TORTEZA.SysMessagingItems.Folder f_FolderObj = p_obj as TORTEZA.SysMessagingItems.Folder;
                    if (f_FolderObj != null)
                    {
                        if (f_FolderObj != null)
                        {
                            DataEntity.Folder f_FolderEntity = new DataEntity.Folder();
                            // The raw reader folder is kept on the entity so it can be passed back
                            // to GetItems later.
                            f_FolderEntity.FolderObject = p_obj;
                            f_FolderEntity.FolderName = f_FolderObj.m_strFolderName;
                            f_FolderEntity.MailBoxName = f_FolderObj.m_strMailboxName;
                            f_FolderEntity.ParentFolderId = f_FolderObj.m_parentFolderID;
                            f_FolderEntity.FolderType = (int)f_FolderObj.m_FolderType;
                            // The folder's mailbox key is built the same way as the mailbox
                            // entity's UniqueId, which lets the UI match folders to mailboxes.
                            f_FolderEntity.UniqueMailBoxId = getUniqueMailBoxID(f_FolderObj.m_objFolderID.m_objMailboxId);
                            f_FolderEntity.FolderID = f_FolderObj.m_objFolderID.m_strFolderID;
                            if (OnFolderFound != null)
                            {
                                OnFolderFound(f_FolderEntity);
                            }
                        }
                        else
                        {
                            m_LogFileObj.LogError(CLASS_NAME, " IReader_eGetFolder", "f_FolderObj is null");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                m_LogFileObj.LogError(CLASS_NAME, " IReader_eGetFolder", ex);
            }
        }
        #endregion

        #region Event IReader_eGetMailbox

        /// <summary>
        /// Mailbox delegate Method.
        /// this method will be called when ever we got any 
        /// mailbox from reader dll
        /// </summary>
        /// <param name="p_obj"></param>
        private void IReader_eGetMailbox(object p_obj)
        {
            try
            {
                if (p_obj != null)
                {
                    TORTEZA.SysMessagingItems.Mailbox f_MailBoxObj = p_obj as TORTEZA.SysMessagingItems.Mailbox;
                    if (f_MailBoxObj != null)
                    {
                        DataEntity.MailBox f_MailBoxEntity = new DataEntity.MailBox();
                        f_MailBoxEntity.MailBoxObject = p_obj;
                        f_MailBoxEntity.MailBoxName = f_MailBoxObj.m_strMailboxName;
                        f_MailBoxEntity.UniqueId = getUniqueMailBoxID(f_MailBoxObj.m_objMailboxID);
                        f_MailBoxEntity.MailBoxID = f_MailBoxObj.m_objMailboxID.m_strMailboxID;
                        f_MailBoxEntity.ReaderID = f_MailBoxObj.m_objMailboxID.m_strReaderID;
                        if (OnMailBoxDataFound != null)
                        {
                            OnMailBoxDataFound(f_MailBoxEntity);
                        }
                    }
                    else
                    {
                        m_LogFileObj.LogError(CLASS_NAME, "IReader_eGetMailbox", "f_MailBoxObj is null");
                    }
                }
            }
            catch (Exception ex)
            {
                m_LogFileObj.LogError(CLASS_NAME, "IReader_eGetMailbox", ex);
            }
        }
        #endregion

        #region IReader_eGetAttachment
        private void IReader_eGetAttachment(object p_Obj)
        {

        }
        #endregion

        #region Event IReader_eGetMail

        /// <summary>
        /// called when ever a mail found
        /// it will be available on the basis of mailbox and folder
        /// </summary>
        /// <param name="p_MailObj">MailItem object</param>
        private void IReader_eGetMail(object p_MailObj)
        {

            try
            {
                if (m_IsAdvancedScanCompleted == true)
                {
                    if (OnItemFound != null)
                    {
                        // A direct cast: an object that is not a GenericMessageItem throws, is
                        // logged, and is dropped.
                        TORTEZA.SysMessagingItems.GenericMessageItem f_MailItem = (TORTEZA.SysMessagingItems.GenericMessageItem)p_MailObj;

                        OnItemFound(f_MailItem);
                    }
                }
            }
            catch (Exception ex)
            {
                m_LogFileObj.LogError(CLASS_NAME, "IReader_eGetMail", ex);
            }
        }
        #endregion

        #region IReader_eFolderItemsCompletion

        /// <summary>
        /// Event called by Reader when it has completed the processing of items in a Folder
        /// </summary>
        /// <param name="p_Obj"></param>
        private void IReader_eFolderItemsCompletion(object p_Obj)
        {
            try
            {

                if (OnFolderCompletion != null)
                {
                    // The completion object is passed through untyped, exactly as the reader sent
                    // it.
                    OnFolderCompletion(p_Obj);
                }
            }
            catch (Exception ex)
            {
                m_LogFileObj.LogError(CLASS_NAME, "IReader_eFolderItemsCompletion", ex);
            }
        } //End : IReader_eFolderItemsCompletion()
        #endregion

        #region Event IReader_eGetPercentage

        /// <summary>
        /// Event called by Reader when it is called to update percentage whenever required
        /// </summary>
        /// <param name="p_Percentatge"></param>
        private void IReader_eGetPercentage(int p_Percentatge)
        {
            try
            {
                if (OngetPercentage != null)
                {
                    // The value is passed on unchanged, with no range check.
                    OngetPercentage(p_Percentatge);
                }
            }
            catch (Exception ex)
            {
                m_LogFileObj.LogError(CLASS_NAME, "IReader_eGetPercentage", ex);
            }
        }//End : IReader_eGetPercentage()
        #endregion

        #endregion

        #region Other Function Or Module

        #region Function InvokeReader
        /// <summary>
        /// This method Invoke the reader with the value given.
        /// And FileName parameter decides to which file to open.
        /// </summary>
        /// <param name="p_FilePath">File to open</param>
        internal string InvokeReader(string p_FilePath, string p_DllPath, bool p_IsQuickScan, string p_DestPath, string p_SrcType, string p_FactoryClass)
        {
            string f_strReaderGuid = "";
            string f_dLLPATH = string.Empty;
            string f_FileName = string.Empty;
            object[] f_objParams = new object[2];
            TORTEZA.MailExaminerCommon.CreateParam f_CreateParam = null;
            try
            {
                f_dLLPATH = p_DllPath;
                f_FileName = p_FilePath;
                // The scan kind doubles as the forwarding switch for item events: a quick scan
                // forwards mails, contacts and other items as soon as the reader raises them. A
                // full scan suppresses them until GetItems sets the flag to true.
                m_IsAdvancedScanCompleted = p_IsQuickScan;

                f_CreateParam = new TORTEZA.MailExaminerCommon.CreateParam();

                f_CreateParam.m_strDestinationPath = p_DestPath;
                f_CreateParam.m_strSourcePath = p_FilePath;

                f_objParams[0] = f_CreateParam;
                // The reader factory's CreateInstance is looked up by the runtime types of these
                // two values, a CreateParam and a string. Changing either type or their order
                // changes which overload is found.
                f_objParams[1] = "{01B5D572-D8B6-4ae0-95A2-01AA812F54B4}";

                // Returns the reader GUID string on success. It returns an empty string when
                // loading throws or when Scan reports false.
                f_strReaderGuid = initializeDll(f_dLLPATH, f_objParams, f_FileName, p_IsQuickScan, p_SrcType, p_FactoryClass);
            }
            catch (Exception ex)
            {
                m_LogFileObj.LogError(CLASS_NAME, "InvokeReader", ex);
            }
            finally
            {
                f_objParams = null;
                f_dLLPATH = null;
                p_DllPath = null;
                f_FileName = null;
                p_FilePath = null;
                p_DestPath = null;
            }

            return f_strReaderGuid;
        }//End: InvokeReader()
        #endregion

        #region Function registerEvents
        /// <summary>
        /// Registering all the events for UI data display
        /// </summary>
        /// <param name="p_FolderId">FolderId element which is passed across the functioning classes</param>
        private void registerEvents(TORTEZA.SysMessagingItems.FolderID p_FolderId)
        {
            try
            {
            }
            catch (Exception)
            {
            }
            finally
            {
            }
        }
        #endregion

        #region Function AddFolderItems
        internal void GetItems(TORTEZA.MailExaminerCommon.GetParams p_ParamsObj, object p_FolderObj)
        {
            TORTEZA.SysMessagingItems.Folder f_FolderObj = null;
            TORTEZA.SysMessagingItems.FolderID f_FolderIDObj = null;

            TORTEZA.Reader.Reader2.IReader2 f_IReaderObj = null;

            try
            {
                f_FolderObj = (TORTEZA.SysMessagingItems.Folder)p_FolderObj;

                if (f_FolderObj != null)
                {
                    if (p_ParamsObj != null)
                    {
                        f_FolderIDObj = f_FolderObj.m_objFolderID;

                        // The reader is found by the reader ID carried in the folder's mailbox ID.
                        // This works only when that ID equals the GUID string the reader was
                        // stored under in initializeDll.
                        f_IReaderObj = (TORTEZA.Reader.Reader2.IReader2)
                            getReaderFromHashTable(f_FolderIDObj);

                        // Set before GetFolderItems so items the reader raises for this folder
                        // reach OnItemFound. The flag is shared by every reader this manager holds
                        // and is never reset to false here.
                        m_IsAdvancedScanCompleted = true;

                        if (f_IReaderObj != null && f_FolderIDObj != null)
                        {
                            f_IReaderObj.GetFolderItems(p_ParamsObj, f_FolderIDObj);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                m_LogFileObj.LogError(CLASS_NAME, "AddFolderItems", ex);
            }
            finally
            {
                f_IReaderObj = null;
                f_FolderObj = null;
            }

        }
        #endregion

        #region Function GetFileNameFromHashTable
        internal string GetFileNameFromHashTable(string p_ReaderId)
        {
            string f_FileName = string.Empty;
            try
            {
                if (m_ReadersListObj.Count > 0)
                {
                    if (!string.IsNullOrEmpty(p_ReaderId))
                    {
                        // Returns the source path of the reader stored under this GUID. It returns
                        // an empty string when the ID is empty, unknown, or the table is empty.
                        if (m_ReadersListObj.ContainsKey(p_ReaderId))
                        {
                            TORTEZA.Reader.Reader2.IReader2 f_Reader = (TORTEZA.Reader.Reader2.IReader2)m_ReadersListObj[p_ReaderId];

                            f_FileName = f_Reader.m_strSrcFilePath;

                            return f_FileName;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                m_LogFileObj.LogError(CLASS_NAME, "getReaderFromHashTable", ex);
            }
            return "";
        }
        #endregion

        #region Function initializeDll
        /// <summary>
        /// This method initalize the required reader object from plugin dll
        /// and creates a instance of the same.
        /// </summary>
        /// <param name="p_dLLPath">dll path</param>
        /// <param name="p_Params">Parrameters to be send to dll</param>
        /// <param name="p_FileName">Filename</param>
        /// <returns>Reader Guid</returns>
        private string initializeDll(string p_dLLPath, object[] p_Params, string p_FileName, bool p_IsQuickScan, string p_SrcType, string p_Factory)
        {
            TORTEZA.Reader.Reader2.IReader2 f_iReaderObj = null;
            TORTEZA.MailExaminerCommon.ScanParams f_objScanParams = null;
            TORTEZA.MailExaminerCommon.CheckItemType f_objChkItemTypeObj = null;
            string f_strReaderGuid = "";
            bool f_bInvokeDll = false;

            try
            {
                if (p_Params != null)
                {
                    TORTEZA.ReaderManager.ReaderManager f_ReaderManager = new TORTEZA.ReaderManager.ReaderManager();

                    // Loading and creating the reader is serialised with process(), which takes
                    // the same lock around the factory call.
                    lock (m_LockObj)
                    {
                        f_iReaderObj = (TORTEZA.Reader.Reader2.IReader2)
                            f_ReaderManager.GetReader(p_dLLPath, p_Factory, p_Params);
                    }

                    // Mailbox, folder, progress and folder-completion handlers are attached before
                    // Scan, so whatever the reader raises for these during Scan reaches the UI.
                    f_iReaderObj.eGetFolder += new TORTEZA.Reader.FolderFound(IReader_eGetFolder);
                    f_iReaderObj.eGetMailbox += new TORTEZA.Reader.MailboxFound(IReader_eGetMailbox);
                    f_iReaderObj.eGetPercentage += new TORTEZA.Reader.UpdatePercentage(IReader_eGetPercentage);
                    f_iReaderObj.eFolderItemsCompletion += new TORTEZA.Reader.FolderItemsCompletion(IReader_eFolderItemsCompletion);

                    f_objChkItemTypeObj = new TORTEZA.MailExaminerCommon.CheckItemType();
                    f_objChkItemTypeObj.bChkAll = true;

                    // A quick scan uses ScanType.QUICK. Otherwise ADVANCEDNOCONTENTS is used. Both
                    // run in GUI mode with every item type selected.
                    if (p_IsQuickScan)
                    {
                        f_objScanParams = new TORTEZA.MailExaminerCommon.ScanParams(TORTEZA.MailExaminerCommon.ScanType.QUICK, 1, TORTEZA.MailExaminerCommon.Mode.GUI, f_objChkItemTypeObj);
                    }
                    else
                    {
                        f_objScanParams = new TORTEZA.MailExaminerCommon.ScanParams(TORTEZA.MailExaminerCommon.ScanType.ADVANCEDNOCONTENTS, 1, TORTEZA.MailExaminerCommon.Mode.GUI, f_objChkItemTypeObj);
                    }


                    f_strReaderGuid = f_iReaderObj.GetReaderGuid().ToString();

                    // The UI is told the file name and reader GUID before the scan starts. If
                    // nobody subscribes to OnFileReading, the reader is neither stored nor
                    // scanned, and the GUID is still returned.
                    if (OnFileReading != null)
                    {
                        OnFileReading(p_FileName, f_strReaderGuid);

                        // The reader is stored before Scan so StopScanProcess and GetItems can
                        // reach it while the scan runs. Hashtable.Add throws on a duplicate GUID
                        // key.
                        m_ReadersListObj.Add(f_strReaderGuid, f_iReaderObj);

                        // The item handlers are attached before Scan, so items the reader raises
                        // from inside the Scan call itself reach them too.
                        f_iReaderObj.eGetMail += new TORTEZA.Reader.MailFound(IReader_eGetMail);
                        f_iReaderObj.eventContactFound += new TORTEZA.Reader.Reader2.ContactFound(IReader_ContactFound);
                        f_iReaderObj.eventJournalFound += new TORTEZA.Reader.Reader2.JournalFound(IReader_JournalFound);
                        f_iReaderObj.eventNoteFound += new TORTEZA.Reader.Reader2.NoteFound(IReader_NoteFound);
                        f_iReaderObj.eventTaskFound += new TORTEZA.Reader.Reader2.TaskFound(IReader_TaskFound);
                        f_iReaderObj.eventCalendarFound += new TORTEZA.Reader.Reader2.CalendarFound(IReader_CalendarFound);

                        f_bInvokeDll = f_iReaderObj.Scan(f_objScanParams);

                        // A false result from Scan makes the caller see an empty string instead of
                        // the GUID, though the reader stays in the table.
                        if (f_bInvokeDll != true)
                        {
                            return string.Empty;
                        }

                    }
                    else
                    {
                        m_LogFileObj.LogError(CLASS_NAME, "initializeDll", "OnFileReading event not registered");
                    }

                }
            }
            catch (Exception ex)
            {
                m_LogFileObj.LogError(CLASS_NAME, "initializeDll", ex);
                // A reader that failed, Scan included, gives no GUID: the caller counts the file
                // as not scanned.
                f_strReaderGuid = string.Empty;
            }
            finally
            {
                f_iReaderObj = null;
                f_objChkItemTypeObj = null;
                f_objScanParams = null;
            }
            return f_strReaderGuid;
        }//End : invokeDLL
        #endregion

        #region Function StopScanProcess
        internal void StopScanProcess()
        {
            try
            {
                if (m_ReadersListObj != null)
                {
                    if (m_ReadersListObj.Count > 0)
                    {
                        TORTEZA.Reader.Reader2.IReader2 f_Reader;
                        // The try is outside the loop, so an exception from one reader's
                        // StopProcess leaves the readers after it in enumeration order unstopped.
                        // An empty or null table does nothing.
                        foreach (DictionaryEntry f_value in m_ReadersListObj)
                        {
                            f_Reader = (TORTEZA.Reader.Reader2.IReader2)f_value.Value;
                            f_Reader.StopProcess();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                m_LogFileObj.LogError(CLASS_NAME, "StopScanProcess", e);
            }
        }
        #endregion

        #region Function f_IReaderObj_eFolderItemsCompletion
        /// <summary>
        /// Event handler called from reader when it has completed proccessing of items found in a folder
        /// </summary>
        /// <param name="p_ClsFolderCompletion"></param>
        private void f_IReaderObj_eFolderItemsCompletion(TORTEZA.MailExaminerCommon.ClsFolderCompletion p_ClsFolderCompletion)
        {
        }
        #endregion

        #region Function registerReaderEvents
        /// <summary>
        /// This method register the reader events.
        /// </summary>
        private void registerReaderEvents()
        {

        }
        #endregion

        #region Function createInstance
        /// <summary>
        /// This method creates and returns the required object.
        /// </summary>
        /// <param name="p_DllPATH">dll path</param>
        /// <param name="p_objParams">Parrameters to be send to dll</param>
        /// <returns>Reader object</returns>
        private object createInstance(string p_DllPATH, object[] p_objParams)
        {
            object f_Reader = null;
            TORTEZA.Reader.Reader2.IReader2 f_iReaderObj = null;
            try
            {
                if (p_objParams == null)
                {
                    throw new Exception("source and destination path is null");
                }
                // A missing file throws here and is logged, so the method returns null rather than
                // throwing to the caller.
                if (File.Exists(p_DllPATH))
                {
                    f_Reader =
                        getReader(p_DllPATH, p_objParams);

                    if (f_Reader != null)
                    {
                        f_iReaderObj = f_Reader as TORTEZA.Reader.Reader2.IReader2;
                        if (f_iReaderObj != null)
                        {
                            System.Guid f_guid = f_iReaderObj.GetReaderGuid();
                        }
                    }
                }
                else
                {
                    throw (new Exception("unable to find dll at location '" + p_DllPATH + "'"));
                }
            }
            catch (Exception e)
            {
                m_LogFileObj.LogError(CLASS_NAME, "createInstance", e);
            }
            return f_Reader;
        }
        #endregion

        #region Function getReader
        /// <summary>
        /// This function return the object of a specific DLL.
        /// The dll is specified by the function parameters.
        /// </summary>
        /// <param name="p_dllPath">Path of the DLL</param>
        /// <param name="p_objParams">Array of objects, (parameters to the dll)</param>
        /// <returns>Object of the DLL instance</returns>
        private object getReader(string p_dllPath, object[] p_objParams)
        {
            Assembly f_AssemblyObj = null;
            try
            {
                if (File.Exists(p_dllPath) == false)
                {
                    m_LogFileObj.LogError(CLASS_NAME, "getReader", TORTEZA.MailConvertor.Common.MailConvertorExceptions.DllNotFound);
                    return null;
                }
                try
                {
                    // Assembly.LoadFile expects an absolute path. Each call loads into the
                    // load-from-less context by exact path.
                    f_AssemblyObj = Assembly.LoadFile(p_dllPath);
                }
                catch (Exception e)
                {
                    m_LogFileObj.LogError(CLASS_NAME, "getReader", e);
                }
                // Only the first matching type is used: a concrete class whose base chain reaches
                // a type named IReaderFactory and whose direct base class is abstract. If no type
                // matches, null is returned.
                Type[] f_TypeArray = f_AssemblyObj.GetTypes();
                foreach (Type f_TypeObj in f_TypeArray)
                {
                    try
                    {
                        if (f_TypeObj.IsInterface == false && f_TypeObj.IsClass == true)
                        {
                            if (checkBaseType(f_TypeObj) == true)
                            {
                                if (f_TypeObj.BaseType != null && f_TypeObj.BaseType.IsAbstract == true)
                                {
                                    // The factory method is resolved by name and argument types,
                                    // then invoked on a fresh instance of the factory class.
                                    Object f_value = process(f_TypeObj, "CreateInstance", p_objParams);

                                    return f_value;
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        m_LogFileObj.LogError(CLASS_NAME, "getReader", e);
                    }
                }
            }
            catch (Exception e)
            {
                m_LogFileObj.LogError(CLASS_NAME, "getReader", e);
            }
            finally
            {
                f_AssemblyObj = null;
            }
            return null;
        }
        #endregion

        #region Function process
        /// <summary>
        /// Processes the Dll for the required method with the required parameters of the method.
        /// </summary>
        /// <param name="p_Type">Type of the method</param>
        /// <param name="p_MethodName">Name of the method</param>
        /// <param name="p_ParameterForMethod">Parameters of the method in an object array.</param>
        /// <returns>Object : Entity of the method</returns>
        private Object process(Type p_Type, string p_MethodName, Object[] p_ParameterForMethod)
        {
            Type[] f_Array = null;
            MethodInfo f_MethodInfo = null;
            ConstructorInfo f_Constructor = null;
            Type f_Type = p_Type;
            object f_retObj = null;
            object f_obj = null;
            int f_Count = 0;
            try
            {
                // The type array has one slot per argument. For example, two arguments give a
                // two-slot array holding their runtime types. A null argument leaves its slot
                // null.
                f_Array = new Type[p_ParameterForMethod.GetUpperBound(0) + 1];
                foreach (object p_ParameterObj in p_ParameterForMethod)
                {
                    try
                    {
                        if (p_ParameterObj != null)
                            f_Array[f_Count] = p_ParameterObj.GetType();
                        f_Count++;
                    }
                    catch (Exception e)
                    { m_LogFileObj.LogError(CLASS_NAME, "Process", e); }
                }
                // The method must be public and match the argument types exactly as found. If no
                // such method exists, f_MethodInfo is null and the invoke below throws, which is
                // logged, and null is returned.
                f_MethodInfo = f_Type.GetMethod(p_MethodName, f_Array);
                // The factory class needs a public parameterless constructor. Without one the call
                // below throws and null is returned.
                f_Constructor = f_Type.GetConstructor(Type.EmptyTypes);
                f_obj = f_Constructor.Invoke(null);

                lock (m_LockObj)
                {
                    // The call runs under the same lock as the GetReader call in initializeDll, so
                    // two factory invocations never overlap.
                    f_retObj = f_MethodInfo.Invoke(f_obj, p_ParameterForMethod);
                }
            }
            catch (Exception e)
            {
                m_LogFileObj.LogError(CLASS_NAME, "Process", e);
            }
            finally
            {
                f_MethodInfo = null;
                f_Constructor = null;
                f_obj = null;
                f_Type = null;
                f_Array = null;
            }
            return f_retObj;
        }
        #endregion

        #region Function checkBaseType
        /// <summary>
        /// This function returns True if the Type object passed as parameter 
        /// derives from IReaderFactory.
        /// Else it return False.
        /// This method is called recuresively.
        /// </summary>
        /// <param name="p_type">The Type being investigated</param>
        /// <returns>Boolean : True if the type derives from IReaderFactory, else false</returns>
        private bool checkBaseType(Type p_type)
        {
            try
            {
                if (p_type != null)
                {
                    if (p_type.BaseType != null)
                    {
                        // The walk stops at System.Object, which is compared case-insensitively by
                        // simple name. Namespaces are ignored, so any base class named
                        // IReaderFactory counts.
                        if (p_type.BaseType.Name.ToLower().CompareTo("object") != 0)
                        {
                            // Only base classes are inspected. An implemented interface with that
                            // name is never matched, because BaseType skips interfaces.
                            if (p_type.BaseType.Name.CompareTo("IReaderFactory") == 0)
                                return true;
                            else
                                return checkBaseType(p_type.BaseType);
                        }
                        else
                            return false;
                    }
                }
                else
                {
                    m_LogFileObj.LogError(CLASS_NAME, "checkBaseType", "Type  object is null");
                }
            }
            catch (Exception e)
            {
                m_LogFileObj.LogError(CLASS_NAME, "checkBaseType", e);
            }
            return false;
        }
        #endregion

        #region Function getReaderFromHashTable
        private TORTEZA.Reader.IReader getReaderFromHashTable(TORTEZA.SysMessagingItems.FolderID p_FolderID)
        {
            TORTEZA.Reader.IReader f_IMailBoxReaderObj = null;
            try
            {
                if (m_ReadersListObj.Count != 0)
                {
                    foreach (DictionaryEntry f_Dic in m_ReadersListObj)
                    {
                        // Keys are the strings from GetReaderGuid().ToString(), so the match is an
                        // exact, case-sensitive string comparison against the folder's reader ID.
                        // A null reader ID or mailbox ID throws here, is logged, and yields null.
                        if (f_Dic.Key.Equals(p_FolderID.m_objMailboxId.m_strReaderID))
                        {
                            f_IMailBoxReaderObj = (TORTEZA.Reader.IReader)f_Dic.Value;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                f_IMailBoxReaderObj = null;
                m_LogFileObj.LogError(CLASS_NAME, "getReaderFromHashTable", ex);
            }
            return f_IMailBoxReaderObj;
        }
        #endregion

        #region Function getUniqueFolderID
        /// <summary>
        /// This will generate a uniqueFolderID 
        /// from ReaderID and Folder object.
        /// </summary>
        /// <param name="p_objFolderID">Folder Object</param>
        /// <returns>String : unqueFolderID</returns>
        private string getUniqueFolderID(TORTEZA.SysMessagingItems.FolderID p_objFolderID)
        {
            string f_Id = null;
            try
            {
                // Mailbox ID first here, unlike getUniqueMailBoxID. For example, mailbox "M7",
                // reader "R1" and folder "F3" give "M7_R1_F3". A null mailbox ID throws, is
                // logged, and returns null.
                f_Id = p_objFolderID.m_objMailboxId.m_strMailboxID +
                    "_" + p_objFolderID.m_objMailboxId.m_strReaderID +
                    "_" + p_objFolderID.m_strFolderID;
            }
            catch (Exception ex)
            {
                m_LogFileObj.LogError(CLASS_NAME, "GetUniqueFolderID", ex);
            }
            return f_Id;
        }
        #endregion

        #region Function getUniqueMailBoxID
        /// <summary>
        /// Generates unique ID from reader ID and MailboxID.
        /// </summary>
        /// <param name="objMailBoxID">MailBox object</param>
        /// <returns>unique ID for Mailbox</returns>
        private string getUniqueMailBoxID(TORTEZA.SysMessagingItems.MailboxID objMailBoxID)
        {
            string f_strId = null;
            try
            {
                if (objMailBoxID != null)
                {
                    // Reader ID first, then mailbox ID. For example, reader "R1" and mailbox "M7"
                    // give "R1_M7". A null ID gives null.
                    f_strId = objMailBoxID.m_strReaderID + "_" + objMailBoxID.m_strMailboxID;
                }
            }
            catch (Exception ex)
            {
                m_LogFileObj.LogError(CLASS_NAME, "GetUniqueMailBoxID", ex);
            }
            return f_strId;
        }
        #endregion

        #endregion

        #region delegates to pass event
        /// <summary>
        /// delegat which will be called wehen ever we find 
        /// an new folder from the reader.
        /// </summary>
        /// <param name="p_Folder"></param>
        internal delegate void FolderFound(DataEntity.Folder p_Folder);

        /// <summary>
        /// This delegate will be called when each reader is completing the process of comuting 
        /// all items in a folder
        /// </summary>
        /// <param name="p_Obj"></param>
        internal delegate void FolderCompletion(object p_Obj);

        /// <summary>
        /// delegate which will be called when ever we found a new Mailbox
        /// </summary>
        /// <param name="p_objEntity"></param>
        internal delegate void MailBoxDataFound(DataEntity.MailBox p_objEntity);

        /// <summary>
        /// delegat for MailDataFound.
        /// </summary>
        /// <param name="p_MailObj">Mail Object</param>
        internal delegate void MailDataFound(object p_MailObj);

        /// <summary>
        /// delegat For ReadingFile.
        /// </summary>
        /// <param name="p_FileName">FileName</param>
        /// <param name="p_ReaderId">Reader Id</param>
        internal delegate void ReadingFile(string p_FileName, string p_ReaderId);

        /// <summary>
        /// delegat For getPercentage.
        /// </summary>
        /// <param name="p_Per">Percentage</param>
        internal delegate void getPercentage(int p_Per);

        /// <summary>
        /// delegat For ItemFound.
        /// </summary>
        /// <param name="p_MessageItem">Message item</param>
        internal delegate void ItemFound(TORTEZA.SysMessagingItems.GenericMessageItem p_MessageItem);
        #endregion

        #region events for delegates
        /// <summary>
        /// Event handler for FolderEvent
        /// </summary>
        internal event FolderFound OnFolderFound;
        /// <summary>
        /// Event handler for MailBoxDataFound
        /// </summary>
        internal event MailBoxDataFound OnMailBoxDataFound;
        /// <summary>
        /// Event handler for MailDataFound
        /// </summary>
        internal event MailDataFound OnMailDataFound;
        /// <summary>
        /// Event handler for OngetPercentage.
        /// </summary>
        internal event getPercentage OngetPercentage;
        /// <summary>
        /// Event handler for OnFileReading.
        /// </summary>
        internal event ReadingFile OnFileReading;
        /// <summary>
        /// Event handler for OnewItemFound.
        /// </summary>
        internal event ItemFound OnItemFound;
        /// <summary>
        /// Event handler for FolderCompletion
        /// </summary>
        internal event FolderCompletion OnFolderCompletion;

        #endregion

        #region Variable Declarations
        private const string CLASS_NAME = "ReaderManager";
        private Logger.ExceptionLogger m_LogFileObj;
        private Hashtable m_ReadersListObj;
        private bool m_IsAdvancedScanCompleted;

        ///This flag indicates whether LN session is initialized or not.
        private bool m_IsLNSessionIntialized;
        /// <summary>
        /// lock for resolving dispose issue
        /// </summary>
        private object m_LockObj;

        #endregion
    }
}
