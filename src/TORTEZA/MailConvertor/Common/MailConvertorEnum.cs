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


}
