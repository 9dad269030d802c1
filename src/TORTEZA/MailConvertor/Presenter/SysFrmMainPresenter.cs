/*
 * Sets up Lotus Notes support once per installation, using a marker file in the startup folder to
 * know whether setup has already run. CheckDll finds the Lotus Notes program directory, from the
 * registry or by asking the user, and saves it to the executable's appSettings. It then calls
 * RegisterLNCOM, which copies library files into that directory and hands the copied COM dll to
 * RegisterCOMdll for silent registration through regsvr32. The logger created in the constructor
 * is used by both the copy and the registration steps.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Configuration;
using TORTEZA.MailConvertor.View;
using TORTEZA.MailConvertor.Common;

using System.Diagnostics;
using Logger;

using log4net;
using log4net.Config;

namespace TORTEZA.MailConvertor.Presenter

{
    /// <summary>
    /// Holds all the Method Implementation of SysFrmMain
    /// </summary>
    /// 
    class SysFrmMainPresenter
    {
        #region DataMembers
        private const string CLASS_NAME = "SysFrmPresenter";
        ExceptionLogger m_objLogFile;
        #endregion

        #region CTOR
        internal SysFrmMainPresenter(ViewDTO p_ViewDTOObj)
        {
            // The logger must exist before CheckDll runs, since RegisterLNCOM and RegisterCOMdll
            // both log through it.
            m_objLogFile = new ExceptionLogger(CLASS_NAME);
        }

        #endregion

        internal void CheckDll()
        {
            
            #region New Code
            //Checking if the dll for LN are copied ot not
            string strLnPrereqFilePath = Application.StartupPath + "\\LNPrerequisite.txt";
            System.IO.FileInfo objLnPrereqFile = new System.IO.FileInfo(strLnPrereqFilePath);
            // The marker's presence is the only guard, so once it exists every later call skips
            // the whole setup.
            if (!objLnPrereqFile.Exists)
            {
                // The IsFirstRun key must exist in appSettings. The comparison ignores case, so
                // "True" and "TRUE" both count as a first run.
                string isFirstrun = ConfigurationManager.AppSettings["IsFirstRun"].ToUpper();
                if (isFirstrun.ToUpper() == "TRUE".ToUpper())
                {
                    object pathObjFirst;
                    // Registry.GetValue returns null when the key or the PROGDIR value is absent,
                    // which sends control to the dialog branch.
                    pathObjFirst = Registry.GetValue("HKEY_CURRENT_USER\\Software\\Lotus\\Notes\\Installer", "PROGDIR", null);
                    if (pathObjFirst != null)
                    {
                        Configuration configs = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                        configs.AppSettings.Settings["LotusNotesPath"].Value = pathObjFirst.ToString();
                        configs.AppSettings.Settings["IsFirstRun"].Value = "false";
                        // Save writes the changed keys to the executable's config file.
                        // RefreshSection then drops the cached section so the read below sees the
                        // new LotusNotesPath.
                        configs.Save(ConfigurationSaveMode.Modified);
                        ConfigurationManager.RefreshSection("appSettings");
                    }
                    else
                    {
                        LotusNotesPath objLotusPath = new LotusNotesPath();

                        // ShowDialog blocks until the dialog closes, and the text box contents are
                        // stored as entered, even when empty.
                        objLotusPath.ShowDialog();

                        Configuration configs = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                        configs.AppSettings.Settings["LotusNotesPath"].Value = objLotusPath.txtboxLotusNotesPath.Text;
                        configs.AppSettings.Settings["IsFirstRun"].Value = "false";
                        configs.Save(ConfigurationSaveMode.Modified);
                        ConfigurationManager.RefreshSection("appSettings");
                    }
                }

                // With an empty path nothing is copied and no marker is written, so this block
                // runs again on the next call. Because IsFirstRun is now false, that later run
                // reads the stored path instead of asking again.
                string strLotusNotesPath = ConfigurationManager.AppSettings["LotusNotesPath"].ToString();
                if (!string.IsNullOrEmpty(strLotusNotesPath))
                {
                    RegisterLNCOM(strLotusNotesPath);
                    // The marker is written whatever RegisterLNCOM returns. Close releases the
                    // handle that Create opens.
                    objLnPrereqFile.Create().Close();
                }
            }
            #endregion
            
        }

        //..........................Function to copy LN Dll's.........................
        private bool RegisterLNCOM(string p_LotusNotesPath)
        {
            // The outer try turns any copy or logging failure into a false result.
            try
            {
                // Each library below is copied only when it exists in the startup folder. An
                // existing file of the same name in the Lotus Notes directory is overwritten.
                m_objLogFile.LogInformation("------------- Copying the DLL ------------------------- ");
                string source = Application.StartupPath;

                m_objLogFile.LogInformation("App Path1::" + source);
                m_objLogFile.LogInformation("Root Path1::" + p_LotusNotesPath);

                //....chilkatRelDll.lib....
                if (File.Exists(Path.Combine(source, "ChilkatRelDll.lib")))
                    File.Copy(Path.Combine(source, "ChilkatRelDll.lib"), Path.Combine(p_LotusNotesPath, "ChilkatRelDll.lib"), true);

                m_objLogFile.LogInformation("App Path2::" + source);
                m_objLogFile.LogInformation("Root Path2::" + p_LotusNotesPath);

                //....CkBaseRelDll.lib....
                if (File.Exists(Path.Combine(source, "CkBaseRelDll.lib")))
                    File.Copy(Path.Combine(source, "CkBaseRelDll.lib"), Path.Combine(p_LotusNotesPath, "CkBaseRelDll.lib"), true);

                m_objLogFile.LogInformation("App Path2::" + source);
                m_objLogFile.LogInformation("Root Path2::" + p_LotusNotesPath);

                //....lcppn.dll....
                if (File.Exists(Path.Combine(source, "lcppn.dll")))
                    File.Copy(Path.Combine(source, "lcppn.dll"), Path.Combine(p_LotusNotesPath, "lcppn.dll"), true);

                //....PrinoVexInternal.dll....
                try
                {
                    // This copy has its own try, so a failure here is logged and registration is
                    // still attempted on whatever file is already in the target directory.
                    if (File.Exists(Path.Combine(source, "PrinoVexInternal.dll")))
                        File.Copy(Path.Combine(source, "PrinoVexInternal.dll"), Path.Combine(p_LotusNotesPath, "PrinoVexInternal.dll"), true);
                }
                catch (Exception e)
                {
                    m_objLogFile.LogError("MainForm Class ::", " RegisterLNCOM() :: ", e);
                }

                m_objLogFile.LogInformation("App Path::" + source);
                m_objLogFile.LogInformation("Root Path::" + p_LotusNotesPath);
                m_objLogFile.LogInformation("LN Path::" + p_LotusNotesPath);
                
                // The copy in the Lotus Notes directory is the one registered. The result depends
                // only on RegisterCOMdll.
                bool isRegistered = RegisterCOMdll(Path.Combine(p_LotusNotesPath, "PrinoVexInternal.dll"));
                if (isRegistered)
                    return true;
                else
                    return false;

            }
            catch (Exception e)
            {
                m_objLogFile.LogError("MainForm Class ::", "RegisterLNCOM() :: ", e);
                return false;
            }
        }

        private bool RegisterCOMdll(string dllName)
        {
            try
            {
                // When dllName is already a full path, Path.Combine returns it unchanged, so
                // strDllPath is the Lotus Notes copy and not a file in the startup folder.
                string strDllPath = Path.Combine(Application.StartupPath, dllName);
                m_objLogFile.LogInformation("Dll Name::" + dllName);
                // /s runs regsvr32 without message boxes, and the quotes keep paths that contain
                // spaces as one argument.
                string strcmdLineRegisterDLL = "/s \"" + strDllPath + "\"";


                System.Diagnostics.Process pr = new System.Diagnostics.Process();
                pr.StartInfo.FileName = "regsvr32.exe";
                pr.StartInfo.Arguments = strcmdLineRegisterDLL;
                pr.StartInfo.UseShellExecute = false;
                pr.StartInfo.CreateNoWindow = true;
                pr.StartInfo.RedirectStandardOutput = true;
                pr.Start();
                // WaitForExit blocks until regsvr32 ends. The exit code is not read, so true means
                // the process started and finished, whatever regsvr32 reported.
                pr.WaitForExit();
                pr.Close();
                return true; // success
            }
            catch (Exception e)
            {
                m_objLogFile.LogError("frmMain::", "RegisterCOMdll()", e);
                return false;
            }

        }
    }
}
