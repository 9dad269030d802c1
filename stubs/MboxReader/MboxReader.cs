// Replaces the maker's mail-store reader with a small mbox reader; parsing is handed on to MimeKit.
// One mbox file is one mailbox holding one mail folder; each message is saved as an .eml file.
using System;
using System.IO;
using MimeKit;
using TORTEZA.MailExaminerCommon;
using TORTEZA.Reader;
using TORTEZA.Reader.Reader2;
using TORTEZA.SysMessagingItems;

namespace MboxReader
{
    /// <summary>
    /// Factory the program creates by name; makes one reader per source file.
    /// </summary>
    public class MboxReaderFactory : IReaderFactory
    {
        public override IReader CreateInstance(CreateParam p_Params, string p_ReaderTypeID)
        {
            return new MboxReader(p_Params.m_strSourcePath, p_Params.m_strDestinationPath);
        }
    }

    /// <summary>
    /// Reads one mbox file: Scan reports its mailbox and folder, GetFolderItems its messages.
    /// </summary>
    public class MboxReader : IReader2
    {
        private const string CLASS_NAME = "MboxReader";
        private const string MAILBOX_ID = "MBOX";
        private const string FOLDER_ID = "MBOX_FOLDER";

        private readonly Guid m_ReaderGuid = Guid.NewGuid();
        private readonly string m_SourcePath;
        private readonly string m_TempPath;
        private readonly Logger.ExceptionLogger m_Log = new Logger.ExceptionLogger("MboxReader");
        private volatile bool m_Stop;

        public event FolderFound eGetFolder;
        public event MailboxFound eGetMailbox;
        public event MailFound eGetMail;
        public event UpdatePercentage eGetPercentage;
        public event FolderItemsCompletion eFolderItemsCompletion;

        // An mbox file holds mail only; these are never raised.
        public event ContactFound eventContactFound;
        public event JournalFound eventJournalFound;
        public event NoteFound eventNoteFound;
        public event TaskFound eventTaskFound;
        public event CalendarFound eventCalendarFound;

        public MboxReader(string p_SourcePath, string p_TempPath)
        {
            m_SourcePath = p_SourcePath;
            m_TempPath = string.IsNullOrEmpty(p_TempPath) ? Path.Combine(Path.GetTempPath(), "MboxReader") : p_TempPath;
        }

        public string m_strSrcFilePath
        {
            get { return m_SourcePath; }
        }

        public Guid GetReaderGuid()
        {
            return m_ReaderGuid;
        }

        /// <summary>
        /// Counts the messages; a file that cannot be parsed or holds none returns false.
        /// </summary>
        public bool Scan(ScanParams p_Params)
        {
            int l_Count = 0;
            try
            {
                using (FileStream l_Stream = File.Open(m_SourcePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    MimeParser l_Parser = new MimeParser(l_Stream, MimeFormat.Mbox);
                    while (!l_Parser.IsEndOfStream && !m_Stop)
                    {
                        l_Parser.ParseMessage();
                        l_Count++;
                    }
                }
            }
            catch (Exception ex)
            {
                m_Log.LogError(CLASS_NAME, "Scan", ex);
                return false;
            }
            if (l_Count == 0)
            {
                return false;
            }

            string l_MailboxName = Path.GetFileName(m_SourcePath);
            MailboxID l_MailboxID = CreateMailboxID();
            if (eGetMailbox != null)
            {
                eGetMailbox(new Mailbox { m_strMailboxName = l_MailboxName, m_objMailboxID = l_MailboxID });
            }
            if (eGetFolder != null)
            {
                string l_FolderName = Path.GetFileNameWithoutExtension(m_SourcePath);
                Folder l_Folder = new Folder();
                l_Folder.m_strFolderName = l_FolderName;
                l_Folder.m_strMailboxName = l_MailboxName;
                l_Folder.m_objFolderID = new FolderID { m_objMailboxId = l_MailboxID, m_strFolderID = FOLDER_ID };
                l_Folder.m_parentFolderID = l_MailboxID.m_strMailboxID;
                l_Folder.m_FolderType = FolderType.NOTE;
                l_Folder.m_folderPath = l_MailboxName + "\\" + l_FolderName;
                eGetFolder(l_Folder);
            }
            if (eGetPercentage != null)
            {
                eGetPercentage(100);
            }
            return true;
        }

        /// <summary>
        /// Saves every message as an .eml file and raises eGetMail for it, then eFolderItemsCompletion.
        /// The eGetMail handler may block this thread; that is expected.
        /// </summary>
        public void GetFolderItems(GetParams p_Params, FolderID p_FolderID)
        {
            try
            {
                if (!Directory.Exists(m_TempPath))
                {
                    Directory.CreateDirectory(m_TempPath);
                }
                using (FileStream l_Stream = File.Open(m_SourcePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    MimeParser l_Parser = new MimeParser(l_Stream, MimeFormat.Mbox);
                    while (!l_Parser.IsEndOfStream && !m_Stop)
                    {
                        MimeMessage l_Message = l_Parser.ParseMessage();
                        string l_EmlPath = Path.Combine(m_TempPath, Guid.NewGuid().ToString() + ".eml");
                        l_Message.WriteTo(l_EmlPath);
                        if (eGetMail != null)
                        {
                            eGetMail(CreateMail(l_Message, l_EmlPath, p_FolderID));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The folder still completes below, so the program does not wait for it forever.
                m_Log.LogError(CLASS_NAME, "GetFolderItems", ex);
            }
            if (eFolderItemsCompletion != null)
            {
                eFolderItemsCompletion(new ClsFolderCompletion { m_objFolderID = p_FolderID });
            }
        }

        public void StopProcess()
        {
            m_Stop = true;
        }

        private MailboxID CreateMailboxID()
        {
            return new MailboxID { m_strReaderID = m_ReaderGuid.ToString(), m_strMailboxID = MAILBOX_ID };
        }

        private static Mail CreateMail(MimeMessage p_Message, string p_EmlPath, FolderID p_FolderID)
        {
            Mail l_Mail = new Mail();
            l_Mail.m_objIPMClassType = IPMClassType.Mail;
            l_Mail.Subject = p_Message.Subject;
            MailboxAddress l_From = null;
            foreach (MailboxAddress l_Address in p_Message.From.Mailboxes)
            {
                l_From = l_Address;
                break;
            }
            if (l_From != null)
            {
                l_Mail.SenderName = l_From.Name;
                l_Mail.SenderEmailAddress = l_From.Address;
            }
            // An mbox has no separate received date, so the message date stands for both.
            DateTime l_Date = p_Message.Date == DateTimeOffset.MinValue ? DateTime.MinValue : p_Message.Date.LocalDateTime;
            l_Mail.SentOn = l_Date;
            l_Mail.ReceivedDateTime = l_Date;
            l_Mail.m_strEMLFilePath = p_EmlPath;
            l_Mail.m_objMailID = new ItemID { m_objFolderID = p_FolderID };
            return l_Mail;
        }
    }
}
