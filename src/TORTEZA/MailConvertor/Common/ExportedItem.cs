using TORTEZA.SysMessagingItems;

namespace TORTEZA.MailConvertor.Common
{
    /// <summary>
    /// One item a writer wrote or failed to write, as the progress step reports it.
    /// </summary>
    internal class ExportedItem
    {
        internal string FolderPath = string.Empty;
        internal string ReaderID = string.Empty;
        internal string ErrorMsg = string.Empty;
        internal string Subject = string.Empty;
        internal ItemType Type;
        internal string EmlPath = string.Empty;
        internal string File = string.Empty;
    }

    /// <summary>
    /// One item handed from the Manager to WriterManager.AddItem.
    /// </summary>
    internal class ConversionParams
    {
        internal Folder FolderObj;
        internal GenericMessageItem MesasgeItems;
        internal string DestionationPath;
        internal string Extension;
        internal string WriterID;
        internal int ConventType;
        internal string SrcExtension;
        internal string DestFile;
    }
}
