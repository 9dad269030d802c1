// Stand-in for the maker's plug-in contract (TORTEZA.Reader, TORTEZA.Writer and their managers):
// the interfaces reader and writer plug-ins implement, and the loaders that create them from a DLL.
using System;
using System.Reflection;
using TORTEZA.MailConvertor.Common;
using TORTEZA.MailExaminerCommon;
using TORTEZA.SysMessagingItems;
using TORTEZA.Writer.SysWriterCommon;

namespace TORTEZA.Reader
{
    public delegate void FolderFound(object p_Folder);
    public delegate void MailboxFound(object p_Mailbox);
    public delegate void MailFound(object p_Mail);
    public delegate void UpdatePercentage(int p_Percentage);
    public delegate void FolderItemsCompletion(object p_FolderCompletion);

    public interface IReader
    {
        event FolderFound eGetFolder;
        event MailboxFound eGetMailbox;
        event MailFound eGetMail;
        event UpdatePercentage eGetPercentage;
        event FolderItemsCompletion eFolderItemsCompletion;

        string m_strSrcFilePath { get; }
        Guid GetReaderGuid();
        bool Scan(ScanParams p_Params);
        void GetFolderItems(GetParams p_Params, FolderID p_FolderID);
        void StopProcess();
    }

    /// <summary>
    /// Base class of a reader plug-in's factory; the program looks for a base class of this name.
    /// </summary>
    public abstract class IReaderFactory
    {
        public abstract IReader CreateInstance(CreateParam p_Params, string p_ReaderTypeID);
    }
}

namespace TORTEZA.Reader.Reader2
{
    public delegate void ContactFound(ContactItem p_Contact);
    public delegate void JournalFound(JournalItem p_Journal);
    public delegate void NoteFound(NoteItem p_Note);
    public delegate void TaskFound(TaskItem p_Task);
    public delegate void CalendarFound(AppointmentItem p_Appointment);

    public interface IReader2 : IReader
    {
        event ContactFound eventContactFound;
        event JournalFound eventJournalFound;
        event NoteFound eventNoteFound;
        event TaskFound eventTaskFound;
        event CalendarFound eventCalendarFound;
    }
}

namespace TORTEZA.ReaderManager
{
    public class ReaderManager
    {
        /// <summary>
        /// Loads the plug-in DLL, creates its factory class and returns the reader it makes for
        /// the parameters { CreateParam, reader type id }.
        /// </summary>
        public object GetReader(string p_DllPath, string p_FactoryClass, object[] p_Params)
        {
            TORTEZA.Reader.IReaderFactory l_Factory = PluginLoader.CreateFactory<TORTEZA.Reader.IReaderFactory>(p_DllPath, p_FactoryClass);
            return l_Factory.CreateInstance((CreateParam)p_Params[0], (string)p_Params[1]);
        }
    }

    internal static class PluginLoader
    {
        internal static T CreateFactory<T>(string p_DllPath, string p_FactoryClass)
        {
            Assembly l_Assembly = Assembly.LoadFile(p_DllPath);
            return (T)Activator.CreateInstance(l_Assembly.GetType(p_FactoryClass, true));
        }
    }
}

namespace TORTEZA.Writer
{
    public delegate void ExportSuccess(ItemInfo p_Item);
    public delegate void ExportFailure(ItemInfo p_Item);
    public delegate void ExportDriveFull();

    /// <summary>
    /// What a writer reports for one item it wrote or failed to write.
    /// </summary>
    public class ItemInfo
    {
        public string FolderPath;
        public string ReaderID;
        public string ErrorMsg;
        public string Subject;
        public ItemType Type;
        public string EmlPath;
    }

    public interface IWriter
    {
        event ExportSuccess OnExportSuccess;
        event ExportFailure OnExportFailure;
        event ExportDriveFull OnExportDriveFull;

        Guid GetWriterID();
        void AddFolder(Folder p_Folder);
        bool AddItem(Folder p_Folder, CreateParams p_Params);
        void Release();
    }

    /// <summary>
    /// Base class of a writer plug-in's factory; the program looks for a base class of this name.
    /// </summary>
    public abstract class IWriterFactory
    {
        public abstract IWriter CreateInstance(CreateWriterParams p_Params);
    }
}

namespace TORTEZA.Writer.SysWriterCommon
{
    public enum Mode { Create }

    /// <summary>
    /// How a writer is opened: its output file or folder, mode, HTML body and size limit.
    /// </summary>
    public class CreateWriterParams
    {
        public string p_strPath;
        public Mode objMode;
        public bool IsHtml;
        public long SizeLimit;
    }

    /// <summary>
    /// One item to write and, for per-file writers, where and how.
    /// </summary>
    public class CreateParams
    {
        public GenericMessageItem objGenericMsgItem;
        public string DestinationFileNameWithoutExtension;
        public string DestinationFolderPath;
        public string TempStorageFolderPath;
        public string ShortFolderPath;
        public bool ShowAttachment;
        public bool ShowCC;
        public bool ShowDate;
        public bool ShowImages;
        public bool ShowReceiver;
        public bool ShowSender;
        public bool ShowSubject;
        public bool CreateSeperateFolderForAttachment;
    }
}

namespace TORTEZA.WriterManager
{
    public class WriterManager
    {
        /// <summary>
        /// Loads the plug-in DLL, creates its factory class and returns the writer it makes for
        /// the parameters { CreateWriterParams }.
        /// </summary>
        public object GetWriter(string p_DllPath, string p_FactoryClass, object[] p_Params)
        {
            TORTEZA.Writer.IWriterFactory l_Factory = TORTEZA.ReaderManager.PluginLoader.CreateFactory<TORTEZA.Writer.IWriterFactory>(p_DllPath, p_FactoryClass);
            return l_Factory.CreateInstance((CreateWriterParams)p_Params[0]);
        }
    }
}
