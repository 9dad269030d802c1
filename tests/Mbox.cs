/*
 * Builds mbox input in fresh temporary folders and runs a whole conversion through the program's
 * Manager. The Conversion constructor fills a ViewDTO with the destination and writer settings.
 * Run then scans the file with the mbox reader, collecting every folder the Manager announces.
 * After that it registers the DTO and migrates all the collected folders under the file's path.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Windows.Forms;
using TORTEZA.MailConvertor.Common;
using TORTEZA.MailConvertor.Presenter;

namespace Tests
{
    /// <summary>
    /// Makes the mail data of the tests: mbox files and folders in a fresh temporary folder.
    /// </summary>
    internal static class Mbox
    {
        internal static string NewFolder()
        {
            // A new GUID for each call keeps tests apart, so a file count under a folder sees only
            // one test's output.
            string l_Path = Path.Combine(Path.GetTempPath(), "mc-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(l_Path);
            return l_Path;
        }

        /// <summary>
        /// An mbox file of one message a subject, sent by "Sender N" on the given days of 2024.
        /// </summary>
        internal static string Write(string p_Folder, string p_Name, string[] p_Subjects, int[] p_Days = null)
        {
            StringBuilder l_Text = new StringBuilder();
            for (int i = 0; i < p_Subjects.Length; i++)
            {
                // Without p_Days, message i is sent i days after the base; with it, p_Days needs
                // an entry for every subject.
                DateTime l_Date = new DateTime(2024, 1, 1, 10, 0, 0).AddDays(p_Days == null ? i : p_Days[i]);
                // Each message is a separator line, then headers, a blank line and the body,
                // followed by a blank line before the next separator.
                l_Text.Append("From s" + i + "@example.com Mon Jan  1 10:00:00 2024\n");
                l_Text.Append("From: Sender " + i + " <s" + i + "@example.com>\nTo: you@example.com\n");
                l_Text.Append("Subject: " + p_Subjects[i] + "\n");
                l_Text.Append("Date: " + l_Date.ToString("ddd, dd MMM yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) + " +0000\n");
                // The GUID in the Message-ID keeps ids distinct across all files written during a
                // run.
                l_Text.Append("Message-ID: <" + i + "." + Guid.NewGuid().ToString("N") + "@example.com>\n\n");
                l_Text.Append("Body of " + p_Subjects[i] + "\n\n");
            }
            string l_Path = Path.Combine(p_Folder, p_Name);
            File.WriteAllText(l_Path, l_Text.ToString());
            return l_Path;
        }

        internal static string[] Subjects(int p_Count)
        {
            string[] l_Subjects = new string[p_Count];
            for (int i = 0; i < p_Count; i++)
                l_Subjects[i] = "Message " + (i + 1).ToString("00");
            return l_Subjects;
        }

        internal static string Reader(string p_Name)
        {
            // Plug-in DLLs are looked up in the running program's folder.
            return Path.Combine(Application.StartupPath, p_Name);
        }
    }

    /// <summary>
    /// One conversion through the Manager, as the folder and output steps drive it: scan the
    /// file, take every folder the reader found, convert into the destination.
    /// </summary>
    internal class Conversion
    {
        internal ViewDTO Dto = new ViewDTO();
        internal string Destination = Mbox.NewFolder();

        internal Conversion(string p_Extension, string p_Dll, string p_Factory)
        {
            Dto.ManagerObj = new Manager();
            Dto.FilterOptionVDTOObj.DestionationPath = Destination;
            Dto.FilterOptionVDTOObj.Extension = p_Extension;
            // Eml passes empty names, so DllPath and the factory name stay empty.
            Dto.FilterOptionVDTOObj.DllPath = p_Dll == "" ? "" : Mbox.Reader(p_Dll);
            Dto.FilterOptionVDTOObj.FactoryClassName = p_Factory;
            Dto.SrcFileSelectionVDTOObj.SourceExtension = "*.mbox";
        }

        internal static Conversion Eml()
        {
            return new Conversion(".eml", "", "");
        }

        internal void Run(string p_Mbox)
        {
            ArrayList l_Folders = new ArrayList();
            // The handler is attached before ReadFiles, which announces folders during the scan.
            // Each folder's Tag is collected for the selection.
            Dto.ManagerObj.OnFolderAdded += p_Folder => l_Folders.Add(p_Folder.Tag);
            Dto.ManagerObj.ReadFiles(new ArrayList { p_Mbox }, Mbox.Reader("MboxReader.dll"), true, Path.Combine(Application.StartupPath, "TempFolder"), "", "MboxReader.MboxReaderFactory");
            Hashtable l_Selected = new Hashtable();
            // The selection maps the source path to every folder found, so the whole file is
            // converted.
            l_Selected.Add(p_Mbox, l_Folders);
            // The DTO is registered after the scan and before MigrateFolders, so the migration
            // sees its destination and filter options.
            Dto.ManagerObj.RegisterViewDTO(Dto);
            Dto.ManagerObj.MigrateFolders(l_Selected);
        }

        internal string[] Files(string p_Pattern)
        {
            return Directory.GetFiles(Destination, p_Pattern, SearchOption.AllDirectories);
        }
    }
}
