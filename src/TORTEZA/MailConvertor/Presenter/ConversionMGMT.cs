/*
 * Field-only holders with no behaviour: one pairs a folder list with a reader ID, one carries
 * paths, source type, factory class, file count and scan flag for a run, and one describes a
 * single file with its name, extension, size and HTML flag.
 */
using System.Collections;
using System.Windows.Forms;
using TORTEZA.MailConvertor.Common;
using log4net;
namespace TORTEZA.MailConvertor.Presenter
{
    class FolderClickDequeueThread
    {
        internal ArrayList m_FolderList;
        public string m_ReaderID;
        public FolderClickDequeueThread()
        {
            
            m_FolderList = null;
            m_ReaderID = string.Empty;
        }
    }
    class ThreadData
    {
        public string strDllPath;
        public string strDestinationPath;
        public string strSrcPath;
        public string SrcType;
        public string FactoryClass;
        public int TotalFilesCount;
        public bool IsQuickScan;
        public ThreadData() 
        {
            // Only the count is set explicitly; string fields stay null until the caller assigns
            // them.
            TotalFilesCount=0;
        }
    }
    class ConversionThreadData
    {
        public string DllPath;
        public string DestinationPath;
        public string FileName;
        public string Extension;
        public string ReaderID;
        /// <summary>
        /// Untyped Hashtable, so keys and values must be cast by whoever reads them.
        /// </summary>
        public Hashtable FolderListHT;
        public string SourceExtension;
        public string FilePath;
        public string FactoryClass;
        public bool IsHTml;
        public long Size;
    }
}
