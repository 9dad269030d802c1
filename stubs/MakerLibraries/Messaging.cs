// Stand-in for the maker's messaging-item and scan-parameter libraries (TORTEZA.SysMessagingItems,
// TORTEZA.MailExaminerCommon): the data that reader and writer plug-ins hand to the program.
using System;

namespace TORTEZA.SysMessagingItems
{
    /// <summary>
    /// One value per item kind; the second names are the same kinds as the writers spell them.
    /// </summary>
    public enum IPMClassType
    {
        IPM_Note, IPM_Appointment, IPM_Task, IPM_StickyNote, IPM_Contact, IPM_DistributionList, IPM_Journal,
        Mail = IPM_Note, Appointment = IPM_Appointment, Task = IPM_Task, Note = IPM_StickyNote, Contact = IPM_Contact, Journal = IPM_Journal
    }

    /// <summary>
    /// Folder kinds in the order of the program's own FolderType, which the reader's value is cast to.
    /// </summary>
    public enum FolderType { APPOINTMENT, CONTACT, JOURNAL, STICKYNOTE, TASK, NOTE }

    public class MailboxID
    {
        public string m_strReaderID;
        public string m_strMailboxID;
    }

    public class Mailbox
    {
        public string m_strMailboxName;
        public MailboxID m_objMailboxID;
    }

    public class FolderID
    {
        public MailboxID m_objMailboxId;
        public string m_strFolderID;
    }

    public class Folder
    {
        public string m_strFolderName;
        public string m_strMailboxName;
        public string m_parentFolderID;
        public FolderType m_FolderType;
        public FolderID m_objFolderID;
        public string m_folderPath;
    }

    /// <summary>
    /// The id of one item: the folder it belongs to.
    /// </summary>
    public class ItemID
    {
        public FolderID m_objFolderID;
    }

    public class GenericMessageItem
    {
        public IPMClassType m_objIPMClassType;
        public string Subject;
        public string SenderName;
        public string SenderEmailAddress;
        public DateTime SentOn;
    }

    public class Mail : GenericMessageItem
    {
        public DateTime ReceivedDateTime;
        public string m_strEMLFilePath;
        public ItemID m_objMailID;
    }

    public class AppointmentItem : GenericMessageItem
    {
        public DateTime Start;
        public DateTime End;
        public ItemID Appointment_ID;
    }

    public class TaskItem : GenericMessageItem
    {
        public DateTime StartDate;
        public DateTime EndDate;
        public ItemID Task_ID;
    }

    public class ContactItem : GenericMessageItem
    {
        public ItemID Contact_ID;
    }

    public class JournalItem : GenericMessageItem
    {
        public ItemID Journal_ID;
    }

    public class NoteItem : GenericMessageItem
    {
        public ItemID Note_ID;
    }
}

namespace TORTEZA.MailExaminerCommon
{
    public enum ScanType { QUICK, ADVANCEDNOCONTENTS }

    public enum Mode { GUI, LAZZY }

    public class CreateParam
    {
        public string m_strSourcePath;
        public string m_strDestinationPath;
    }

    public class CheckItemType
    {
        public bool bChkAll;
    }

    public class ScanParams
    {
        public ScanType m_ScanType;
        public int m_Level;
        public Mode m_Mode;
        public CheckItemType m_ChkItemType;

        public ScanParams(ScanType p_ScanType, int p_Level, Mode p_Mode, CheckItemType p_ChkItemType)
        {
            m_ScanType = p_ScanType;
            m_Level = p_Level;
            m_Mode = p_Mode;
            m_ChkItemType = p_ChkItemType;
        }
    }

    public class FilterOption
    {
        public bool bIsHTML;
        public CheckItemType ObjChkItemType;
    }

    public class GetParams
    {
        public Mode EnumMode;
        public FilterOption ObjectFilter;
    }

    public class ClsFolderCompletion
    {
        public object m_objFolderID;
    }
}

namespace TORTEZA.MailConvertor.Common
{
    /// <summary>
    /// Kind of an exported item, as writers report it and the progress grid counts it.
    /// </summary>
    public enum ItemType { APPOINTMENT, CONTACT, DISTRIBUTIONLIST, JOURNAL, NOTE, OTHERS, STICKYNOTE, TASK }
}
