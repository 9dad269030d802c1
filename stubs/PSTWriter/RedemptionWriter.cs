// Stands in for the maker's Outlook/MAPI-backed PST writer. Outlook is a host that is not rebuilt,
// so this writer does not produce a real PST store: it records each folder and item it receives
// as lines of a plain-text file at the path it is given.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using TORTEZA.MailConvertor.Common;
using TORTEZA.SysMessagingItems;
using TORTEZA.Writer;
using TORTEZA.Writer.SysWriterCommon;

namespace PSTWriter
{
    /// <summary>
    /// Factory the program creates by name; makes one writer for the output path.
    /// </summary>
    public class RedemptionWriterFactory : IWriterFactory
    {
        public override IWriter CreateInstance(CreateWriterParams p_Params)
        {
            return new RedemptionWriter(p_Params.p_strPath);
        }
    }

    /// <summary>
    /// Stand-in for the maker's Outlook/MAPI-backed PST writer (Outlook is a host that is not
    /// rebuilt). It does not produce a real PST store: it appends a line "FOLDER\t&lt;path&gt;" once
    /// per folder and "ITEM\t&lt;folder&gt;\t&lt;sent&gt;\t&lt;sender&gt;\t&lt;subject&gt;" per item to the
    /// plain-text file at the path it is given.
    /// </summary>
    public class RedemptionWriter : IWriter
    {
        private static readonly Encoding s_Encoding = new UTF8Encoding(false);

        private readonly Guid m_WriterID = Guid.NewGuid();
        private readonly string m_FilePath;
        private readonly HashSet<string> m_Folders = new HashSet<string>();
        private readonly object m_Lock = new object();

        public event ExportSuccess OnExportSuccess;
        public event ExportFailure OnExportFailure;
        public event ExportDriveFull OnExportDriveFull;

        public RedemptionWriter(string p_FilePath)
        {
            m_FilePath = p_FilePath;
            string l_Directory = Path.GetDirectoryName(Path.GetFullPath(p_FilePath));
            if (!Directory.Exists(l_Directory))
            {
                Directory.CreateDirectory(l_Directory);
            }
        }

        public Guid GetWriterID()
        {
            return m_WriterID;
        }

        public void AddFolder(Folder p_Folder)
        {
            if (p_Folder != null)
            {
                RecordFolder(p_Folder.m_folderPath);
            }
        }

        public bool AddItem(Folder p_Folder, CreateParams p_Params)
        {
            GenericMessageItem l_Item = p_Params == null ? null : p_Params.objGenericMsgItem;
            ItemInfo l_Info = new ItemInfo();
            l_Info.Subject = l_Item == null ? "" : (l_Item.Subject ?? "");
            l_Info.Type = GetItemType(l_Item);
            try
            {
                l_Info.FolderPath = p_Folder.m_folderPath;
                l_Info.ReaderID = p_Folder.m_objFolderID.m_objMailboxId.m_strReaderID;
                Mail l_Mail = l_Item as Mail;
                if (l_Mail != null)
                {
                    l_Info.EmlPath = l_Mail.m_strEMLFilePath;
                }
                if (l_Item == null)
                {
                    throw new InvalidOperationException("There is no item to write.");
                }

                RecordFolder(p_Folder.m_folderPath);
                string l_Sender = l_Item.SenderName ?? "";
                if (!string.IsNullOrEmpty(l_Item.SenderEmailAddress))
                {
                    l_Sender = (l_Sender + " <" + l_Item.SenderEmailAddress + ">").Trim();
                }
                AppendLine("ITEM\t" + Clean(p_Folder.m_folderPath) + "\t" + l_Item.SentOn.ToString("s") +
                    "\t" + Clean(l_Sender) + "\t" + Clean(l_Item.Subject));

                if (OnExportSuccess != null)
                {
                    OnExportSuccess(l_Info);
                }
                return true;
            }
            catch (Exception ex)
            {
                l_Info.ErrorMsg = ex.Message;
                if (OnExportFailure != null)
                {
                    OnExportFailure(l_Info);
                }
                return false;
            }
        }

        public void Release()
        {
            // Each line is opened, appended and closed on its own; nothing stays open.
        }

        private void RecordFolder(string p_FolderPath)
        {
            string l_Path = p_FolderPath ?? "";
            lock (m_Lock)
            {
                if (m_Folders.Add(l_Path))
                {
                    AppendLine("FOLDER\t" + Clean(l_Path));
                }
            }
        }

        private void AppendLine(string p_Line)
        {
            lock (m_Lock)
            {
                File.AppendAllText(m_FilePath, p_Line + Environment.NewLine, s_Encoding);
            }
        }

        /// <summary>
        /// Tabs and line breaks would break the line format, so they become spaces.
        /// </summary>
        private static string Clean(string p_Value)
        {
            if (p_Value == null)
            {
                return "";
            }
            return p_Value.Replace('\t', ' ').Replace('\r', ' ').Replace('\n', ' ');
        }

        private static ItemType GetItemType(GenericMessageItem p_Item)
        {
            if (p_Item == null) return ItemType.OTHERS;
            switch (p_Item.m_objIPMClassType)
            {
                case IPMClassType.IPM_Note: return ItemType.NOTE;
                case IPMClassType.IPM_StickyNote: return ItemType.STICKYNOTE;
                case IPMClassType.IPM_Appointment: return ItemType.APPOINTMENT;
                case IPMClassType.IPM_Task: return ItemType.TASK;
                case IPMClassType.IPM_Contact: return ItemType.CONTACT;
                case IPMClassType.IPM_DistributionList: return ItemType.DISTRIBUTIONLIST;
                case IPMClassType.IPM_Journal: return ItemType.JOURNAL;
                default: return ItemType.OTHERS;
            }
        }
    }
}
