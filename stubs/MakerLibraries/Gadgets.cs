// Stand-in for the maker's PrinoVex.Gadgets library: alerts through MessageBox, the single-instance
// check, and a folder dialog that hands on to the framework's FolderBrowserDialog.
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;

namespace PrinoVex.Gadgets
{
    public enum Choice { OK, YESNO }

    public enum IconType { INFORMATION, WARNING, ERROR }

    public static class Util
    {
        /// <summary>
        /// True when another process runs the same program. Under Mono every program runs in a
        /// "mono" process, so there the other process's command line must start with the same
        /// runtime and name this program's file; a shell that starts the program names it too.
        /// </summary>
        public static bool checkPrevInstance()
        {
            Process l_Current = Process.GetCurrentProcess();
            string l_Program = Path.GetFileName(Assembly.GetEntryAssembly().Location);
            string l_Runtime = File.Exists("/proc/self/cmdline") ? Path.GetFileName(File.ReadAllText("/proc/self/cmdline").Split('\0')[0]) : null;
            foreach (Process l_Process in Process.GetProcesses())
            {
                try
                {
                    string l_CmdLine = "/proc/" + l_Process.Id + "/cmdline";
                    string[] l_Args = File.Exists(l_CmdLine) ? File.ReadAllText(l_CmdLine).Split('\0') : null;
                    if (l_Process.Id != l_Current.Id && (l_Args != null
                        ? Path.GetFileName(l_Args[0]) == l_Runtime && Array.Exists(l_Args, a => Path.GetFileName(a) == l_Program)
                        : l_Process.ProcessName == l_Current.ProcessName))
                        return true;
                }
                catch (Exception)
                {
                    // The process ended while it was looked at.
                }
            }
            return false;
        }

        public static DialogResult ShowAlert(string p_Title, string p_Text, Choice p_Choice)
        {
            return show(() => MessageBox.Show(p_Text, p_Title, buttons(p_Choice)));
        }

        public static DialogResult ShowAlert(string p_Company, string p_Title, string p_Text, Choice p_Choice, IconType p_Icon)
        {
            MessageBoxIcon l_Icon = p_Icon == IconType.ERROR ? MessageBoxIcon.Error : p_Icon == IconType.WARNING ? MessageBoxIcon.Warning : MessageBoxIcon.Information;
            return show(() => MessageBox.Show(p_Text, p_Title, buttons(p_Choice), l_Icon));
        }

        /// <summary>
        /// Shows the alert on the thread of the program's windows, also when a worker thread (a
        /// scan) raises it: under Mono, a window drawn on a second thread while the first draws
        /// corrupts the native heap of the drawing library, and the process crashes.
        /// </summary>
        private static DialogResult show(Func<DialogResult> p_Show)
        {
            Form l_Window = Application.OpenForms.Count > 0 ? Application.OpenForms[0] : null;
            return l_Window != null && l_Window.InvokeRequired ? (DialogResult)l_Window.Invoke(p_Show) : p_Show();
        }

        public static bool IsOutlookInstalled()
        {
            using (RegistryKey l_Key = Registry.ClassesRoot.OpenSubKey("Outlook.Application"))
                return l_Key != null;
        }

        private static MessageBoxButtons buttons(Choice p_Choice)
        {
            return p_Choice == Choice.YESNO ? MessageBoxButtons.YesNo : MessageBoxButtons.OK;
        }
    }

    public class FolderBrowserDialogEx : IDisposable
    {
        private readonly FolderBrowserDialog m_Dialog = new FolderBrowserDialog();

        public string Description { get { return m_Dialog.Description; } set { m_Dialog.Description = value; } }
        public bool ShowEditBox { get; set; }
        public bool ShowFullPathInEditBox { get; set; }
        public bool ShowNewFolderButton { get { return m_Dialog.ShowNewFolderButton; } set { m_Dialog.ShowNewFolderButton = value; } }
        public string SelectedPath { get { return m_Dialog.SelectedPath; } set { m_Dialog.SelectedPath = value; } }

        public DialogResult ShowDialog()
        {
            return m_Dialog.ShowDialog();
        }

        public void Dispose()
        {
            m_Dialog.Dispose();
        }
    }
}
