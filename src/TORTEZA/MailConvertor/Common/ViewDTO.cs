using System;
using System.Collections;
using TORTEZA.MailConvertor.Presenter;

namespace TORTEZA.MailConvertor.Common
{
    /// <summary>
    /// State of one run shared by every step: the Manager and what each step has chosen.
    /// </summary>
    internal class ViewDTO
    {
        internal Manager ManagerObj;
        internal SrcFileSelectionVDTO SrcFileSelectionVDTOObj = new SrcFileSelectionVDTO();
        internal FolderHierarchyVDTO FolderHierarchyVDTOObj = new FolderHierarchyVDTO();
        internal FilterOptionVDTO FilterOptionVDTOObj = new FilterOptionVDTO();
    }

    /// <summary>
    /// The source step's choice: the files, the reader DLL path (SourceType) and its factory.
    /// </summary>
    internal class SrcFileSelectionVDTO
    {
        internal ArrayList FileList;
        internal string SourceType;
        internal bool IsFileMode;
        internal string SourceExtension;
        internal string FactoryClass;
        internal bool QuickScan;
        internal bool AdvanceScan;
    }

    /// <summary>
    /// The folder step's choice: source file path to the list of checked folders.
    /// </summary>
    internal class FolderHierarchyVDTO
    {
        internal Hashtable SelectedFoldersTable;
    }

    /// <summary>
    /// The output step's choice: writer, destination, naming convention and date filters.
    /// </summary>
    internal class FilterOptionVDTO
    {
        internal string DestionationPath;
        internal string DllPath;
        internal string Extension;
        internal string FactoryClassName;
        internal bool IsHtml;
        internal long Size;
        internal string Filename;
        internal int ConventionType;
        internal FilterCategory Category;
        internal bool IsMailFilter;
        internal DateTime FromMailDate;
        internal DateTime ToMailDate;
        internal bool IsTaskFilter;
        internal DateTime FromTaskDate;
        internal DateTime ToTaskDate;
        internal bool IsCalendarFilter;
        internal DateTime FromCalendarDate;
        internal DateTime ToCalendarDate;
    }
}
