/*
 * Connects the Manager's conversion events to the progress view. The constructor adds a handler to
 * each of five Manager events, and each handler raises this class's matching event only when
 * something is attached to it. Each exported item's EML file is deleted before its progress is
 * reported. The class also writes a DataTable to a CSV file, looks up resource strings and sends
 * Cancel to the Navigator; exceptions are logged rather than passed on, except in the file status
 * relay.
 */
using System;

using System.IO;
using System.Text;
using System.Data;
using Logger;
using TORTEZA.MailConvertor.Common;


namespace TORTEZA.MailConvertor.Presenter
{
    internal class SysProgressStatusPresenter
    {
        private const string CLASSNAME = "SysProgressStatusPresenter";

        internal delegate void ErrorExport(ExportedItem p_obj);

        internal delegate void ExportComplete(bool p_IsCompletd);

        internal delegate void ExportProgress(ExportedItem p_obj);

        internal delegate void FileExportComplete(int p_FileCompletdCnt, int p_TotalFileCnt, string p_ConvertFileName, string p_Status);

        internal delegate void UpdateFileStatus(string p_File, string p_Status);

        internal event ExportProgress OnExportProgress;

        internal event ErrorExport OnErrorExport;

        internal event ExportComplete OnExportComplete;

        internal event FileExportComplete OnFileExportComplete;

        internal event UpdateFileStatus OnUpdateFileStatus;

        private  Manager m_ManagerObj;
        private  Navigator m_NavigatorObj;
        private  ViewDTO m_ViewDTOObj;
        private  ExceptionLogger m_LogFileObj;

        internal SysProgressStatusPresenter(Navigator p_NavigatorObj, ViewDTO p_ViewDTOObj)
        {
            m_ManagerObj = null;
            m_NavigatorObj = null;
            m_ViewDTOObj = null;
            m_LogFileObj = new ExceptionLogger(CLASSNAME);
            try
            {
                m_ManagerObj = p_ViewDTOObj.ManagerObj;
                m_NavigatorObj = p_NavigatorObj;
                m_ViewDTOObj = p_ViewDTOObj;
                // Each new presenter adds its own handlers to the Manager it gets from the
                // ViewDTO; the five subscriptions come one after another inside one try, so a
                // failure stops the later ones.
                m_ManagerObj.OnExportItem += new Manager.ExportItem(ManagerObj_OnExportItem);
                m_ManagerObj.OnCompletion += new Manager.Completion(ManagerObj_OnCompletion);
                m_ManagerObj.OnExportFail += new Manager.ExportFail(ManagerObj_OnExportFail);
                m_ManagerObj.OnFileConversionCompletion += new Manager.FileConversionCompletion(ManagerObj_OnFileConversionCompletion);
                m_ManagerObj.OnUpdateFileStatus += new Manager.UpdateFileStatus(m_ManagerObj_OnUpdateFileStatus);
               
            }
            catch (Exception l_excp)
            {
                m_LogFileObj.LogError(CLASSNAME, CLASSNAME, l_excp);
            }

        }

        /// <summary>
        /// Unlike the other relays it has no try block, so an exception thrown by a subscriber
        /// reaches the code that raised the Manager event.
        /// </summary>
        private  void m_ManagerObj_OnUpdateFileStatus(string p_FileName, string p_Status)
        {
            if (OnUpdateFileStatus != null)
            {
                OnUpdateFileStatus(p_FileName,p_Status);
            }
        }


        private  void ManagerObj_OnExportFail(ExportedItem p_Obj)
        {
            try
            {
                if (OnErrorExport != null)
                {
                    OnErrorExport(p_Obj);
                }
            }
            catch (Exception l_excp)
            {
                m_LogFileObj.LogError(CLASSNAME, "ManagerObj_OnExportFail", l_excp);
            }
        }

        private  void ManagerObj_OnFileConversionCompletion(int p_FileCompletionCnt, int p_TotalFileCnt, string p_FileName, string p_Status)
        {
            try
            {
                if (OnFileExportComplete != null)
                {
                    OnFileExportComplete(p_FileCompletionCnt, p_TotalFileCnt, p_FileName, p_Status);
                }
            }
            catch (Exception l_excp)
            {
                m_LogFileObj.LogError(CLASSNAME, "ManagerObj_OnFileConversionCompletion", l_excp);
            }
        }

        private  void ManagerObj_OnCompletion(bool p_IsCompleted)
        {
            try
            {
                if (OnExportComplete != null)
                {
                    OnExportComplete(p_IsCompleted);

                }
            }
            catch (Exception l_excp)
            {
                
                m_LogFileObj.LogError(CLASSNAME, "ManagerObj_OnCompletion", l_excp);
            }
        }

        /// <summary>
        /// Deletes the item's EML file first and only then reports progress; if the delete throws,
        /// the error is logged and OnExportProgress is not raised for that item.
        /// </summary>
        private  void ManagerObj_OnExportItem(ExportedItem p_obj)
        {

            string l_strFilePath = string.Empty;
            try
            {
                l_strFilePath = p_obj.EmlPath;
                if (File.Exists(l_strFilePath))
                {
                    File.Delete(l_strFilePath);
                }
                if (OnExportProgress != null)
                {
                    OnExportProgress(p_obj);
                }
            }
            catch (Exception l_excp)
            {
                m_LogFileObj.LogError(CLASSNAME, "ManagerObj_OnExportItem", l_excp);
            }
        }

        /// <summary>
        /// Errors from the Navigator are logged and not passed on, so the caller is never told
        /// whether cancelling worked.
        /// </summary>
        internal void Cancel()
        {
            try
            {
                m_NavigatorObj.Cancel();
            }
            catch (Exception l_excp)
            {
                m_LogFileObj.LogError(CLASSNAME, "Cancel", l_excp);
            }
        }

        /// <summary>
        /// Writes a header row of column names, then one line per row, with commas between fields
        /// and DBNull written as an empty field. A value containing a comma, quote or line break
        /// is written in quotes, with its quotes doubled. An existing file is overwritten.
        /// </summary>
        internal void CreateCSVFile(DataTable dt, string strFilePath)
        {
            StreamWriter sw = null;
            try
            {

                sw = new StreamWriter(strFilePath, false);

                int iColCount = dt.Columns.Count;
                for (int i = 0; i < iColCount; i++)
                {
                    // Column names are written as they stand, without the quoting applied to the
                    // data values below.
                    sw.Write(dt.Columns[i]);
                    if (i < iColCount - 1)
                    {
                        sw.Write(",");
                    }
                }
                sw.Write(sw.NewLine);
                foreach (DataRow dr in dt.Rows)
                {
                    for (int i = 0; i < iColCount; i++)
                    {
                        if (!Convert.IsDBNull(dr[i]))
                        {
                            string l_Value = dr[i].ToString();
                            // For example the value a,"b" has a comma and quotes, so it is written
                            // as "a,""b""".
                            if (l_Value.IndexOfAny(new char[] { ',', '"', '\r', '\n' }) >= 0)
                            {
                                l_Value = "\"" + l_Value.Replace("\"", "\"\"") + "\"";
                            }
                            sw.Write(l_Value);
                        }
                        if (i < iColCount - 1)
                        {
                            sw.Write(",");
                        }
                    }
                    sw.Write(sw.NewLine);
                }
                sw.Close();

            }
            catch (Exception l_excp)
            {
                m_LogFileObj.LogError(CLASSNAME, "ManagerObj_OnExportItem", l_excp);
            }
            finally
            {
                // Also closes the file when a write throws.
                if (sw != null)
                {
                    sw.Close();
                }
            }
        }
        /// <summary>
        /// Creates a new resource manager on every call; on failure it logs only the message and
        /// returns an empty string instead of throwing.
        /// </summary>
        internal string LoadStringsFromResources(string p_Key)
        {
            ClassResourceManager l_ClassRM = null;
            try
            {
                l_ClassRM = new ClassResourceManager();
                return l_ClassRM.GetString(p_Key);

            }
            catch (Exception l_excp)
            {
                m_LogFileObj.LogError(CLASSNAME, "LoadStringsFromResources", l_excp.Message);
                return "";
            }
            finally
            {
                l_ClassRM = null;
            }
        }
    }
}
