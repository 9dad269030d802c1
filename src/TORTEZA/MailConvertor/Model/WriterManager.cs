/*
 * Routes mail items to pluggable writer objects and reports each item's result through events.
 * InitializeDll picks a writer kind from the output extension and gets an IWriter from a separate
 * manager. It subscribes to that writer's success and failure events and stores the writer in a
 * Hashtable under the string ID the writer reports. AddFolder, AddItem and CloseFile look the
 * writer up by that ID, so for writer-based formats InitializeDll must be called first and its ID
 * passed back. AddItem hands PST and NSF output to the writer and copies EML items straight from
 * their existing .eml files. For the other formats it first builds a per-item folder and file
 * name, then hands the item to the writer. Every internal method catches and logs its own
 * exceptions, so callers see failure only as an empty ID, a false copy result, a failure event or
 * nothing.
 */
using System;
using System.IO;
using System.Configuration;
using TORTEZA.Writer;
using Logger;
using TORTEZA.SysMessagingItems;
using TORTEZA.MailConvertor.Common;
using System.Reflection;
using TORTEZA.Writer.SysWriterCommon;
using System.Collections;
using TORTEZA.WriterManager;
namespace TORTEZA.MailConvertor.Model
{
    /// <summary>
    /// This class is used to manage the Writer assemblies. 
    /// The class depends on reflection to invoke the Writer dlls, IWritter and IWritterFactory interface pluggable components
    /// </summary>
    internal class WriterManager
    {
        #region Private Const

        /// <summary>
        /// Passed to the ExceptionLogger constructor and as the source name of every LogError call,
        /// so log entries from this class can be told apart.
        /// </summary>
        private const string CLASS_NAME = "WriterManager";
                    
        #endregion

        #region private variables

        //private variables
        private bool m_IsExporter;
        /// <summary>
        /// The one logger for this instance; every catch block reports here instead of rethrowing.
        /// </summary>
        private ExceptionLogger m_LogFileObj;
        /// <summary>
        /// Maps the writer ID string returned by InitializeDll to its IWriter. Entries are added
        /// only in InitializeDll and read through getWriterObjFromHashTable, where an unknown ID
        /// reads back as null.
        /// </summary>
        private Hashtable m_WriterListObj;
        /// <summary>
        /// Held in InitializeDll while a writer is created through the external manager and while
        /// it is added to the table, so these two steps never run at the same time on one instance.
        /// </summary>
        private object m_LockObj;
        #endregion

        #region public Delegates
        /// <summary>
        /// Signature of the success notification. The ExportedItem carries folder path, reader ID,
        /// item type and source EML path.
        /// </summary>
        internal delegate void ItemExported(ExportedItem p_ItemObj);
       
        /// <summary>
        /// Signature of the failure notification. For writer failures the ExportedItem also carries
        /// the error message and subject.
        /// </summary>
        internal delegate void ItemExportFailure(ExportedItem p_ItemObj);

        internal delegate void ExportDriveFull();
        #endregion

        #region events

        /// <summary>
        /// Raised once per item written, either from a writer's success event or after AddItem
        /// copies an EML file.
        /// </summary>
        internal event ItemExported OnItemExported;

        /// <summary>
        /// Raised once per item not written, either from a writer's failure event or when an EML
        /// copy returns false.
        /// </summary>
        internal event ItemExportFailure OnItemExportFailure;

        internal event ExportDriveFull OnExportDriveFull;
        #endregion
                

        #region Constructor

        /// <summary>
        /// Creates a manager with an empty writer table. Only writers created later through
        /// InitializeDll can be found by the other methods.
        /// </summary>
        internal WriterManager()
        {
            m_IsExporter = false;
            m_LogFileObj = new ExceptionLogger(CLASS_NAME);
            m_WriterListObj = new Hashtable();
            m_LockObj = new Object();
        }
        
        #endregion


        #region public methods

        #region private events for reader

        void IWriter_OnExportDriveFull()
        {
        }

        void ExporterObj_eDriveFullInfo()
        {
            try
            {
                if (OnExportDriveFull != null)
                {
                    OnExportDriveFull();
                }
            }
            catch (Exception ex)
            {
                m_LogFileObj.LogError(CLASS_NAME, "ExporterObj_eDriveFullInfo", ex);
            }
        }
        
        /// <summary>
        /// This event fires when each item export fails
        /// </summary>
        /// <param name="p_objItemInfo"></param>
        void IWriter_OnExportFailure(TORTEZA.Writer.ItemInfo p_objItemInfo)
        {
            // Handler subscribed in InitializeDll to each writer's failure event. It copies the
            // writer's ItemInfo, including error message and subject, into a new ExportedItem and
            // forwards it to OnItemExportFailure. A null argument or a throwing subscriber is
            // caught and logged, so nothing propagates back into the writer.
            ExportedItem objExportedItem = new ExportedItem();
            ItemInfo objItem;
            try
            {


                objItem = p_objItemInfo;

                objExportedItem.FolderPath = objItem.FolderPath;
                objExportedItem.ReaderID = objItem.ReaderID;
                objExportedItem.ErrorMsg = objItem.ErrorMsg;
                objExportedItem.Subject = objItem.Subject;
                objExportedItem.Type = objItem.Type;
                objExportedItem.EmlPath = objItem.EmlPath;
                if (OnItemExportFailure != null)
                {
                    OnItemExportFailure(objExportedItem);
                }
            }
            catch (Exception ex)
            {
                m_LogFileObj.LogError(CLASS_NAME, "IWriter_OnExportFailure", ex);
            }
            finally
            {
                objExportedItem = null;
                objItem = null;
                p_objItemInfo = null;
            }
        }

        void IWriter_OnExportSuccess(TORTEZA.Writer.ItemInfo p_objItemInfo)
        {
            // Handler for each writer's success event. Only folder path, reader ID, type and EML
            // path are copied, so ErrorMsg and Subject keep their defaults for successful items.
            // Exceptions from subscribers are logged here and do not reach the writer.
            ExportedItem objExportedItem=new ExportedItem();
            try
            {
                objExportedItem.FolderPath = p_objItemInfo.FolderPath;
                objExportedItem.ReaderID = p_objItemInfo.ReaderID;
                objExportedItem.Type = p_objItemInfo.Type;
                objExportedItem.EmlPath = p_objItemInfo.EmlPath;
                if (OnItemExported != null)
                {
                    OnItemExported(objExportedItem);
                }
            }
            catch (Exception ex)
            {
                m_LogFileObj.LogError(CLASS_NAME, "IWriter_OnExportSuccess", ex);
            }
        }
        #endregion
        #region pulgin methods
        /// <summary>
        /// Creates one writer for an output file and returns its ID, or an empty string when no
        /// writer was made. p_DllPath and p_Factory go to the external manager. p_DestPath, p_Size
        /// and p_IsHtml fill the writer's create parameters, which always use Mode.Create.
        /// </summary>
        internal string InitializeDll(string p_DllPath,
                                    string p_DestPath,
                                    long p_Size,
                                    bool p_IsHtml,
                                    string p_Extension,
                                    string p_Factory)
        {
            // Stays empty on these paths: an unknown extension, the EML kind, a null writer, or an
            // exception before the ID is assigned.
            string strWriterID = String.Empty;
            IWriter objWriter = null;
            CreateWriterParams objParams = null;
            try
            {
                

                objParams = new CreateWriterParams();
                objParams.p_strPath = p_DestPath;
                objParams.objMode = TORTEZA.Writer.SysWriterCommon.Mode.Create;
                objParams.IsHtml = p_IsHtml;
                objParams.SizeLimit = p_Size;
                // getWriterType returns a boxed WriterDllTypes, or null for an unmapped extension;
                // the null check keeps the cast below from throwing. Matching is exact and
                // case-sensitive, so ".PST" gives null and an empty ID.
                object objtype = getWriterType(p_Extension);
                if (objtype != null)
                {
                    TORTEZA.MailConvertor.Common.WriterDllTypes enumWriterType = (TORTEZA.MailConvertor.Common.WriterDllTypes)objtype;
                    switch (enumWriterType)
                    {
                        case TORTEZA.MailConvertor.Common.WriterDllTypes.IWriter:
                            // For PST output the caller's size limit is replaced by the MaxPSTSize
                            // app setting. A missing key gives a null string, which
                            // Convert.ToInt32 turns into 0. A non-numeric value throws and is
                            // logged, and the ID stays empty.
                            if (p_Extension.Equals(".pst"))
                            {
                                int intPSTSIZE = Convert.ToInt32(ConfigurationManager.AppSettings["MaxPSTSize"]);
                                objParams.SizeLimit = intPSTSIZE;
                            }

                                object[] objWriterConParams = new object[] { objParams };

                                // The external manager receives the assembly path, the factory
                                // name and a one-element argument array holding the create
                                // parameters. A null result skips registration and leaves the ID
                                // empty.
                                TORTEZA.WriterManager.WriterManager objManager = new TORTEZA.WriterManager.WriterManager();
                                lock (m_LockObj)
                                {
                                    objWriter = (IWriter)objManager.GetWriter(p_DllPath, p_Factory, objWriterConParams);
                                }
                                if (objWriter != null)
                                {
                                    // Subscriptions are made before the writer is stored, so every
                                    // item added later reports through this manager's own events.
                                    objWriter.OnExportSuccess +=new TORTEZA.Writer.ExportSuccess(IWriter_OnExportSuccess);
                                    objWriter.OnExportFailure +=new TORTEZA.Writer.ExportFailure(IWriter_OnExportFailure);
                                    objWriter.OnExportDriveFull +=new TORTEZA.Writer.ExportDriveFull(IWriter_OnExportDriveFull);
                                    // The writer supplies its own ID. Its string form is the table
                                    // key that callers must pass back to AddFolder, AddItem and
                                    // CloseFile.
                                    strWriterID = objWriter.GetWriterID().ToString();
                                    lock (m_LockObj)
                                    {
                                        // Hashtable.Add throws on a duplicate key. The catch logs
                                        // it, but strWriterID was already set, so the duplicate ID
                                        // is still returned while the table keeps the earlier
                                        // writer.
                                        m_WriterListObj.Add(strWriterID, objWriter);
                                    }
                                }
                            break;
                        default:
                            // Reached for the EML kind. AddItem produces EML output by copying
                            // files, with no writer, so no ID is issued.
                            strWriterID = string.Empty;
                            break;
                    }
                }

            }
            catch (Exception ex)
            {
                m_LogFileObj.LogError(CLASS_NAME, "initializeDll", ex);
            }
            return strWriterID;
        }

        /// <summary>
        /// Maps an output extension to the kind of writer that produces it. Every listed extension
        /// except .eml maps to IWriter, and .eml maps to EML. Anything else, including null and
        /// upper-case forms, returns null; a switch on a null string takes the default branch
        /// without throwing.
        /// </summary>
        private object getWriterType(string p_Extension)
        {
            try
            {
                switch (p_Extension)
                {
                    case ".nsf":
                        return TORTEZA.MailConvertor.Common.WriterDllTypes.IWriter;
                    case ".pst":
                        return TORTEZA.MailConvertor.Common.WriterDllTypes.IWriter;
                    case ".pdf":
                        return TORTEZA.MailConvertor.Common.WriterDllTypes.IWriter;
                    case ".msg":
                        return TORTEZA.MailConvertor.Common.WriterDllTypes.IWriter;
                    case ".html":
                        return TORTEZA.MailConvertor.Common.WriterDllTypes.IWriter;
                    case ".eml":
                        return TORTEZA.MailConvertor.Common.WriterDllTypes.EML;
                    case ".tiff":
                        return TORTEZA.MailConvertor.Common.WriterDllTypes.IWriter;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                m_LogFileObj.LogError(CLASS_NAME, "getWriterType", ex);
            }
            return null;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="p_Folder"></param>
        /// <param name="p_WriterID"></param>
        internal void AddFolder(object p_Folder, string p_WriterID)
        {
            // Passes a folder to the writer registered under p_WriterID. p_Folder must be a
            // Folder. A wrong type, or an unknown ID that reads back as null, throws inside the
            // try and is only logged, so the caller gets no signal.
            IWriter objIWriter = null;
            try
            {
                Folder objFolder = (Folder)p_Folder;

                objIWriter = (IWriter)getWriterObjFromHashTable(p_WriterID);
                objIWriter.AddFolder(objFolder);
            }
            catch (Exception ex)
            {
                m_LogFileObj.LogError(CLASS_NAME, "AddFolder", ex);
            }

        }
        /// <summary>
        /// This method will pass the messgae items to respective writer dll for each folder
        /// </summary>
        /// <param name="p_ConversionParmsObj">
        /// folder, message item, destination, extension and writer id of the item to be written
        /// </param>
        internal void AddItem(ConversionParams p_ConversionParmsObj)
        {
            // Writes one item, choosing a path by target extension: container formats (.nsf and
            // .pst) through the writer, .eml by copying the existing file, and the remaining
            // formats through the writer with a per-item folder and file name. When FolderObj is
            // null, nothing happens and no event is raised.
            Folder objFolder = null;
            GenericMessageItem objGenericMesgItem = null;
            string strDestionationPath = string.Empty;
            string strExtension = string.Empty;
            string strWriterID = string.Empty;
            string strSourceExtension = string.Empty;
            object objWriter = null;
            IWriter iWriterObj = null;
            string strFolderPath = string.Empty;
            string strDestFile = string.Empty;
            string strReaderId = string.Empty;
            Folder objValidFolder = new Folder();
            CreateParams objCreateParams = null;
            bool isitemadded = false;
            
            try
            {

                // A null p_ConversionParmsObj throws on this first read, and the catch logs it.
                objFolder = p_ConversionParmsObj.FolderObj;
                objGenericMesgItem = p_ConversionParmsObj.MesasgeItems;
                strDestionationPath = p_ConversionParmsObj.DestionationPath;
                strExtension = p_ConversionParmsObj.Extension;
                strWriterID = p_ConversionParmsObj.WriterID;
                strSourceExtension = p_ConversionParmsObj.SrcExtension;
                int intConvnetionType = p_ConversionParmsObj.ConventType;
                strDestFile = p_ConversionParmsObj.DestFile;

                if (objFolder != null)
                {
                    // The lookup returns null for an unknown ID, such as the empty ID an EML job
                    // gets from InitializeDll. The writer branches then throw on iWriterObj and
                    // log; the EML branch never uses the writer.
                    objWriter = getWriterObjFromHashTable(strWriterID);
                    strFolderPath = objFolder.m_folderPath;
                    // The leading separator is removed so the path can be joined under a
                    // destination directory and trimmed by getValidFolderPath without an empty
                    // first segment. Example: "\Inbox\Work" becomes "Inbox\Work".
                    strFolderPath = strFolderPath.TrimStart(Path.DirectorySeparatorChar); //Setting \ to empty
                    // The reader ID comes from the folder's mailbox ID. A null link in that chain
                    // throws, and the item is skipped after logging.
                    strReaderId = objFolder.m_objFolderID.m_objMailboxId.m_strReaderID;
                    iWriterObj = objWriter as IWriter;
                    #region Developing Output for Format PST
                    // Container output takes folders and items through the writer, so no per-item
                    // file name or directory is built here. Contains is used, so any extension
                    // string that includes ".nsf" or ".pst" lands here.
                    if (strExtension.ToLower().Contains(".nsf") || strExtension.ToLower().Contains(".pst"))
                    {                          

                        // Only when the source is itself a PST, OST or EDB store is a copy of the
                        // folder made with a rewritten path, so the caller's Folder keeps its
                        // original path. Other sources pass their Folder as is.
                        if (!string.IsNullOrEmpty(strSourceExtension) && (strSourceExtension.ToLower().Contains("pst") || strSourceExtension.ToLower().Contains("ost") || strSourceExtension.ToLower().Contains("edb")))
                        {
                            objValidFolder.m_FolderType = objFolder.m_FolderType;
                            objValidFolder.m_objFolderID = objFolder.m_objFolderID;
                            objValidFolder.m_parentFolderID = objFolder.m_parentFolderID;
                            objValidFolder.m_strFolderName = objFolder.m_strFolderName;
                            objValidFolder.m_strMailboxName = objFolder.m_strMailboxName;
                            // The writer's runtime type decides, in getValidFolderPath, whether
                            // leading mailbox levels are trimmed.
                            Type t = iWriterObj.GetType();
                            objValidFolder.m_folderPath = getValidFolderPath(strFolderPath, strSourceExtension, t);
                        }
                        else
                        {
                            objValidFolder = objFolder;
                        }
                        objCreateParams = new CreateParams();
                        objCreateParams.objGenericMsgItem=objGenericMesgItem;
                        // Only the message item is set in CreateParams; the output path was given
                        // to the writer in InitializeDll.
                        isitemadded=iWriterObj.AddItem(objValidFolder,objCreateParams);
                    }
                    #endregion
                    #region Developing output for seperate files i.e for EML and MSG
                    else
                    {
                        string strEmlFileName = string.Empty;
                        string strItemPath = string.Empty;
                        string strItemSubject = string.Empty;

                        // Per-file formats write under a directory named after the destination
                        // file without its extension. Example: destination D:\Out and DestFile
                        // Export.dat give D:\Out\Export.
                        strDestionationPath = strDestionationPath + (System.IO.Path.DirectorySeparatorChar) + Path.GetFileNameWithoutExtension(strDestFile);
                        // createDestinationPath cleans and creates the item's folder under that
                        // directory, or falls back to a shared CDTPL folder when the full path
                        // would be too long.
                        strItemPath = createDestinationPath(strDestionationPath, strFolderPath);
                        // Builds the file name from the naming convention; strItemSubject receives
                        // the item's subject as a side result.
                        strEmlFileName = getFileNameFromConvention(intConvnetionType, objGenericMesgItem, ref strItemSubject);

                        #region Write EML header and body
                        if (strExtension.ToLower().Contains(".eml"))
                        {
                            // Only Mail items are copied for EML output. Other item classes fall
                            // through the switch and produce neither a file nor an event.
                            switch (objGenericMesgItem.m_objIPMClassType)
                            {
                                case TORTEZA.SysMessagingItems.IPMClassType.Mail:
                                    {
                                        Mail objMail = (Mail)objGenericMesgItem;
                                        // The .eml file already on disk for this mail is reused.
                                        // No writer is involved, so the result events are raised
                                        // here instead of by a writer.
                                        string strEmlPath = objMail.m_strEMLFilePath;
                                        isitemadded = copyEml(strEmlPath, strItemPath, strEmlFileName, strDestionationPath);

                                        ExportedItem objExpItem = new ExportedItem();
                                        objExpItem.FolderPath=strFolderPath;
                                        objExpItem.ReaderID = strReaderId;
                                        // Every copied EML is reported with type NOTE.
                                        objExpItem.Type = MailConvertor.Common.ItemType.NOTE;
                                        objExpItem.EmlPath = strEmlPath;
                                        if (isitemadded)
                                        {
                                            if (OnItemExported != null)
                                            {
                                                OnItemExported(objExpItem);
                                            }
                                        }
                                        else
                                        {
                                            // No failure reason is passed on; every false result
                                            // from copyEml has already been logged there.
                                            objExpItem.ErrorMsg   = "";
                                            if (OnItemExportFailure != null)
                                            {
                                                OnItemExportFailure(objExpItem);
                                            }
                                        }
                                        break;
                                    }
                            }
                        }
                        #endregion
                        #region Write MSG, HTML, PDF or TIFF
                        else if (!strExtension.ToLower().Contains(".msg") || objGenericMesgItem.m_objIPMClassType == TORTEZA.SysMessagingItems.IPMClassType.Mail)
                        {
                            objCreateParams = new CreateParams();
                            objCreateParams.DestinationFileNameWithoutExtension = strEmlFileName;
                            objCreateParams.DestinationFolderPath = strItemPath;
                            objCreateParams.objGenericMsgItem = objGenericMesgItem;
                            // The writer gets a scratch folder under the application data path and
                            // the job directory as a shorter base path. Every header, image and
                            // attachment display option is switched on, with attachments in their
                            // own folder.
                            objCreateParams.TempStorageFolderPath = TORTEZA.MailConvertor.Common.MessageClass.AppDataPath + Path.DirectorySeparatorChar + "TempFolder";
                            objCreateParams.ShortFolderPath = strDestionationPath;
                            objCreateParams.ShowAttachment = true;
                            objCreateParams.ShowCC = true;
                            objCreateParams.ShowDate = true;
                            objCreateParams.ShowImages = true;
                            objCreateParams.ShowReceiver = true;
                            objCreateParams.ShowSender = true;
                            objCreateParams.ShowSubject = true;
                            objCreateParams.CreateSeperateFolderForAttachment = true; 
                            // Unlike the container branch, the original Folder is passed; the file
                            // name and item folder in CreateParams decide where the writer puts
                            // the output.
                            isitemadded = iWriterObj.AddItem(objFolder, objCreateParams);
                        }
                        #endregion
                    }
                    #endregion

                }
            }
            catch (Exception ex)
            {
                m_LogFileObj.LogError(CLASS_NAME, "AddItem", ex);
            }
            finally
            {
                objFolder = null;
                objGenericMesgItem = null;
                strDestionationPath = null;
                strExtension = null;
                strWriterID = null;
                strSourceExtension = null;
                objWriter = null;
                iWriterObj = null;
                strFolderPath = null;
                strReaderId = null;
                objValidFolder = null;
                objCreateParams = null;
            }

        }

        /// <summary>
        /// Releases the writer for p_WriterID when the extension maps to the IWriter kind; EML jobs
        /// have nothing to release. An unmapped extension makes getWriterType return null, and
        /// unboxing that null to WriterDllTypes throws. That case and an unknown ID are only
        /// logged. The table entry stays after Release.
        /// </summary>
        internal void CloseFile(string p_WriterExtension, string p_WriterID)
        {
            try
            {
                WriterDllTypes enumWriterType = (WriterDllTypes)getWriterType(p_WriterExtension);
                switch (enumWriterType)
                {
                    case WriterDllTypes.IWriter:
                        IWriter objWriter = (IWriter)getWriterObjFromHashTable(p_WriterID);
                        objWriter.Release();
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                m_LogFileObj.LogError(CLASS_NAME, "CloseFile", ex);
            }
            finally
            {
            }
        }

        #endregion

        #endregion

        #region private methods

        /// <summary>
        /// This method trims the leading mailbox levels from the folder path when the items are written by the PST writer
        /// </summary>
        /// <param name="FolderPath">
        /// Source folder path of the items
        /// </param>
        /// <param name="SourceExtension">
        /// Type of the source data
        /// </param>
        /// <param name="DestType">
        /// Type of the writer object
        /// </param>
        /// <returns></returns>
        private string getValidFolderPath(string FolderPath, string SourceExtension, Type DestType)
        {
            // Starts as the input, so an empty path, a null type, or a source or writer that
            // doesn't match comes back unchanged.
            string strFolderPath = FolderPath;
            try
            {
                if (!string.IsNullOrEmpty(FolderPath))
                {
                    if (DestType != null)
                    {
                        // PST and OST sources lose three leading segments and EDB sources two, but
                        // only for the one writer type matched below. Type.ToString gives the
                        // namespace-qualified name, which is compared without regard to case.
                        if (SourceExtension.Contains("pst") || SourceExtension.Contains("ost"))
                        {
                            if (DestType.ToString().ToLower() == "PSTWriter.RedemptionWriter".ToLower())
                            {
                                // Count 4 drops three segments. Example: "A\B\C\Inbox\Sub\"
                                // becomes "Inbox\Sub" once the trailing separator is trimmed.
                                strFolderPath = getSubstring(FolderPath, '\\', 4);
                            }
                        }
                        else if (SourceExtension.Contains("edb"))
                        {
                            if (DestType.ToString().ToLower() == "PSTWriter.RedemptionWriter".ToLower())
                            {
                                // Count 3 drops two segments. Example: "A\B\Inbox" becomes
                                // "Inbox".
                                strFolderPath = getSubstring(FolderPath, '\\', 3);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                m_LogFileObj.LogError(CLASS_NAME, "GetValidFolderPath", ex);
            }
            finally
            {
                FolderPath = null;
                DestType = null;
                SourceExtension = null;
            }
            return strFolderPath;
        }

        /// <summary>
        /// Drops leading segments split by CharToConsiderForSubstr: three segments for a count of
        /// 4, two for any other count. Each step cuts at the next separator and trims the run of
        /// separators after it, so doubled separators count as one.
        /// </summary>
        private string getSubstring(string SourceStr, char CharToConsiderForSubstr, int numOfOccOfCharToConsiderForSubstr)
        {
            string strString = null;
            try
            {
                strString = SourceStr.TrimStart(CharToConsiderForSubstr); //Setting \ to empty
                // With no separator left after the leading ones are trimmed, nothing is cut.
                // Example: "\Inbox" returns "Inbox".
                if (strString.Contains(CharToConsiderForSubstr.ToString()))
                {
                    strString = strString.Substring(strString.IndexOf(CharToConsiderForSubstr));
                    strString = strString.TrimStart(CharToConsiderForSubstr); //Setting \ to empty
                    strString = strString.Substring(strString.IndexOf(CharToConsiderForSubstr));
                    strString = strString.TrimStart(CharToConsiderForSubstr); //Setting \ to empty
                    if (numOfOccOfCharToConsiderForSubstr == 4)
                    {
                        strString = strString.Substring(strString.IndexOf(CharToConsiderForSubstr));
                        strString = strString.TrimStart(CharToConsiderForSubstr); //Setting \ to empty
                    }
                }
                // Trailing backslashes are always trimmed here, whatever separator was passed in.
                strString = strString.TrimEnd('\\');
                if (strString == string.Empty)
                {
                    // An empty result, such as "A\B\" with count 3 where every segment is removed,
                    // becomes a string of two backslash characters.
                    strString = "\\\\";
                }
            }
            catch (Exception ex)
            {
                // Too few segments make IndexOf return -1 and Substring throw, so the input comes
                // back untouched. Example: "A\B" with count 4.
                strString = SourceStr;
                m_LogFileObj.LogError(CLASS_NAME, "GetSubstring", ex);
            }
            finally
            {
                SourceStr = null;
            }

            return strString;
        }

       /// <summary>
       /// Builds a file name from the item's sent time, sender and subject according to the
       /// convention code, and also returns the subject through p_ItemSubject. On a caught
       /// exception, such as a null p_MailItem or a failed cast, the partly built name, often
       /// empty, is returned.
       /// </summary>
       private string getFileNameFromConvention(int p_ConvnetionType, GenericMessageItem p_MailItem, ref string p_ItemSubject)
        {

            string strFileName = string.Empty;
            // Item classes not listed below keep the current time, an empty sender and the
            // caller's subject, so every convention still yields a name.
            DateTime objSentTime=System.DateTime.Now;
            string strSender=string.Empty;
            try
            {
                switch (p_MailItem.m_objIPMClassType)
                {
                    case TORTEZA.SysMessagingItems.IPMClassType.Appointment:
                        TORTEZA.SysMessagingItems.AppointmentItem objAppointmntItem = (TORTEZA.SysMessagingItems.AppointmentItem)p_MailItem;
                        objSentTime = objAppointmntItem.SentOn;
                        p_ItemSubject = objAppointmntItem.Subject;
                        // Each class falls back to the sender's address when the display name is
                        // empty. Both may be null, which string concatenation treats as empty.
                        if (string.IsNullOrEmpty(objAppointmntItem.SenderName))
                            strSender = objAppointmntItem.SenderEmailAddress;
                        else
                        strSender = objAppointmntItem.SenderName;
                        break;
                    case TORTEZA.SysMessagingItems.IPMClassType.Mail:
                        TORTEZA.SysMessagingItems.Mail objMailItem = (TORTEZA.SysMessagingItems.Mail)p_MailItem;
                        objSentTime = objMailItem.SentOn;
                        p_ItemSubject = objMailItem.Subject;
                        if (string.IsNullOrEmpty(objMailItem.SenderName))
                            strSender = objMailItem.SenderEmailAddress;
                        else
                            strSender = objMailItem.SenderName;
                        break;
                    case TORTEZA.SysMessagingItems.IPMClassType.Journal:
                        TORTEZA.SysMessagingItems.JournalItem objJournalItem = (TORTEZA.SysMessagingItems.JournalItem)p_MailItem;
                        objSentTime = objJournalItem.SentOn;
                        p_ItemSubject = objJournalItem.Subject ;
                        if (string.IsNullOrEmpty(objJournalItem.SenderName))
                            strSender = objJournalItem.SenderEmailAddress;
                        else
                            strSender = objJournalItem.SenderName;
                        break;
                    case TORTEZA.SysMessagingItems.IPMClassType.Note:
                        TORTEZA.SysMessagingItems.NoteItem objNoteItem = (TORTEZA.SysMessagingItems.NoteItem)p_MailItem;
                        objSentTime = objNoteItem.SentOn;
                        p_ItemSubject = objNoteItem.Subject ;
                        if (string.IsNullOrEmpty(objNoteItem.SenderName))
                            strSender = objNoteItem.SenderEmailAddress;
                        else
                            strSender = objNoteItem.SenderName;
                        break;
                    case TORTEZA.SysMessagingItems.IPMClassType.Task:
                        TORTEZA.SysMessagingItems.TaskItem objTaskItem = (TORTEZA.SysMessagingItems.TaskItem)p_MailItem;
                        objSentTime = objTaskItem.SentOn;
                        p_ItemSubject = objTaskItem.Subject ;
                        if (string.IsNullOrEmpty(objTaskItem.SenderName))
                            strSender = objTaskItem.SenderEmailAddress;
                        else
                            strSender = objTaskItem.SenderName;
                        break;
                    case TORTEZA.SysMessagingItems.IPMClassType.Contact:
                        TORTEZA.SysMessagingItems.ContactItem objContactItem = (TORTEZA.SysMessagingItems.ContactItem)p_MailItem;
                        objSentTime = objContactItem.SentOn;
                        p_ItemSubject = objContactItem.Subject ;
                        if (string.IsNullOrEmpty(objContactItem.SenderName))
                            strSender = objContactItem.SenderEmailAddress;
                        else
                            strSender = objContactItem.SenderName;
                        break;
                    default:
                        break;
                }
                // Each pattern joins its parts with "_". For example, Date_YYYYMMDD_FrSub gives
                // the date as yyyy-MM-dd, then the sender, then the subject. An unknown value
                // gives the subject alone.
                switch ((TORTEZA.MailConvertor.Common.ConventionType)p_ConvnetionType)
                {
                    case TORTEZA.MailConvertor.Common.ConventionType.SubDaTe_DDMMYYYY:
                        // Example: subject Report sent on 5 March 2021 gives Report_05-03-2021.
                        strFileName = p_ItemSubject + "_" + objSentTime.ToString("dd-MM-yyyy");
                        break;
                    case TORTEZA.MailConvertor.Common.ConventionType.Date_DDMMYYYY_FrSub:
                        strFileName = objSentTime.ToString("dd-MM-yyyy") + "_" + strSender + "_" + p_ItemSubject;
                        break;
                    case TORTEZA.MailConvertor.Common.ConventionType.Date_MMDDYYYY_SubFr:
                        strFileName = objSentTime.ToString("MM-dd-yyyy") + "_" + p_ItemSubject + "_" + strSender;
                        break;
                    case TORTEZA.MailConvertor.Common.ConventionType.Date_YYYYMMDD_FrSub:
                        strFileName = objSentTime.ToString("yyyy-MM-dd") + "_" + strSender + "_" + p_ItemSubject;
                        break;
                    case TORTEZA.MailConvertor.Common.ConventionType.FrSubDate_DDMMYYYY:
                        strFileName = strSender + "_" + p_ItemSubject + "_" + objSentTime.ToString("dd-MM-yyyy");
                        break;
                    case TORTEZA.MailConvertor.Common.ConventionType.FrSubDate_YYYYMMDD:
                        strFileName = strSender + "_" + p_ItemSubject + "_" + objSentTime.ToString("yyyy-MM-dd");
                        break;
                    default:
                        strFileName = p_ItemSubject;
                        break;
                }
                // Characters invalid in file names become "_", so "Re: a/b" turns into "Re_ a_b".
                // Only a null or empty result becomes Empty_Subject; a dated convention with an
                // empty subject still gives a name such as 05-03-2021__.
                strFileName = removeInvalidCharsFromFileName(strFileName);
                if (string.IsNullOrEmpty(strFileName))
                    strFileName = "Empty_Subject";
            }
            catch (Exception ex)
            {
                m_LogFileObj.LogError(CLASS_NAME, "getFileNameFromConvention", ex);
            }
            return strFileName;
        }

       /// <summary>
       /// Returns the directory for an item's file and creates it if needed. p_PathToCreate is the
       /// item's folder path relative to p_DestinationPath. When the joined path exceeds
       /// MessageClass.PathLimit, all such items share one CDTPL folder directly under
       /// p_DestinationPath. On an exception the partly built path is returned and may not exist.
       /// </summary>
       private string createDestinationPath(string p_DestinationPath, string p_PathToCreate)
        {
            string strPath = string.Empty;

            try
            {
                    // Cleaning replaces characters one for one, so it doesn't change the length
                    // tested below.
                    strPath = removeInvalidCharsFromFilePath(p_PathToCreate);
                    strPath = p_DestinationPath + Path.DirectorySeparatorChar + strPath;
                    if (strPath.Length > MessageClass.PathLimit)
                    {
                        //Path length is bigger than that allowed that is 260
                        strPath = p_DestinationPath + Path.DirectorySeparatorChar + "CDTPL";
                        // Directory.CreateDirectory also creates missing parent folders.
                        if (!Directory.Exists(strPath))
                            Directory.CreateDirectory(strPath);
                    }
                    else
                    {
                        // The whole path is cleaned again. The drive part before the first
                        // separator is kept, so "C:" keeps its colon.
                        strPath = removeInvalidCharsFromFilePath(strPath);
                       
                        if (!Directory.Exists(strPath))
                        Directory.CreateDirectory(strPath);
                    }
            }
            catch (Exception ex)
            {
                m_LogFileObj.LogError(CLASS_NAME, "createDestinationPath", ex);
            }
            return strPath;
        }

        /// <summary>
        /// Returns the writer stored under p_WriterId, or null when the table is empty or has no
        /// such key. A null key makes Hashtable.ContainsKey throw ArgumentNullException; the catch
        /// turns that into null as well.
        /// </summary>
        private object getWriterObjFromHashTable(string p_WriterId)
        {
            object objValue = null;
            try
            {
                if (m_WriterListObj.Count != 0)
                {
                    if (m_WriterListObj.ContainsKey(p_WriterId))
                    {
                        objValue = m_WriterListObj[p_WriterId];
                    }
                }
            }
            catch (Exception ex)
            {
                objValue = null;
                m_LogFileObj.LogError(CLASS_NAME, "getWriterObj", ex);
            }
            return objValue;
        }

        private object createInstance(string p_DllPATH, object[] p_objParams)
        {
            object objWriterObj = null;
            try
            {
                if (p_objParams == null)
                {
                    throw new Exception("source and destination path is null");
                }
                if (File.Exists(p_DllPATH))
                    objWriterObj = getWriter(p_DllPATH, p_objParams);
                else
                    throw new Exception("unable to find dll at location '" + p_DllPATH + "'");
            }
            catch (Exception ex)
            {
                m_LogFileObj.LogError(CLASS_NAME, "createInstance", ex);
            }
            return objWriterObj;
        }

        private object getWriter(string p_dllPath, object[] p_objParams)
        {
            Assembly objAssy = null;
            try
            {

                if (!File.Exists(p_dllPath))
                {
                    m_LogFileObj.LogError(CLASS_NAME, "getReader", MailConvertorExceptions.DllNotFound);
                    return null;
                }
                try
                {
                    objAssy = Assembly.LoadFile(p_dllPath);
                }
                catch (Exception ex)
                {
                    m_LogFileObj.LogError(CLASS_NAME, "getReader", ex);
                }

                Type[] Types = objAssy.GetTypes();
                foreach (Type type in Types)
                {
                    try
                    {
                        if (!type.IsInterface & type.IsClass)
                        {
                            if (checkBaseType(type))
                            {
                                    if (type.BaseType != null && (type.BaseType.IsAbstract))
                                    {
                                            object objRetType = process(type, "CreateInstance", p_objParams);
                                            return objRetType;
                                    }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        m_LogFileObj.LogError(CLASS_NAME, "getReader", ex);
                    }
                }
            }
            catch (Exception ex)
            {
                m_LogFileObj.LogError(CLASS_NAME, "getReader", ex);
            }
            finally
            {
                objAssy = null;
            }
            return null;
        }

        private bool checkBaseType(Type p_typeObj)
        {
            try
            {
                if (p_typeObj != null)
                {
                    if (p_typeObj.BaseType != null)
                    {
                        if (p_typeObj.BaseType.Name.ToLower().CompareTo("object") != 0)
                        {
                            if (p_typeObj.BaseType.Name.CompareTo("IWriterFactory") == 0)
                                return true;
                            else
                                return checkBaseType(p_typeObj.BaseType);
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
            catch (Exception ex)
            {
                m_LogFileObj.LogError(CLASS_NAME, "checkBaseType", ex);
            }
            return false;
        }

        private void chekForIExportType(Type p_Type)
        {
            try
            {
            }
            catch (Exception ex)
            {
                m_LogFileObj.LogError(CLASS_NAME, "chekForIExportType", ex);
            }
        }

        /// <summary>
        /// Copies a mail's existing .eml file into the item folder under the name built by the
        /// caller, and returns true only once File.Copy succeeds. A missing source, an empty name
        /// or an empty cleaned path is logged as information and returns false. Any exception is
        /// logged and returns false.
        /// </summary>
        private bool copyEml(string p_EmlPath, string p_ItemDestionationPath, string p_EmlFileName, string p_DestinationPath)
        {
            string strDestionationPath = string.Empty;
            bool bResult = false;
            string strEmlFileName = string.Empty;          
            // Next suffix number for name clashes, shared by both branches below and starting at 1
            // on each call.
            int i = 1;
            try
            {

                if (File.Exists(p_EmlPath))
                {
                    p_EmlFileName = removeInvalidCharsFromFileName(p_EmlFileName);
                    strEmlFileName = p_EmlFileName;
                    if (!string.IsNullOrEmpty(strEmlFileName))
                    {
                        strEmlFileName = strEmlFileName + ".eml";
                        // The length test is made on the item folder plus the bare name, before
                        // ".eml" is added.
                        strDestionationPath = p_ItemDestionationPath + Path.DirectorySeparatorChar + p_EmlFileName;
                        if (strDestionationPath.Length > MessageClass.PathLimit)
                        {
                            // Too long: the file goes to a shared CDTPL folder under the job
                            // directory instead of the item folder.
                            string DestinationPathShort = p_DestinationPath + Path.DirectorySeparatorChar + "CDTPL";
                            if (!Directory.Exists(DestinationPathShort))
                            {
                                Directory.CreateDirectory(DestinationPathShort);
                            }
                            strDestionationPath = DestinationPathShort + Path.DirectorySeparatorChar + p_EmlFileName;
                            strDestionationPath = removeInvalidCharsFromFilePath(strDestionationPath);
                            strDestionationPath = strDestionationPath + ".eml";
                            // Clashing names get a (n) suffix. The suffixed path is built from the
                            // already cleaned name and is not passed through
                            // removeInvalidCharsFromFilePath again.
                            while (File.Exists(strDestionationPath))
                            {
                                string strTempFileName = p_EmlFileName + "(" + i + ").eml";
                                strDestionationPath = DestinationPathShort + Path.DirectorySeparatorChar + strTempFileName;
                                i++;
                            }
                            // If the CDTPL path is still too long, the name is shortened one
                            // character at a time until the path drops below PathLimit or the name
                            // is one character long. The shortened path is rebuilt from the
                            // unsuffixed name without ".eml", and the extension is added back
                            // below.
                            int iLength = p_EmlFileName.Length;
                            if (strDestionationPath.Length > MessageClass.PathLimit)
                            {
                                while (strDestionationPath.Length >= MessageClass.PathLimit)
                                {
                                    if (iLength == 1)
                                    {
                                        break;
                                    }
                                    strDestionationPath = DestinationPathShort + Path.DirectorySeparatorChar + p_EmlFileName.Substring(0, iLength - 1);
                                    iLength = iLength - 1;
                                }
                            }

                            if (!strDestionationPath.EndsWith(".eml"))
                            {
                                strDestionationPath = strDestionationPath + ".eml";
                            }

                            // File.Copy is called without overwrite, so an existing target throws
                            // and the catch returns false.
                            File.Copy(p_EmlPath, strDestionationPath);
                            bResult = true;
                        }
                        else
                        {
                            // Normal length: the whole destination path is cleaned, keeping its
                            // drive prefix, before the extension is added.
                            strDestionationPath = removeInvalidCharsFromFilePath(strDestionationPath);
                           
                            if (!string.IsNullOrEmpty(strDestionationPath))
                            {
                                strDestionationPath = strDestionationPath + ".eml";
                                // Example: if Report.eml exists in the item folder, Report(1).eml
                                // is tried next, then Report(2).eml, until a free name is found.
                                while (File.Exists(strDestionationPath))
                                {
                                    string strTempFileName = p_EmlFileName + "(" + i + ").eml";
                                    strEmlFileName = strTempFileName;
                                    strDestionationPath = p_ItemDestionationPath + Path.DirectorySeparatorChar + strEmlFileName;
                                    i++;
                                }
                                File.Copy(p_EmlPath, strDestionationPath);
                                bResult = true;
                            }
                            else
                            {
                                m_LogFileObj.LogInformation(p_EmlPath + " File path is null");
                            }
                        }
                    }
                    else
                    {
                        m_LogFileObj.LogInformation(p_EmlPath + " File name is null");
                    }
                }
                else
                {
                    m_LogFileObj.LogInformation(p_EmlPath + " File does not exist");
                }
                
            }
            catch (Exception ex)
            {

                m_LogFileObj.LogError(CLASS_NAME, "copyEml", "Destionation Path:" + p_ItemDestionationPath + " FileName:" + p_EmlFileName, ex);
            }
            return bResult;
        }

        /// <summary>
        /// Replaces each character reported by Path.GetInvalidFileNameChars, which includes the
        /// directory separator, with "_". Returns null for null or empty input, and callers treat
        /// that as no name.
        /// </summary>
        private string removeInvalidCharsFromFileName(string p_FileName)
        {

            try
            {
                char[] invalidFileNameChars = Path.GetInvalidFileNameChars();
                if (!string.IsNullOrEmpty(p_FileName))
                {
                    foreach (char invalidFileNameChar in invalidFileNameChars)
                    {
                        p_FileName = p_FileName.Replace(invalidFileNameChar, '_');
                    }

                    return p_FileName;
                }
            }
            catch (Exception ex)
            {
                m_LogFileObj.LogError(CLASS_NAME, "removeInvalidCharsFromFileName", "File :" + p_FileName, ex);
            }
            return null;
        }

        /// <summary>
        /// Replaces invalid path characters with "_", but only after the first directory separator,
        /// so a drive prefix such as "C:" is kept. With no separator, the whole string is cleaned.
        /// "/" is replaced only where it is not the platform's separator.
        /// </summary>
        private string removeInvalidCharsFromFilePath(string p_FilePath)
        {
            string strDriveLetter = string.Empty;
            string strFolderPath = string.Empty;
            char[] invalidPathChars = null;
            try
            {
                // Example: "C:\Out\Re: a?b" splits into "C:" and "\Out\Re: a?b", and the result is
                // "C:\Out\Re_ a_b".
                int intSeparatorIndex = p_FilePath.IndexOf(Path.DirectorySeparatorChar, 0);
                if (intSeparatorIndex < 0)
                {
                    intSeparatorIndex = 0;
                }
                strDriveLetter = p_FilePath.Substring(0, intSeparatorIndex);
                strFolderPath = p_FilePath.Substring(intSeparatorIndex);
                invalidPathChars = Path.GetInvalidPathChars();
                foreach (char invalidFileNameChar in invalidPathChars)
                {
                    strFolderPath = strFolderPath.Replace(invalidFileNameChar, '_');

                }

                //Add specific characters
                strFolderPath = strFolderPath.Replace(@"*", "_");
                strFolderPath = strFolderPath.Replace(@"""", "_");
                strFolderPath = strFolderPath.Replace(@"?", "_");
                if (Path.DirectorySeparatorChar != '/')
                    strFolderPath = strFolderPath.Replace(@"/", "_");
                strFolderPath = strFolderPath.Replace(@">", "_");
                strFolderPath = strFolderPath.Replace(@"<", "_");
                strFolderPath = strFolderPath.Replace(@":", "_");
            }
            catch (Exception ex)
            {
                // A null path makes IndexOf throw. The catch logs it, and the method returns an
                // empty string because both parts are still empty.
                m_LogFileObj.LogError(CLASS_NAME, "removeInvalidCharsFromFilePath", "File :" + p_FilePath, ex);
            }
            return (strDriveLetter + strFolderPath);                      
        }

        private object process(Type p_TypeObj, String p_MethodName, Object[] p_ParameterForMethod)
        {
            Type[] parameterInfo = null;
            MethodInfo method = null;
            ConstructorInfo ctor = null;
            Type type = p_TypeObj;
            object objRetType = null;
            object inStance = null; ;
            int p_Count = 0;
            try
            {
                parameterInfo = new Type[p_ParameterForMethod.GetUpperBound(0) + 1];

                foreach (object obj in p_ParameterForMethod)
                {
                    try
                    {
                        if (obj != null)
                            parameterInfo[p_Count] = obj.GetType();
                        p_Count++;
                    }
                    catch (Exception ex)
                    {
                        m_LogFileObj.LogError(CLASS_NAME, "Process", ex);
                    }
                }

                method = type.GetMethod(p_MethodName, parameterInfo); // CreateInstance

                ctor = type.GetConstructor(System.Type.EmptyTypes);

                inStance = ctor.Invoke(null);
                lock (m_LockObj)
                {
                    objRetType = method.Invoke(inStance, p_ParameterForMethod);
                }
            }
            catch (Exception ex)
            {
                m_LogFileObj.LogError(CLASS_NAME, "Process", ex);
            }
            finally
            {
                method = null;
                ctor = null;
                inStance = null;
                type = null;
                parameterInfo = null;
            }
            return objRetType;
        }


        #endregion
    }
}
