/*
 * Coordinates a mail conversion run between a reader layer that scans source files and a writer
 * layer that writes converted output, and relays their progress to the view through events.
 * ReadFiles scans each source file on the thread pool through BeginScan, which gives every reader
 * ID an item queue with a pause event and records which source path it belongs to; ReadFiles
 * blocks until all scans have signalled. MigrateFolders then, for each selected file, starts a
 * dequeueMailThread that feeds queued items to the writer and an AddFolders thread that asks the
 * reader for the chosen folders' items. Items arrive through ReaderManager_OnItemFound, are
 * filtered by date and enqueued with backpressure. RegisterViewDTO must run before filtering or
 * migration, and ReadFiles and MigrateFolders share m_Events and m_NumBusy, so each must finish
 * before the other starts.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using TORTEZA.MailConvertor.Common;
using TORTEZA.MailConvertor.Model;
using TORTEZA.MailConvertor.Model.DataEntity;
using TORTEZA.MailConvertor.View;
using TORTEZA.MailExaminerCommon;
using TORTEZA.SysMessagingItems;
using Folder = TORTEZA.MailConvertor.Model.DataEntity.Folder;
using Views = TORTEZA.MailConvertor.Common.Views;
using MailDisplayItems = TORTEZA.SysMessagingItems;
using Logger;

// Summary description for Manager
namespace TORTEZA.MailConvertor.Presenter
{    
    using ReaderManager = TORTEZA.MailConvertor.Model.ReaderManager;
    using WriterManager = TORTEZA.MailConvertor.Model.WriterManager;

    /// <summary>
    /// Owns one ReaderManager and one WriterManager for its lifetime and subscribes to their events
    /// in the constructor, so every reader and writer callback in this class runs on whatever
    /// thread those managers raise it from.
    /// </summary>
    internal class Manager
    {
        #region Declaration

        private const string CLASS_NAME = "Manager";
       
        
        /// <summary>
        /// Number of source files in the current ReadFiles call whose reader returned no ID; pool
        /// threads raise it with Interlocked, and ReadFiles reports and clears it.
        /// </summary>
        private int m_CorruptFileCount;

        #endregion

        #region DeleGates
        // Delegates

        internal delegate void CancelClick(bool p_IsCancel);

        internal delegate void Completion(bool p_IsCompleted);

        internal delegate void EnableControls();

        internal delegate void ExportFail(ExportedItem p_Obj);

        internal delegate void ExportItem(ExportedItem p_obj);

        /// <summary>
        /// Arguments are the count of finished files, the total selected in MigrateFolders, the
        /// source file path and a status text; dequeueMailThread raises it from its finally block.
        /// </summary>
        internal delegate void FileConversionCompletion(int p_FileProcessed, int p_TotalFile, string p_ConvertedFileName, string Status);

        /// <summary>
        /// Carries a source file name and the reader ID assigned to it, forwarded unchanged from
        /// the reader's file-reading notification.
        /// </summary>
        internal delegate void FileNodes(string p_File, string p_ReaderID);

        internal delegate void FileProcess(string p_FileName);

        /// <summary>
        /// Signature shared by OnNext and Next, which passes its three arguments straight through
        /// to the subscriber.
        /// </summary>
        internal delegate void ManageNextClick(Views p_UserCntrl, ArrayList p_SrcFiles, string p_DllPath);

        internal delegate void ManagePrevClick(Views p_UserCntrl);

        internal delegate void Progress();

        internal delegate void UpdateFileStatus(string p_FileName, string p_Status);

        internal delegate void UpdateFolder(NodeDetails p_FolderDetails);

        internal delegate void UpdateMailbox(NodeDetails p_MailBoxDetails);

        #endregion

        #region Events
        

        /// <summary>
        /// Raised with false just before MigrateFolders starts its per-file loop and with true
        /// after the loop ends, on the thread that called MigrateFolders.
        /// </summary>
        internal event Completion OnCompletion;

        /// <summary>
        /// Raised after the item's File has been set to the source path looked up from its reader
        /// ID; the file at EmlPath is deleted only after the handler returns.
        /// </summary>
        internal event ExportFail OnExportFail;

        internal event UpdateMailbox OnMailBoxAdded;

        internal event UpdateFolder OnFolderAdded;

        /// <summary>
        /// Raised by Next; with no subscriber the call is only logged.
        /// </summary>
        internal event ManageNextClick OnNext;

        internal event ManagePrevClick OnPrevious;

        internal event CancelClick OnCancel;

        /// <summary>
        /// Raised once per source file from the end of BeginScan, on a thread-pool thread, whether
        /// or not the scan produced a reader ID.
        /// </summary>
        internal event Progress OnProgress;

        /// <summary>
        /// Raised by ReaderManager_OnFileReading with the file name and reader ID it receives.
        /// </summary>
        internal event FileNodes OnFileNodeAdded;

        /// <summary>
        /// Raised for each exported item after File is filled in from the reader mapping; the file
        /// at EmlPath is deleted after the handler returns.
        /// </summary>
        internal event ExportItem OnExportItem;

        /// <summary>
        /// Raised by ReadFiles once every scan has finished and any corrupt-file alert has been
        /// dismissed.
        /// </summary>
        internal event EnableControls OnEnableControls;

        internal event FileConversionCompletion OnFileConversionCompletion;

        internal event UpdateFileStatus OnUpdateFileStatus;

        /// <summary>
        /// Plain delegate field rather than an event, so any caller can invoke it, and assigning
        /// with = replaces every handler already attached.
        /// </summary>
        internal FileProcess OnFileProcess;

        #endregion

        #region Constructor

        /// <summary>
        /// Creates the reader and subscribes to it before creating the writer and subscribing to
        /// that; any exception is logged and leaves the later fields unset.
        /// </summary>
        internal Manager()
        {
            m_CorruptFileCount = 0;
            try
            {
                
                m_ReaderManagerObj = new ReaderManager();

                registerReaderEvents();

                m_WriterManagerObj = new WriterManager();

                registerWriterEvents();

                m_EnqueueDequeueEvent = new AutoResetEvent(false);

            }
            catch (Exception ex)
            {
                // m_LogFileObj comes from a field initializer, which runs before this constructor
                // body, so it is already usable here.
                m_LogFileObj.LogError(CLASS_NAME, CLASS_NAME, ex);
            }

        }

        #endregion

        #region event Subscribers for ReaderManager
        /// <summary>
        /// Description: Invoked by ReaderManager for each found folder in source reader
        /// </summary>
        /// <param name="p_Folder"></param>
        private void ReaderManager_onFolderFound(Folder p_Folder)
        {
            
            try
            {
                // A null folder is logged and dropped, and nothing is raised to the view.
                if (p_Folder != null)
                {
                    NodeDetails objNodeDetails = new NodeDetails();
                    objNodeDetails.Tag = p_Folder.FolderObject;
                    // NodeName takes the folder's unique mailbox ID and NodeText its display name,
                    // so the view receives the folder's text plus its mailbox key.
                    objNodeDetails.NodeName = p_Folder.UniqueMailBoxId;
                    objNodeDetails.NodeText = p_Folder.FolderName;
                    objNodeDetails.ParentFolderId = p_Folder.ParentFolderId;
                    objNodeDetails.FolderType = p_Folder.FolderType;
                    // FolderId and ParentFolderId let the view place this node under its parent,
                    // which may be another folder or a mailbox.
                    objNodeDetails.FolderId = p_Folder.FolderID;

                    // With no subscriber the folder is logged and discarded; it is not kept for a
                    // later subscriber.
                    if (OnFolderAdded != null)
                    {
                        OnFolderAdded(objNodeDetails);
                    }
                    else
                    {
                        m_LogFileObj.LogError(CLASS_NAME,"ReaderManager_onFolderFound", "Event addFolderData not registerd");
                    }
                   
                }
                else
                {
                    m_LogFileObj.LogError(CLASS_NAME, "ReaderManager_onFolderFound", "Parameter p_Folder is null");
                }


            }
            catch(Exception e)
            {
                m_LogFileObj.LogError(CLASS_NAME, "ReaderManager_onFolderFound", e);
            }

        }


        
       

        /// <summary>
        /// Description: Invoked by ReaderManager for each found mailbox  in source reader
        /// </summary>
        /// <param name="p_MailBoxData"></param>
        private void ReaderManager_onMailBoxFound(MailBox p_MailBoxData)
        {
            
            try
            {
                if (p_MailBoxData != null)
                {
                    NodeDetails objNodeDetails = new NodeDetails();
                    objNodeDetails.Tag = p_MailBoxData.MailBoxObject;
                    // NodeName is the mailbox's unique ID, and ParentFolderId receives the reader
                    // ID, so a mailbox node is keyed under the source file's reader.
                    objNodeDetails.NodeName = p_MailBoxData.UniqueId;
                    objNodeDetails.NodeText = p_MailBoxData.MailBoxName;
                    objNodeDetails.MailBoxId = p_MailBoxData.MailBoxID;
                    objNodeDetails.ParentFolderId = p_MailBoxData.ReaderID;

                    // As with folders, a mailbox that arrives with no subscriber is only logged.
                    if (OnMailBoxAdded != null)
                    {
                        OnMailBoxAdded(objNodeDetails);
                    }
                    else
                    {
                        m_LogFileObj.LogError(CLASS_NAME, "ReaderManager_onMailBoxFound", "event addNodeData not registerd");
                    }

                }
                else
                {
                    m_LogFileObj.LogError(CLASS_NAME, "ReaderManager_onMailBoxFound", "Parameter p_MailBoxData is null");
                }
            }
            catch (Exception e)
            {
                
                m_LogFileObj.LogError(CLASS_NAME, "ReaderManager_onMailBoxFound", e);
            }

        }

        /// <summary>
        /// Description: Invoked by ReaderManager when percentage is changed
        /// </summary>
        /// <param name="p_per">(int) percentage value</param>
        private void ReaderManagerObj_ongetPercentage(int p_per)
        {
            try
            {
                
            }
            catch (Exception e)
            {
                m_LogFileObj.LogError(CLASS_NAME, "ReaderManagerObj_ongetPercentage", e);
            }
        }
        #endregion

        #region event Subscribers for ReaderManagerObj
        /// <summary>
        /// Description: Invoked by ReaderManager for providing item which has found in source reader
        /// </summary>
        /// <param name="p_MessagingItemObj">(GenericMessageItem) </param>
        private void ReaderManager_OnItemFound(GenericMessageItem p_MessagingItemObj)
        {
            // Starts as true, so item types without a case here, such as contacts, journals and
            // sticky notes, bypass date filtering and are always enqueued.
            bool isValid = true;
            try
            {
                // Each filter casts to its own item type; a failed cast or a missing view DTO
                // makes it return false, so that item is dropped.
                switch (p_MessagingItemObj.m_objIPMClassType)
                {
                    case IPMClassType.IPM_Appointment:
                        isValid = ValidatingAppoinment(p_MessagingItemObj);
                        break;
                    case IPMClassType.IPM_Note:
                        isValid = validatingMsgItem(p_MessagingItemObj);
                        break;
                    case IPMClassType.IPM_Task:
                        isValid = ValidatingTask(p_MessagingItemObj);
                        break;
                    case IPMClassType.IPM_StickyNote:
                        break;
                }

                if (isValid)
                {
                    // enqueMail can block while the reader's queue is full, so this callback holds
                    // the reader's calling thread until the dequeue side frees room.
                    enqueMail(p_MessagingItemObj);
                }


            }
            catch (Exception e)
            {
                m_LogFileObj.LogError(CLASS_NAME, "ReaderManager_OnItemFound", e);
            }
        }

        /// <summary>
        /// Description: Invoked by ReaderManager for each found folder when scanning is going on
        /// </summary>
        /// <param name="p_Obj"></param>
        private void ReaderManager_OnFolderCompletion(object p_Obj)
        {
            try
            {
                // m_IsScanCompleted is only set by MigrateFolders, so folder-completion notices
                // during the initial ReadFiles scan are ignored.
                if (m_IsScanCompleted)
                {
                    ClsFolderCompletion objFolderCompletion = (ClsFolderCompletion)p_Obj;
                    MailDisplayItems.FolderID ObjFolderID = (MailDisplayItems.FolderID)objFolderCompletion.m_objFolderID;

                    string strReaderID = ObjFolderID.m_objMailboxId.m_strReaderID;
                    string strFolderID = ObjFolderID.m_strFolderID;
                }

            }
            catch (Exception e)
            {
                m_LogFileObj.LogError(CLASS_NAME, "ReaderManager_OnFolderCompletion", e);
            }

        }

        #endregion

        #region event Subscribers for WriterManagerObj
       
        /// <summary>
        /// Description: Invoked by WriterManager for each item whose export failed
        /// </summary>
        /// <param name="p_ItemObj"></param>
        private void WriterManagerObj_OnItemExportFailure(ExportedItem p_ItemObj)
        {
            // With no OnExportFail subscriber nothing is done, including the deletion of the file
            // at EmlPath.
            if (OnExportFail != null)
            {

                // Maps the item's reader ID back to its source file path, so the view can tell
                // which input file the failed item came from.
                string strFileName = m_ReaderManagerObj.GetFileNameFromHashTable(p_ItemObj.ReaderID);
                p_ItemObj.File = strFileName;
                // EmlPath is read before the handler runs, so the deletion below targets the
                // original path even if the handler changes the item.
                string emlPath = p_ItemObj.EmlPath;
                OnExportFail(p_ItemObj);

                if (File.Exists(emlPath))
                {
                    File.Delete(emlPath);
                }
            }
        }

        /// <summary>
        /// Description: Invoked by WriterManager for each exported item
        /// </summary>
        /// <param name="p_ItemObj"></param>
        private void WriterManagerObj_OnItemExported(ExportedItem p_ItemObj)
        {
            // As with failures, with no OnExportItem subscriber the file at EmlPath is left on
            // disk.
            if (OnExportItem != null)
            {

                string strFileName = m_ReaderManagerObj.GetFileNameFromHashTable(p_ItemObj.ReaderID);
                string emlPath = p_ItemObj.EmlPath;
                p_ItemObj.File = strFileName;
                OnExportItem(p_ItemObj);
                // The file at EmlPath is removed only after the view has seen the item, so a
                // handler can still read it during the call.
                if (File.Exists(emlPath))
                {
                    File.Delete(emlPath);
                }

            }
        } 

        #endregion
        
        #region event Subscribers for Folder Form
        
        /// <param name="p_FileName"></param>
        /// <param name="p_ReaderId"></param>
        private void ReaderManager_OnFileReading(string p_FileName, string p_ReaderId)
        {
            try
            {
                if (OnFileNodeAdded != null)
                {
                    OnFileNodeAdded(p_FileName, p_ReaderId);
                }
            }
            catch (Exception e)
            {
                m_LogFileObj.LogError(CLASS_NAME, "ReaderManager_OnFileReading", e);
            }
        }

        /// <summary>
        /// Win32 thread functions bound from kernel32: OpenThread returns a handle for a native
        /// thread ID, and TerminateThread ends the thread behind such a handle.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern bool TerminateThread(IntPtr hThread, uint dwExitCode);
        [DllImport("kernel32.dll")]
        private static extern IntPtr OpenThread(uint dwDesiredAccess, bool bInheritHandle, uint dwThreadId);
        #endregion

        #region Methods
       
          /// <summary>
        /// Description: To Stop Scan Process
        /// </summary>
        internal void StopScanning()
        {
            // Any exception from the reader's stop call is swallowed without being logged.
            try
            {
                m_ReaderManagerObj.StopScanProcess();
            }
            catch (Exception ex)
            {
            }
        }

    
        /// <summary>
        /// Description: Validating MailItems for given criteria.
        /// </summary>
        /// <param name="p_MessagingItemObj"></param>
        /// <returns></returns>
        private bool validatingMsgItem(GenericMessageItem p_MessagingItemObj)
        {
            try
            {
                Mail objMail = (Mail)p_MessagingItemObj;
                // With IsMailFilter off every mail passes; with it on, only the date part is
                // compared, and both ends of the range are inclusive.
                if (m_ViewDTOObj.FilterOptionVDTOObj.IsMailFilter)
                {
                    DateTime FromDate = m_ViewDTOObj.FilterOptionVDTOObj.FromMailDate;
                    DateTime ToDate = m_ViewDTOObj.FilterOptionVDTOObj.ToMailDate;

                    switch (m_ViewDTOObj.FilterOptionVDTOObj.Category)
                    {
                        // For example, a mail received late in the evening of the ToDate day still
                        // passes, because its time of day is dropped by .Date before comparing.
                        case FilterCategory.ReceivedDate: if ((objMail.ReceivedDateTime.Date >= FromDate.Date) && (objMail.ReceivedDateTime.Date <= ToDate.Date))
                                {
                                    return true;
                                }

                                return false;
                        case FilterCategory.SentDate: if ((objMail.SentOn.Date >= FromDate.Date) && (objMail.SentOn.Date <= ToDate.Date))
                                { return true; }

                                return false;
                    }

                }
                else
                {
                    return true;
                }
            }
            catch (Exception e)
            {
                m_LogFileObj.LogError(CLASS_NAME, "validatingMsgItem", e);
            }

            // Reached when the filter category is neither ReceivedDate nor SentDate, or after an
            // exception, so such mails are rejected.
            return false;
        }

        /// <summary>
        /// Description: Validating TaskItems for given criteria.
        /// </summary>
        /// <param name="p_MessagingItemObj"></param>
        /// <returns></returns>
        private bool ValidatingTask(GenericMessageItem p_MessagingItemObj)
        {
            try
            {
                TaskItem objTask = (TaskItem)p_MessagingItemObj;
                if (m_ViewDTOObj.FilterOptionVDTOObj.IsTaskFilter)
                {
                    // A task passes only when it lies wholly inside the range: it starts on or
                    // after FromTaskDate and ends on or before ToTaskDate; a task that overlaps
                    // either edge is rejected.
                    if ((objTask.StartDate.Date >= m_ViewDTOObj.FilterOptionVDTOObj.FromTaskDate.Date) && (objTask.EndDate.Date <= m_ViewDTOObj.FilterOptionVDTOObj.ToTaskDate.Date))
                    { return true; }
                }
                else
                {
                    return true;
                }
            }
            catch (Exception e)
            {
                m_LogFileObj.LogError(CLASS_NAME, "ValidatingTask", e);
            }
            return false;
        }

        /// <summary>
        /// Description: Validating AppointmentItems for given criteria.
        /// </summary>
        /// <param name="p_MessagingItemObj"></param>
        /// <returns></returns>
        private bool ValidatingAppoinment(GenericMessageItem p_MessagingItemObj)
        {
            try
            {
                AppointmentItem objCalender = (AppointmentItem)p_MessagingItemObj;
                if (m_ViewDTOObj.FilterOptionVDTOObj.IsCalendarFilter)
                {
                    // Same whole-interval rule as tasks: the appointment must start on or after
                    // FromCalendarDate and end on or before ToCalendarDate, comparing dates only.
                    if ((objCalender.Start.Date >= m_ViewDTOObj.FilterOptionVDTOObj.FromCalendarDate.Date) && (objCalender.End.Date <= m_ViewDTOObj.FilterOptionVDTOObj.ToCalendarDate.Date))
                    { return true; }

                    
                }
                else
                {
                    return true;
                }
            }
            catch (Exception e)
            {
                m_LogFileObj.LogError(CLASS_NAME, "ValidatingAppoinment", e);
            }
            return false;
        }

        /// <summary>
        /// Description: To start Scanning process for Destination File
        /// </summary>
        /// <param name="p_SrcFiles"></param>
        /// <param name="p_DllPath"></param>
        internal void ReadFiles(ArrayList p_SrcFiles, string p_DllPath, bool p_IsQuickScan,string p_DestPath ,string p_SrcType,string p_Factory)
        {
            try
            {
                // Set from the start when there is no file to scan, so the wait below returns.
                m_Events = new ManualResetEvent(p_SrcFiles.Count == 0);
                // Counts down in BeginScan's finally block; the thread whose decrement reaches
                // zero sets m_Events.
                m_NumBusy = p_SrcFiles.Count;
                // The destination folder is created before any scan starts, since each ThreadData
                // carries this path to InvokeReader.
                if (!Directory.Exists(p_DestPath))
                {
                    Directory.CreateDirectory(p_DestPath);
                }
                foreach (string p_SrcPath in p_SrcFiles)
                {
                    ThreadData objThreadData = new ThreadData();
                    objThreadData.strDllPath = p_DllPath;
                    objThreadData.strSrcPath = p_SrcPath;
                    objThreadData.IsQuickScan = p_IsQuickScan;
                    objThreadData.strDestinationPath = p_DestPath;
                    objThreadData.SrcType = p_SrcType;
                    objThreadData.FactoryClass = p_Factory;
                    WaitCallback callback = new WaitCallback(BeginScan);
                    // Files are scanned in parallel on the thread pool, bounded by the pool's
                    // current limit; MigrateFolders later lowers that limit process-wide.
                    ThreadPool.QueueUserWorkItem(callback, objThreadData);
                }
                // Blocks the caller until every queued BeginScan has finished.
                m_Events.WaitOne();

                // m_CorruptFileCount is incremented atomically from pool threads. It is read and
                // cleared here only after every scan has signalled.
                if (m_CorruptFileCount > 0)
                {
                    // Shown on the thread that called ReadFiles, after every scan has ended, so
                    // the count covers this whole batch.
                    PrinoVex.Gadgets.Util.ShowAlert("PrinoVex", "PrinoVex Mail Converter", m_CorruptFileCount + " file(s) could not scan, due to corruption.", PrinoVex.Gadgets.Choice.OK, PrinoVex.Gadgets.IconType.INFORMATION);
                    m_CorruptFileCount = 0;
                }
                // Raised even when every file failed, so the view re-enables its controls in all
                // cases that reach this point.
                if (OnEnableControls != null)
                {
                    OnEnableControls();
                }

            }
            catch (Exception e)
            {
                // Failures in ReadFiles are logged under the name "GetFolders".
                m_LogFileObj.LogError(CLASS_NAME, "GetFolders", e);
            }
            finally
            {
                p_SrcFiles = null;
                p_DllPath = null;
                p_DestPath = null;
            }
        }

        /// <summary>
        /// Description: Starting Actual Scanning of given source file and also registering queue for current scan file.
        /// </summary>
        /// <param name="p_ThreadObject"></param>
        private void BeginScan(object p_ThreadObject)
        {
            // Runs once per source file on a pool thread; the finally block always raises
            // OnProgress and decrements m_NumBusy, so ReadFiles' wait ends even when this scan
            // throws.
            ThreadData objThreadData = null;
            string strSrcPath = string.Empty;
            string strDllPath = string.Empty;
            bool IsQuickScan = false;
            string strDestinationPath = string.Empty;
            // A reader thread enqueues and a dequeue thread dequeues: the queue is synchronized.
            Queue objMailItemQueue = Queue.Synchronized(new Queue());
            string strSrcType = string.Empty;
            string factory = string.Empty;
            // Created non-signalled, which dequeueMailThread reads as the reader already being
            // paused; it therefore latches isQueueFull at once and sets this event when the queue
            // first drops below MinEnqueue.
            ManualResetEvent objQueueResetEvent = new ManualResetEvent(false);
            try
            {
                objThreadData = (ThreadData)p_ThreadObject;
                strSrcPath = objThreadData.strSrcPath;
                strDllPath = objThreadData.strDllPath;
                IsQuickScan = objThreadData.IsQuickScan;
                strDestinationPath = objThreadData.strDestinationPath;
                factory = objThreadData.FactoryClass;

                // A null or empty reader ID is how a failed open is reported here; it counts as a
                // corrupt file below.
                string strReaderId = m_ReaderManagerObj.InvokeReader(strSrcPath, strDllPath, IsQuickScan, strDestinationPath, strSrcType, factory);
                if (!string.IsNullOrEmpty(strReaderId))
                {
                    // Each reader gets its own item queue paired with a pause event, stored as
                    // object[] { Queue, ManualResetEvent }. Slot 0 and slot 1 are read by position
                    // in enqueMail, GetQueue and dequeueMailThread. Files are scanned on several
                    // pool threads at once, so the tables are written under m_LockObj.
                    lock (m_LockObj)
                    {
                        // If the same reader ID is seen twice, the first queue and path stay
                        // registered and this call's new queue and event are discarded.
                        if (!m_FileQueueMapping.ContainsKey(strReaderId))
                        {
                            object[] objQueueMapping = { objMailItemQueue, objQueueResetEvent };
                            m_FileQueueMapping.Add(strReaderId, objQueueMapping);
                        }

                        if (!m_ReaderFileMapping.ContainsKey(strReaderId))
                        {
                            // Slot 0 holds the source path that MigrateFolders searches for; slot
                            // 1 starts at 0 and counts the items dequeued for this reader.
                            object[] objParms = { strSrcPath, 0 };
                            m_ReaderFileMapping.Add(strReaderId, objParms);
                        }
                    }
                }
                else
                {
                    Interlocked.Increment(ref m_CorruptFileCount);
                    m_LogFileObj.LogError(CLASS_NAME, "BeginScan", "Reader ID is Null of file :"+strSrcPath);
                }
            }
            catch (Exception e)
            {
                m_LogFileObj.LogError(CLASS_NAME, "BeginScan", e);
            }
            finally
            {
                p_ThreadObject = null;
                strSrcPath = null;
                strDllPath = null;
                strDestinationPath = null;
                objMailItemQueue = null;
                if (OnProgress != null)
                {
                    OnProgress();
                }
                if (Interlocked.Decrement(ref m_NumBusy) == 0)
                {
                    m_Events.Set();
                }
            }

        }

        /// <summary>
        /// Returns an empty string if the reader lookup throws; the exception is only logged.
        /// </summary>
        internal string GetFilePath(string p_ReaderID)
        {
            string strPath = string.Empty;
            try
            {
                strPath= m_ReaderManagerObj.GetFileNameFromHashTable(p_ReaderID);
            }
            catch (Exception e)
            {
                m_LogFileObj.LogError(CLASS_NAME, "GetFilePath", e);
            }

            return strPath;
        }

        /// <summary>
        /// Description: TO do Actual conversion i.e. Creating folder in destination file.
        /// </summary>
        internal void MigrateFolders(Hashtable p_SelectedFile)
        {
            // Drives conversion one source file at a time: each file gets a writer thread and a
            // folder-request thread, and the loop waits for the writer thread to finish before
            // moving on to the next file.
            long l_Size;
            bool m_IsHTML = true;          
            string m_Destionation = string.Empty;
            string m_DllPath = string.Empty;
            string m_Extension = string.Empty;
            string m_SourceExtension = string.Empty;
            ArrayList m_SelectedFolderList = new ArrayList();
            ArrayList list = new ArrayList();
            int increment = 1;
            // m_NumBusy and m_Events are the same fields ReadFiles uses, so both are reset here
            // for the conversion count.
            m_NumBusy = 0;
            // Setting this lets ReaderManager_OnFolderCompletion act on notices that arrive from
            // now on.
            m_IsScanCompleted = true;
            try
            {
                // This lowers the limit for the whole process's thread pool, not only for this
                // method; it also bounds any later ReadFiles scans.
                ThreadPool.SetMaxThreads(4, 4);
                if (p_SelectedFile != null)
                {
                    m_Destionation = m_ViewDTOObj.FilterOptionVDTOObj.DestionationPath;
                    m_DllPath = m_ViewDTOObj.FilterOptionVDTOObj.DllPath;
                    m_IsHTML = m_ViewDTOObj.FilterOptionVDTOObj.IsHtml;                    
                    l_Size = m_ViewDTOObj.FilterOptionVDTOObj.Size;
                    m_Extension = m_ViewDTOObj.FilterOptionVDTOObj.Extension;
                    m_SourceExtension = m_ViewDTOObj.SrcFileSelectionVDTOObj.SourceExtension;
                   
                    m_Events = new ManualResetEvent(false);
                    
                    m_NumBusy = p_SelectedFile.Count;
                    m_TotalFileProcessing = p_SelectedFile.Count;
                    m_LogFileObj.LogError(CLASS_NAME, "MigrateFolders", "Conversion process started with Source:" + m_SourceExtension +" destionation:"+ m_Extension +" "+ DateTime.Now);
                    if (OnCompletion != null)
                        OnCompletion(false);
                    // p_SelectedFile maps a source path to an ArrayList of selected folders;
                    // Hashtable enumeration order is unspecified, so files are converted in hash
                    // order rather than selection order.
                    foreach (DictionaryEntry objEntry in p_SelectedFile)
                    {
                        try
                        {
                            string strFile = string.Empty;
                            string strFileName = Path.GetFileNameWithoutExtension(objEntry.Key.ToString());
                            ConversionThreadData objThData = new ConversionThreadData();
                            objThData.DestinationPath = m_Destionation;
                            objThData.DllPath = m_DllPath;

                            // The output name is the source base name plus the destination
                            // extension; a clash with a name already used in this run adds a
                            // counter.
                            strFile = strFileName + m_Extension;
                            // increment is shared across all files, not reset per base name. For
                            // example, two files named a and then two named b give a.ext,
                            // a(1).ext, b.ext and b(2).ext.
                            while (list.Contains(strFile))
                            {
                                strFile = strFileName +"("+increment +")"+ m_Extension;
                                increment++;
                            }

                            list.Add(strFile);
                            objThData.FileName = strFile;
                            objThData.FilePath = objEntry.Key.ToString();
                            objThData.IsHTml = m_IsHTML;                        
                            objThData.Size = l_Size;
                            objThData.Extension = m_Extension;
                            m_SelectedFolderList = (ArrayList)objEntry.Value;
                            objThData.SourceExtension = m_ViewDTOObj.SrcFileSelectionVDTOObj.SourceExtension;
                            objThData.FactoryClass = m_ViewDTOObj.FilterOptionVDTOObj.FactoryClassName;
                            // Finds the reader ID by a linear search for an entry whose stored
                            // source path equals this key; the first match wins.
                            foreach (DictionaryEntry objReaderFileEntry in m_ReaderFileMapping)
                            {
                                object[] objParms = (object[])objReaderFileEntry.Value;
                                string sfileName = (string)objParms[0];
                                if (sfileName == objEntry.Key.ToString())
                                {
                                    objThData.ReaderID = objReaderFileEntry.Key as string;
                                    break;
                                }
                            }
                            Hashtable foldersHT = AddFoldersToHashTable(m_SelectedFolderList);
                            objThData.FolderListHT = foldersHT;
                            if (!string.IsNullOrEmpty(objThData.ReaderID))
                            {
                                // The status flag is true while AddFolders is still requesting
                                // items for this reader; dequeueMailThread keeps polling the queue
                                // until AddFolders sets it to false.
                                if (m_ReaderFileStatus.ContainsKey(objThData.ReaderID) == false)
                                {
                                    m_ReaderFileStatus.Add(objThData.ReaderID, true);
                                    Thread th = new Thread(dequeueMailThread);
                                    // The dequeue thread starts before the folder thread, so the
                                    // writer is being initialised while the reader begins
                                    // producing items.
                                    th.Start(objThData);


                                    FolderClickDequeueThread objFolderClick = new FolderClickDequeueThread();
                                    objFolderClick.m_FolderList = m_SelectedFolderList;
                                    objFolderClick.m_ReaderID = objThData.ReaderID;
                                    Thread t = new Thread(AddFolders);
                                    t.Start(objFolderClick);

                                    // Released by the m_Events.Set in dequeueMailThread's finally
                                    // block; the Reset re-arms the event for the next file, which
                                    // is what serialises files.
                                    m_Events.WaitOne();
                                    m_Events.Reset();
                                }
                            }
                            else
                            {
                                // No conversion thread runs for this file, so it leaves the busy
                                // count here.
                                Interlocked.Decrement(ref m_NumBusy);
                                if (OnUpdateFileStatus != null)
                                {
                                    // The view is told this file failed because no scan ever
                                    // registered a reader for its path.
                                    OnUpdateFileStatus(objThData.FilePath, "Error");
                                }
                            }
                        }
                        catch (Exception LoopEx)
                        {
                            m_LogFileObj.LogError(CLASS_NAME, "MigrateFolders", LoopEx);
                        }
                    }
                    if (OnCompletion!=null)
                       OnCompletion(true);
                }
            }
            catch (Exception e)
            {
                m_LogFileObj.LogError(CLASS_NAME, "MigrateFolders", e);
            }
            finally
            {
                p_SelectedFile = null;
                m_DllPath = null;
                m_Destionation = null;               
                m_Extension = null;
                m_SourceExtension = null;      
                m_SelectedFolderList = null;
                // Forces a full garbage collection after every conversion run, on the calling
                // thread.
                System.GC.Collect();
            }

        }

        /// <param name="p_FileList"></param>
        private void Conversion(ArrayList p_FileList)
        {
        }

        /// <summary>
        /// Builds a folder-ID lookup for DequeueItem; a duplicate ID keeps the first folder, and an
        /// entry that is not a MailDisplayItems.Folder is logged and skipped.
        /// </summary>
        private Hashtable AddFoldersToHashTable(ArrayList p_FolderList)
        {
            Hashtable objFolderHT = new Hashtable();
            try
            {
                foreach (object objFolder in p_FolderList)
                {
                    MailDisplayItems.Folder objFolderObj = null;
                    string strFolderID = string.Empty;
                    try
                    {
                        objFolderObj = (MailDisplayItems.Folder)objFolder;
                        strFolderID = objFolderObj.m_objFolderID.m_strFolderID;
                        if (!objFolderHT.ContainsKey(strFolderID))
                        {
                            objFolderHT.Add(strFolderID, objFolderObj);
                        }
                    }
                    catch (Exception LoopEx)
                    {
                        m_LogFileObj.LogError(CLASS_NAME, "AddFoldersToHashTable", "Iterating folder list.", LoopEx);
                    }
                    finally
                    {
                        objFolderObj = null;
                        strFolderID = null;
                    }
                }
            }
            catch (Exception ex)
            {
                m_LogFileObj.LogError(CLASS_NAME, "AddFoldersToHashTable", ex);
            }
            finally
            {
                p_FolderList = null;
            }
            return objFolderHT;
        }

        /// <summary>
        /// Runs on its own thread per reader: it asks the reader for items in each selected folder
        /// with one shared GetParams, and then clears the reader's status flag so dequeueMailThread
        /// stops polling and drains.
        /// </summary>
        private void AddFolders(object p_ThreadData)
        {
            string strReaderID = string.Empty;
            ArrayList m_SelFolderList = null;
            try
            {
                FolderClickDequeueThread objNodeObj = (FolderClickDequeueThread)p_ThreadData;
                m_SelFolderList = objNodeObj.m_FolderList;
                strReaderID = objNodeObj.m_ReaderID;
                if (m_SelFolderList != null)
                {
                    GetParams objGetParams = getParamsObject();
                    foreach (object objFolder in m_SelFolderList)
                    {
                        MailDisplayItems.Folder objFolderObj = null;
                        try
                        {
                            objFolderObj = (MailDisplayItems.Folder)objFolder;
                            // A failure for one folder is logged and the loop moves on to the next
                            // folder.
                            m_ReaderManagerObj.GetItems(objGetParams, objFolder);
                        }
                        catch (Exception errLpEx)
                        {
                            m_LogFileObj.LogError(CLASS_NAME, "addFolder", errLpEx);
                        }
                        finally
                        {
                            objFolderObj = null;
                        }

                    }

                    // Written under m_LockObj because dequeueMailThread reads this flag on every
                    // pass of its loop.
                    lock (m_LockObj)
                    {
                        if (m_ReaderFileStatus.ContainsKey(strReaderID))
                        {
                            m_ReaderFileStatus[strReaderID] = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                m_LogFileObj.LogError(CLASS_NAME, "addFolder", ex);
            }
            finally
            {
                p_ThreadData = null;
                strReaderID = null;
                m_SelFolderList = null;
            }
        }


        /// <summary>
        /// Builds the reader's retrieval options: lazy enumeration, all item types selected, and
        /// the HTML flag taken from configuration.
        /// </summary>
        private GetParams getParamsObject()
        {
            GetParams objGetparam = null;
            try
            {
                CheckItemType objChkItemType = null;
                FilterOption objFilterOption = null;
                objFilterOption = new FilterOption();
                objChkItemType = new CheckItemType();
               
                // A missing HTML setting reads as null, which Convert.ToInt32 turns into 0 and
                // therefore false; a non-numeric value throws, is logged, and makes this method
                // return null.
                if (Convert.ToInt32(ConfigurationManager.AppSettings["HTML"]) == 0)
                {
                    objFilterOption.bIsHTML = false;
                }
                else
                {
                    objFilterOption.bIsHTML = true;
                }

                objChkItemType.bChkAll = true;
                objFilterOption.ObjChkItemType = objChkItemType;
                
                objGetparam = new GetParams();
                objGetparam.EnumMode = Mode.LAZZY;
                objGetparam.ObjectFilter = objFilterOption;
            }
            catch (Exception ex)
            {
                m_LogFileObj.LogError(CLASS_NAME, "addFolder", ex);
            }

            
            return objGetparam;
        }

        internal void Next(Views p_UserCntrl, ArrayList p_SrcFiles, string p_DllPath)
        {
            try
            {
                // Passes the view, source files and library path straight to the subscriber; with
                // none, the click is only logged.
                if (OnNext != null)
                    OnNext(p_UserCntrl, p_SrcFiles, p_DllPath);
                else
                    m_LogFileObj.LogError(CLASS_NAME, "Next", "event onManageNextClick not registerd");

            }
            catch (Exception e)
            {
                m_LogFileObj.LogError(CLASS_NAME, "Next", e);
            }
        }

        internal void Previous(Views p_UserCntrl)
        {
            try
            {
                // Passes the view straight to the subscriber; with none, the click is only logged.
                if (OnPrevious != null)
                {
                    OnPrevious(p_UserCntrl);
                }
                else
                {
                    m_LogFileObj.LogError(CLASS_NAME, "Previous", "event onManagePrevClick not registerd");
                }

            }
            catch (Exception e)
            {
                m_LogFileObj.LogError(CLASS_NAME, "Previous", e);
            }
        }

        private void registerReaderEvents()
        {
            try
            {
                // Each handler is attached once per Manager, so creating a second Manager would
                // attach a second set on that instance's own ReaderManager only.
                if (m_ReaderManagerObj != null)
                {
                    m_ReaderManagerObj.OnFolderFound += ReaderManager_onFolderFound;
                    m_ReaderManagerObj.OnMailBoxDataFound += ReaderManager_onMailBoxFound;
                    m_ReaderManagerObj.OngetPercentage += ReaderManagerObj_ongetPercentage;
                    m_ReaderManagerObj.OnFileReading += ReaderManager_OnFileReading;
                    m_ReaderManagerObj.OnItemFound += ReaderManager_OnItemFound;
                    m_ReaderManagerObj.OnFolderCompletion += ReaderManager_OnFolderCompletion;
                }
                else
                    m_LogFileObj.LogError(CLASS_NAME, "registerReaderEvents", "m_ReaderManagerObj is null");

            }
            catch (Exception e)
            {
                m_LogFileObj.LogError(CLASS_NAME, "registerReaderEvents", e);
            }
        }

        private void registerWriterEvents()
        {
            try
            {
                if (m_WriterManagerObj != null)
                {
                    // Only the two outcome events are handled; both look up the source path and
                    // delete the file at EmlPath after notifying the view.
                    m_WriterManagerObj.OnItemExported += WriterManagerObj_OnItemExported;
                    m_WriterManagerObj.OnItemExportFailure += WriterManagerObj_OnItemExportFailure;
                }
                else
                    m_LogFileObj.LogError(CLASS_NAME, "registerWriterEvents", "m_WriterManagerObj is null");

            }
            catch (Exception e)
            {
                m_LogFileObj.LogError(CLASS_NAME, "registerWriterEvents", e);
            }
        }

        private void startDequeueThread(string p_FolderID, string p_ReaderID, string p_WriterID)
        {
            try
            {
                

                
            }
            catch (Exception e)
            {
                m_LogFileObj.LogError(CLASS_NAME, "startDequeueThread", e);
            }


        }
        
        /// <summary>
        /// The view DTO supplies filters, paths, extension and convention type; until this is
        /// called, those reads throw, so validation rejects every filtered item and AddItem only
        /// logs errors.
        /// </summary>
        internal void RegisterViewDTO(ViewDTO p_objViewDTO)
        {
            try
            {
                m_ViewDTOObj = p_objViewDTO;
            }
            catch(Exception e)
            {}
        }

        /// <summary>
        /// Puts one reader item on its reader's queue; when the queue has reached MaxEnqueue, it
        /// pauses the reader's thread until dequeueMailThread drains the queue and sets the pause
        /// event.
        /// </summary>
        private void enqueMail(GenericMessageItem p_obj)
        {
            Queue objMailItemQueue = null;
            object[] objReaderQueue = null;
            ManualResetEvent objResetEvent = null;
            int i = 0;
            try
            {
                // getFolderID returns null for distribution lists and unknown types, which throws
                // here and is logged, so such items are never enqueued.
                MailDisplayItems.FolderID objFolderID = getFolderID(p_obj);
                string strReaderID = objFolderID.m_objMailboxId.m_strReaderID;
                objReaderQueue = GetQueue(strReaderID);
                objMailItemQueue = (Queue)objReaderQueue[0];
                objResetEvent = (ManualResetEvent)objReaderQueue[1];
                // Reset comes before the wait so that a Set already left on the event from an
                // earlier drain cannot let the reader run on past a full queue.
                if (objMailItemQueue.Count >= MessageClass.MaxEnqueue)
                {
                    // Pause
                    objResetEvent.Reset();

                    if (m_FileQueueMapping.ContainsKey(strReaderID))
                    {
                        lock (m_LockObj)
                        {
                            m_FileQueueMapping[strReaderID] = objReaderQueue;
                        }
                    }
                    // Counted again after the Reset: dequeueMailThread may have drained the queue
                    // and set the event in between, and then it does not set it again.
                    if (objMailItemQueue.Count >= MessageClass.MaxEnqueue)
                        objResetEvent.WaitOne();
                    
                }
                if (SysLicensGeneration.SysLicenseUtil.GetLicenseStatus() == SysLicensGeneration.LicenseStatus.Demo)
                {
                    if (i <= 50)
                    {
                        if (objMailItemQueue != null)
                            objMailItemQueue.Enqueue(p_obj);
                    }
                }
                else
                {
                    if (objMailItemQueue != null)
                        objMailItemQueue.Enqueue(p_obj);
                }
            }
            catch (Exception e)
            {
                m_LogFileObj.LogError(CLASS_NAME, "enqueMail", e);
            }
            finally
            {
                p_obj = null;
                objResetEvent = null;
            }
        }

        /// <summary>
        /// Returns the { Queue, ManualResetEvent } pair for a reader, or null for an unknown ID;
        /// callers index the result directly, so an unknown ID ends in an exception they log.
        /// </summary>
        private object[] GetQueue(string f_strReaderID)
        {
            
            object[] objReaderQueue = null;
            try
            {
                if (m_FileQueueMapping.ContainsKey(f_strReaderID))
                {
                    lock (m_LockObj)
                    {
                        objReaderQueue = (object[])m_FileQueueMapping[f_strReaderID];
                    }
                }
                return objReaderQueue;
            }
            catch (Exception e)
            { }
            return null;
        }

        /// <summary>
        /// One instance runs per reader on its own thread: it opens the writer, polls the reader's
        /// queue while AddFolders is still requesting items, then drains what is left, closes the
        /// writer and signals m_Events.
        /// </summary>
        private void dequeueMailThread(object p_DequeueThObj)
        {
            string strPath = string.Empty;
            string strFileName = string.Empty;
            string nDllFilepath = string.Empty;
            string nWriterID = string.Empty;
            string strFilePath = string.Empty;
            string strExt = string.Empty;
            string strStatus = "InProgress";
            string strReaderID = string.Empty;
            string strSrcFilePath = string.Empty;
            string factory = string.Empty;
            Hashtable objFolderListHT = null;
            object[] objReaderQueue = null;
            object objDequedObj = null;
            ManualResetEvent objResetEvent = null;
            Queue objMailQueue = null;
            bool isQueueFull = false;
            bool pause = false;
            bool isHTML = true;
            long size = 0;
            int count = 0;
            try
            {
                ConversionThreadData objConvData = (ConversionThreadData)p_DequeueThObj;
                strPath = objConvData.DestinationPath;
                strFileName = objConvData.FileName;
                nDllFilepath = objConvData.DllPath;
                isHTML = objConvData.IsHTml;
                size = objConvData.Size;
                // The output path is the destination folder joined to the de-duplicated file name
                // chosen in MigrateFolders.
                strFilePath = strPath + Path.DirectorySeparatorChar + strFileName;
                
                strExt = objConvData.Extension;
                strReaderID = objConvData.ReaderID;
                objFolderListHT = objConvData.FolderListHT;
                string strSrcExtension = objConvData.SourceExtension;
                strSrcFilePath = objConvData.FilePath;
                factory = objConvData.FactoryClass;

                // A null writer ID does not end the thread: each pass of the loop below logs it
                // and nothing is dequeued, and the loop runs until AddFolders clears the status
                // flag.
                nWriterID = m_WriterManagerObj.InitializeDll(nDllFilepath, strFilePath, size, isHTML, strExt,factory);

                
                try
                {
                    // A do-while runs at least once, even when AddFolders has already finished; it
                    // has no wait between passes, so it polls until the flag turns false.
                    do
                    {
                        try
                        {
                            if (nWriterID != null)
                            {
                                if (m_ReaderFileStatus.ContainsKey(strReaderID))
                                    pause = Convert.ToBoolean(m_ReaderFileStatus[strReaderID]);

                                objReaderQueue = GetQueue(strReaderID);
                                objMailQueue = (Queue)objReaderQueue[0];
                                objResetEvent = (ManualResetEvent)objReaderQueue[1];

                                // The "queue was full" latch for the resume logic below. A reset
                                // event also latches it: the reader may have filled the queue and
                                // paused between this thread's count and its dequeue, and then the
                                // count seen here never reaches 20.
                                if (objMailQueue.Count >= MessageClass.MaxEnqueue || !objResetEvent.WaitOne(0))
                                    isQueueFull = true;

                                // The dequeue side releases the reader only after the queue has
                                // reached 20, or the reader has paused, and then drained below 5.
                                // For example, at 20 items isQueueFull latches to true, and the
                                // event is set once Count falls to 4, so the reader is not woken
                                // for every single item removed.
                                if ((objMailQueue.Count < MessageClass.MinEnqueue) && (isQueueFull == true))
                                {
                                    objResetEvent.Set();
                                    isQueueFull = false;
                                }
                                if (objMailQueue.Count > 0)
                                {
                                    if (m_ReaderFileMapping.ContainsKey(strReaderID))
                                    {
                                        object[] objParms = (object[])m_ReaderFileMapping[strReaderID];
                                        // Slot 1 counts items taken for this reader and is raised
                                        // before the check below. For example, with the demo cap
                                        // the count goes 1 to 50 while dequeuing, and the next
                                        // pass makes it 51 and ends the loop without dequeuing.
                                        count = (int)objParms[1];

                                        lock (m_LockObj)
                                        {
                                            objParms[1] = ++count;
                                            m_ReaderFileMapping[strReaderID] = objParms;
                                        }

                                        if (!MessageClass.IsDemoVersion || count <= 50)
                                        {
                                            objDequedObj = objMailQueue.Dequeue();
                                            if (objDequedObj != null)
                                            {
                                                // Items whose folder is not among the selected
                                                // folders are dropped inside DequeueItem.
                                                DequeueItem(ref objDequedObj, nWriterID, objFolderListHT, strSrcExtension, strFileName);
                                            }
                                        }
                                        else
                                        {
                                            break;
                                        }
                                    }
                                    
                                }
                            }
                            else
                            {
                                m_LogFileObj.LogError(CLASS_NAME, "DequeueMailThread", "failed to initialize writer(writer Id is null)", null);
                            }
                        }
                        catch (Exception LoopEx)
                        {
                            m_LogFileObj.LogError(CLASS_NAME, "DequeueMailThread", LoopEx);
                        }
                    } while (pause == true);
                }
                catch (Exception e)
                {
                    m_LogFileObj.LogError(CLASS_NAME, "DequeueMailThread", e);              
                }

                // Once the status flag is false, whatever the reader has already queued is drained
                // here, with the same counting and the same cap as the polling loop.
                objReaderQueue = GetQueue(strReaderID);
                objMailQueue = (Queue)objReaderQueue[0];
                objResetEvent = (ManualResetEvent)objReaderQueue[1];
                if (objMailQueue != null && objMailQueue.Count > 0)
                {
                    while (objMailQueue.Count > 0)
                    {
                        try
                        {
                            if (m_ReaderFileMapping.ContainsKey(strReaderID))
                            {
                                object[] objParms = (object[])m_ReaderFileMapping[strReaderID];
                                count = (int)objParms[1];
                                 
                                lock (m_LockObj)
                                {
                                    objParms[1] = ++count;
                                    m_ReaderFileMapping[strReaderID] = objParms;
                                }

                                if (!MessageClass.IsDemoVersion || count <= 50)
                                {
                                    objDequedObj = objMailQueue.Dequeue();
                                    if (objDequedObj != null)
                                    {
                                        DequeueItem(ref objDequedObj, nWriterID, objFolderListHT, strSrcExtension, strFileName);
                                    }
                                }
                                else
                                {
                                    break;
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            m_LogFileObj.LogError(CLASS_NAME, "DequeueMailThread", e);
                        }
                    }
                }

                // Closing the writer comes after the drain, so every queued item reaches the
                // writer before the output file is finalised.
                m_WriterManagerObj.CloseFile(strExt, nWriterID);
            }
            catch (Exception e)
            {
                m_LogFileObj.LogError(CLASS_NAME, "DequeueMailThread", e);
            }
            finally
            {
                // Runs on every exit path so that m_NumBusy stays accurate and MigrateFolders'
                // wait is always released by the Set below.
                Interlocked.Decrement(ref m_NumBusy);
                if (OnFileConversionCompletion!=null)
                {
                    strStatus = "Completed";

                    // For example, with three files selected, the first writer to finish leaves
                    // m_NumBusy at 2, so the view is told that 1 of 3 is done.
                    int filesProcessed = m_TotalFileProcessing - m_NumBusy;
                    // The status is always reported as "Completed", including after logged errors
                    // or a null writer.
                    OnFileConversionCompletion(filesProcessed, m_TotalFileProcessing,strSrcFilePath, strStatus);
                     
                }
                objFolderListHT = null;
                p_DequeueThObj = null;
                objReaderQueue = null;
                objDequedObj = null;
                objMailQueue = null;
                m_Events.Set();
            }
        }

        /// <summary>
        /// Passes an item to the writer only when its folder ID is among the selected folders;
        /// items from other folders are dropped without any message.
        /// </summary>
        private bool DequeueItem(ref object p_DequedObj, string p_WriterID, Hashtable p_FolderListHT, string p_SrcExtension, string p_File)
        {

            string strFolderID = string.Empty;
            bool IsFolderFound = false;
            MailDisplayItems.Folder folderObj = null;
            MailDisplayItems.FolderID objFolder = null;
            try
            {
                objFolder = getFolderID(p_DequedObj);
                strFolderID = objFolder.m_strFolderID;
                if (!string.IsNullOrEmpty(strFolderID))
                {
                    if (p_FolderListHT.ContainsKey(strFolderID))
                    {
                        folderObj = (MailDisplayItems.Folder)p_FolderListHT[strFolderID];
                        AddItem(p_DequedObj, folderObj, p_WriterID, p_SrcExtension, p_File);
                    }
                }
            }
            catch (Exception e)
            {
                m_LogFileObj.LogError(CLASS_NAME, "DequeueItem", e);
            }
            finally
            {
                p_DequedObj = null;
                folderObj = null;
                p_WriterID = null;
                objFolder = null;
                folderObj = null;
                strFolderID = null;
                p_SrcExtension = null;
                p_FolderListHT = null;
            }
            // IsFolderFound is never set to true on any path, and both callers ignore the return
            // value.
            return IsFolderFound;

        }

        
        /// <summary>
        /// Picks the folder ID from the item's own ID object by item class; distribution lists and
        /// unlisted classes return null, as does a failed cast after it is logged.
        /// </summary>
        private MailDisplayItems.FolderID getFolderID(object p_DequedObj)
        {
            MailDisplayItems.FolderID objFolderID = null;
            try
            {
                switch (((GenericMessageItem)p_DequedObj).m_objIPMClassType)
                {
                    case IPMClassType.IPM_Note:
                        Mail objmail = (Mail)p_DequedObj;

                        objFolderID = objmail.m_objMailID.m_objFolderID;
                        break;
                    case IPMClassType.IPM_Appointment:
                        AppointmentItem objAppoint = (AppointmentItem)p_DequedObj;
                        objFolderID = objAppoint.Appointment_ID.m_objFolderID;
                        break;
                    case IPMClassType.IPM_Contact:
                        ContactItem objContact = (ContactItem)p_DequedObj;
                        objFolderID = objContact.Contact_ID.m_objFolderID;
                        break;
                    case IPMClassType.IPM_DistributionList:
                        break;
                    case IPMClassType.IPM_Journal:
                        JournalItem objjournal = (JournalItem)p_DequedObj;
                        objFolderID = objjournal.Journal_ID.m_objFolderID;
                        break;
                    case IPMClassType.IPM_StickyNote:
                        NoteItem objnote = (NoteItem)p_DequedObj;
                        objFolderID = objnote.Note_ID.m_objFolderID;
                        break;
                    case IPMClassType.IPM_Task:
                        TaskItem objtask = (TaskItem)p_DequedObj;
                        objFolderID = objtask.Task_ID.m_objFolderID;
                        break;
                    default:
                        objFolderID = null;
                        break;
                }
            }
            catch (Exception e)
            {
                m_LogFileObj.LogError(CLASS_NAME, "getFolderID", e);
            }

            return objFolderID;
        }

        /// <summary>
        /// Builds the writer's per-item parameters; destination path, extension and convention type
        /// are read from the view DTO for each item, not from the thread's ConversionThreadData.
        /// </summary>
        private void AddItem(object p_obj, MailDisplayItems.Folder p_FolderObj, string p_WriterID, string p_SrcExtension, string p_File)
        {
            string destinationPath = string.Empty;
            string extension = string.Empty;

			
            int conventType = 0;
            
            GenericMessageItem objMailItem = null;
            ConversionParams objConvParams = null;

            

            try
            {
                objMailItem = (GenericMessageItem)p_obj;
                destinationPath = m_ViewDTOObj.FilterOptionVDTOObj.DestionationPath;
                extension = m_ViewDTOObj.FilterOptionVDTOObj.Extension;
                conventType = m_ViewDTOObj.FilterOptionVDTOObj.ConventionType;
                
                objConvParams = new ConversionParams();

                objConvParams.FolderObj = p_FolderObj;
                objConvParams.MesasgeItems = objMailItem;
                objConvParams.DestionationPath = destinationPath;
                objConvParams.Extension = extension;
                objConvParams.WriterID = p_WriterID;
                objConvParams.ConventType = conventType;
                objConvParams.SrcExtension = p_SrcExtension;
                // DestFile is the de-duplicated output file name, so the writer can tell which
                // output an item belongs to when several readers share one destination folder.
                objConvParams.DestFile = p_File;

                m_WriterManagerObj.AddItem(objConvParams);

            }
            catch (Exception ex)
            {
                m_LogFileObj.LogError(CLASS_NAME, "dequeueMail", ex);
            }
            finally
            {
                p_FolderObj = null;
                p_obj = null;
                p_WriterID = null;
                p_SrcExtension = null;
                destinationPath = null;
                extension = null;
            }
        }
        #endregion

        #region Variables
        private ReaderManager m_ReaderManagerObj;

        private WriterManager m_WriterManagerObj;

        private AutoResetEvent m_EnqueueDequeueEvent;
        
        /// <summary>
        /// Reader ID to object[] { Queue, ManualResetEvent }: the item queue and the pause event
        /// shared by enqueMail and dequeueMailThread.
        /// </summary>
        private Hashtable m_FileQueueMapping = new Hashtable();

        /// <summary>
        /// Reader ID to object[] { source path, dequeued item count }; MigrateFolders searches slot
        /// 0, and dequeueMailThread advances slot 1.
        /// </summary>
        private Hashtable m_ReaderFileMapping = new Hashtable();

        /// <summary>
        /// Reader ID to a boxed bool that is true while AddFolders is still requesting items; an
        /// entry is added once per reader, so that reader is converted at most once per Manager.
        /// </summary>
        private Hashtable m_ReaderFileStatus = new Hashtable();

        /// <summary>
        /// Guards writes to the three mapping tables and to the status flags, which are shared by
        /// pool threads, reader callbacks and per-file threads.
        /// </summary>
        private object m_LockObj = new object();

        private ExceptionLogger m_LogFileObj = new ExceptionLogger(CLASS_NAME);


        /// <summary>
        /// False until MigrateFolders runs; it gates ReaderManager_OnFolderCompletion.
        /// </summary>
        private bool m_IsScanCompleted = false;

        private Queue m_objFolderQueue = new Queue();

        private ViewDTO m_ViewDTOObj = null;

        private ManualResetEvent m_ManualResetEvent = new ManualResetEvent(false);

        #endregion
        
        /// <summary>
        /// Manual-reset signal reused by both phases: ReadFiles waits for all scans on it, and
        /// MigrateFolders waits on it for each file's writer thread.
        /// </summary>
        private ManualResetEvent m_Events = null;
        /// <summary>
        /// Outstanding-work counter changed with Interlocked: files left to scan in ReadFiles, or
        /// files left to convert in MigrateFolders.
        /// </summary>
        private Int32 m_NumBusy = 0;
        /// <summary>
        /// Total file count for the current MigrateFolders run; it is the denominator in
        /// OnFileConversionCompletion.
        /// </summary>
        private int m_TotalFileProcessing = 0;        
    }
}
