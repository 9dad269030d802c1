/*
 * Central store of shared constants for the converter: UI captions and tooltips, scan and mode
 * names, file extensions, report, temp and output folder names, queue and demo limits, and the
 * factory interface names used when loading plug-ins. Two properties build paths from the
 * executable's folder, which other classes combine with DLL and XML file names. Almost everything
 * is const, so the values are compiled into each caller; only the static fields can change at run
 * time.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace TORTEZA.MailConvertor.Common
{
    /// <summary>
    /// Has no instance members; callers read everything through the class name.
    /// </summary>
    internal class MessageClass
    {
        #region Variables
        internal const string CompanyName = "PrinoVex";
        internal const string ProductName = "PrinoVex Mail Converter";
        internal const string DemoVersionName = "Demo Version";
        internal const string FullVersionName = "Full Version";
        internal const string VersionNumber = "v1.0";
        internal const string MinorVersionNumber = "v1.0.0.0";
        internal const string DefaultFile = "Default file path";
        internal const string SelectFile = "Let me choose file to convert";
        internal const string DefaultFolder = "Default folder path";
        internal const string SelectFolder = "Let me choose folder to convert";
        internal const string BrowseToolTip = "Browse the location.";
        internal const string CancelClickToolTip = "Click to cancel the application.";
        internal const string CancelCloseClickToolTip = "Click to close the application.";
        internal const string NextClickToolTip = "Click to go to next step.";
        internal const string PreviousClickToolTip = "Click to go to previous step.";
        internal const string ViewReportClickToolTip = "Browse to report folder path.";
        internal const string ConvertClickToolTip = "Click to start conversion process.";
        internal const string BrowseDestionationToolTip = "Click to select destionation path.";
        internal const string FolderMode = "Folder";
        internal const string FileMode = "File";
        internal const string QuickScan = "Quick";
        internal const string AdvancedScan = "Advance";
        /// <summary>
        /// The comma-joined form of QuickScan and AdvancedScan, matching the two single names
        /// exactly.
        /// </summary>
        internal const string QuickAdvanceScan = "Quick,Advance";

        internal const string FileLocationFailed = "The Default File could not be located.";
        internal const string LocatingDefaultFile = "Locating the default File.";

        internal const string CatagoryRecieved = "Received Date";
        internal const string CatagorySent = "Sent Date";
        internal const string FileName = "PrinoVex";

        internal const string TempFolderPath = "TempFolder";
        internal const int PathLimit = 242;

        internal const string ReportFolder = "ReportFolder";
        internal const string ErrorCSV = "ErrorReport.csv";
        internal const string LongPathFolder = "CDTPL";
        internal const string LongPathFile = "LongFile";

        internal const string PSTExtension = ".pst";
        internal const string NSFExtension = ".nsf";
        internal const string PDFExtension = ".pdf";
        internal const string MSGExtension = ".msg";
        internal const string HTMLExtension = ".html";
        internal const string EMLExtension = ".eml";
        internal const string TiffExtension = ".tiff";
        internal const string ConevntionSeprator = "_";
        /// <summary>
        /// A static field rather than a const, so it can change while the program runs; it starts
        /// as true.
        /// </summary>
        internal static bool IsDemoVersion = true;

        internal const string DestinationFolderName = "PrinoVex Mail Converter";
        internal const string SubjectNotProper = "Empty_Subject";

        internal const string ReaderFactoryClass = "IReaderFactory";
        internal const string WriterFactoryClass = "IWriterFactory";
        internal const string ConversionReport = "ConversionReport.csv";

        internal const int MaxEnqueue = 20;
        internal const int MinEnqueue = 5;
        internal const int DemoCount = 50;
        
        #endregion

        /// <summary>
        /// Despite its name, this is Application.StartupPath, the folder of the running executable
        /// and not a per-user data folder; SysFilterOptionPresenter joins writer DLL names to it to
        /// build DLL paths.
        /// </summary>
        public static string AppDataPath
        {
            get { return Application.StartupPath; }
        }
        /// <summary>
        /// Built fresh on each read, for example a startup folder of "C:\App" gives "C:\App\XML";
        /// Writer.xml is read from this folder.
        /// </summary>
        public static string AppXMLPath
        {
            get { return Path.Combine(Application.StartupPath, "XML"); }
        }

    }

    /// <summary>
    /// DllNotFound is a static field and not readonly, so unlike the constants above it can be
    /// reassigned.
    /// </summary>
    internal class MailConvertorExceptions
    {
        internal static string DllNotFound = "Unable to find DLL";
    }
}
