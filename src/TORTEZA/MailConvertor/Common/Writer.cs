using System;
using System.Reflection;
using System.IO;


namespace TORTEZA.MailConvertor.Common
{
    /// <summary>
    /// Stores the information regarding Writers.
    /// </summary>
    internal class Writer
    {
   
        /// <summary>
        /// Stores the name of the tag.
        /// </summary>
        internal static string TAG_NAME = "Writer";

        /// <summary>
        /// Tag naming the factory class for this writer, stored as "ClassName". Reader.FactoryClass
        /// holds the same string, so both catalogues use one tag.
        /// </summary>
        internal static string FactoryClass = "ClassName";

        /// <summary>
        /// Stores the names of the Tags.
        /// </summary>
        internal static string CATEGORY_TAG_NAME = "Category";
        /// <summary>
        /// Same attribute name as Reader.CATEGORY_ATTR_NAME. Both sets of constants are kept as
        /// separate copies, so a change has to be made in both classes.
        /// </summary>
        internal static string CATEGORY_ATTR_NAME = "Name";
        internal static string NAME = "Name";
        internal static string EXTENSIONS = "Extensions";
        internal static string DLL = "Dll";
        internal static string ICON = "Icon";
        internal static string VERSION = "Version";
        internal static string Description = "Description";
        /// <summary>
        /// Same literal as CATEGORY_TAG_NAME in this class.
        /// </summary>
        internal static string Category = "Category";
        internal static string SUPPORTED_SCAN_MODES = "SupportedScanModes";

        /// <summary>
        /// Stores the xml file that has the writers information
        /// </summary>
        internal static string XML_File_NAME = "Writer.xml";

        /// <summary>
        /// Calculates the path for XML files.
        /// </summary>
        internal static string XML_File_PATH =
                System.IO.Directory.GetParent(System.Reflection.Assembly.GetExecutingAssembly().Location) +
                    "\\XML\\" + XML_File_NAME;
    }

    /// <summary>
    /// Tells all the attributes of a writer.
    /// </summary>
    internal class WriterDetails
    {
        /// <summary>
        /// Name of writer. Eg. Lotus, PST, Outlook Express etc.
        /// </summary>
        public string Name;

        /// <summary>
        /// Extensions supported.
        /// </summary>
        public string Extensions;

        /// <summary>
        /// Dll name
        /// </summary>
        public string DllName;

        /// <summary>
        /// Version number
        /// </summary>
        public string Version;

        /// <summary>
        /// Supported Scan Mode
        /// </summary>
        public string SupportedScanModes;

        /// <summary>
        /// Name of the Category it belongs to.
        /// </summary>
        public string Category;

        /// <summary>
        /// Holds the value of the "ClassName" tag (Writer.FactoryClass).
        /// </summary>
        public string FactoryClass;
    }
}
