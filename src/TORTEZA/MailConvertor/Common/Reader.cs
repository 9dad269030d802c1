using System.Windows.Forms;
using System;
using System.IO;
using System.Reflection;

namespace TORTEZA.MailConvertor.Common
{
    /// <summary>
    /// Stores the information regarding readers.
    /// </summary>
    internal class Reader
    {
        /// <summary>
        /// Stores the name of the tag.
        /// </summary>
        internal static string TAG_NAME = "Reader";

        /// <summary>
        /// Stores the names of the Tags.
        /// </summary>
        internal static string CATEGORY_TAG_NAME = "Category";
        /// <summary>
        /// The category element's own attribute is also called "Name", the same string as NAME
        /// below; which one applies depends on whether a Category or an entry element is being
        /// read.
        /// </summary>
        internal static string CATEGORY_ATTR_NAME = "Name";
        /// <summary>
        /// Same literal as CATEGORY_ATTR_NAME; changing one does not change the other.
        /// </summary>
        internal static string NAME = "Name";
        internal static string EXTENSIONS = "Extensions";
        internal static string DLL = "Dll";
        internal static string ICON = "Icon";
        internal static string VERSION = "Version";
        internal static string Description = "Description";
        /// <summary>
        /// Same literal as CATEGORY_TAG_NAME, so both names refer to the same "Category" tag.
        /// </summary>
        internal static string Category = "Category";
        internal static string SUPPORTED_SCAN_MODES = "SupportedScanModes";

        /// <summary>
        /// Stores the xml file that has the Readers information
        /// </summary>
        internal static string XML_File_NAME = "Reader.xml";

        /// <summary>
        /// Calculates the path for XML files.
        /// </summary>
        internal static string XML_File_PATH = 
                System.IO.Directory.GetParent(System.Reflection.Assembly.GetExecutingAssembly().Location) +
                    "\\XML\\" + XML_File_NAME;

        /// <summary>
        /// Stores the path where the icon is kept.
        /// </summary>
        internal static string ICON_PATH = 
            System.IO.Directory.GetParent(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\Images\\";

        /// <summary>
        /// Stores the path where the dll is kept. 
        /// </summary>
        internal static string DLL_PATH = 
            System.IO.Directory.GetParent(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\";

        /// <summary>
        /// Tag naming the factory class for this reader. The string is "ClassName", not
        /// "FactoryClass", so the tag name and the field name differ.
        /// </summary>
        internal static string FactoryClass = "ClassName";
    }

    /// <summary>
    /// Tells all the attributes of a reader.
    /// </summary>
    internal class ReaderDetails
    {
        /// <summary>
        /// Name of reader. Eg. Lotus, PST, Outlook Express etc.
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
        /// Holds the value read from the "ClassName" tag (Reader.FactoryClass), not a tag called
        /// FactoryClass.
        /// </summary>
        public string FactoryClass;
    }
}
