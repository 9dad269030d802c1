namespace TORTEZA.MailConvertor.Model.DataEntity
{
    /// <summary>
    /// A folder the reader found, as ReaderManager hands it to the Manager.
    /// </summary>
    internal class Folder
    {
        internal object FolderObject;
        internal string FolderName;
        internal string MailBoxName;
        internal string ParentFolderId;
        internal int FolderType;
        internal string UniqueMailBoxId;
        internal string FolderID;
    }

    /// <summary>
    /// A mailbox the reader found, as ReaderManager hands it to the Manager.
    /// </summary>
    internal class MailBox
    {
        internal object MailBoxObject;
        internal string MailBoxName;
        internal string UniqueId;
        internal string MailBoxID;
        internal string ReaderID;
    }
}
