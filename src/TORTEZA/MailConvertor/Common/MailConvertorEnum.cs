using System;

namespace TORTEZA.MailConvertor.Common
{
    /// <summary>
    /// Column names used to read source-type rows from a DataTable; each value must match the
    /// column name exactly or row lookups fail.
    /// </summary>
    internal class SourceTypeDetailsDT
    {
          internal static string Image = "colImage";
        internal static string Name = "SrcTypeName";
        internal static string Extension = "Extensions";
        internal static string DLL = "Dll";
        internal static string Version = "Version";
        internal static string SupportedScanMode = "SupportedScanModes";
        internal static string Icon = "Icon";
        internal static string Description = "Description";
        internal static string DllPath = "DllPath";
        internal static string Factory = "ClassName";
       
    }

    /// <summary>
    /// Column names for the destination-type grid and the writer table; ClassName is shared with
    /// SourceTypeDetailsDT.Factory.
    /// </summary>
    internal class DestTypeDetailsDT
    {
        internal static string Extensions = "Extensions";
        internal static string DestType = "DestType";
        internal static string FactoryClass = "ClassName";
    }

    /// <summary>
    /// The wizard's steps, in the order the Navigator shows them.
    /// </summary>
    internal enum Views
    {
        SourceFileSelection,
        DisplayFolderHierarchy,
        FilterOption,
        Progress
    }

    /// <summary>
    /// Which date of a mail the mail date filter compares.
    /// </summary>
    internal enum FilterCategory
    {
        ReceivedDate,
        SentDate
    }

    /// <summary>
    /// Naming patterns for per-item output files: Sub subject, Fr sender, then the date format.
    /// </summary>
    internal enum ConventionType
    {
        SubDaTe_DDMMYYYY,
        Date_DDMMYYYY_FrSub,
        Date_MMDDYYYY_SubFr,
        Date_YYYYMMDD_FrSub,
        FrSubDate_DDMMYYYY,
        FrSubDate_YYYYMMDD
    }

    /// <summary>
    /// How an output type is written: by a writer plug-in, or as EML copies by WriterManager.
    /// </summary>
    internal enum WriterDllTypes
    {
        IWriter,
        EML
    }

    /// <summary>
    /// Folder kinds; the reader's folder type is cast to this through int, so the order is the
    /// reader's.
    /// </summary>
    internal enum FolderType
    {
        APPOINTMENT,
        CONTACT,
        JOURNAL,
        STICKYNOTE,
        TASK,
        NOTE
    }
}
