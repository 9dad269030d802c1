/*
 * UI tests that drive the converter's wizard in its main window through UiHost, which reaches
 * controls by name with Get, changes or reads them inside Do, clicks buttons by name and exposes
 * the current step view. AlertWatcher holds the message boxes the program raises, so a test clears
 * it before an action and then waits for the exact text it expects. The Mbox helpers create
 * temporary folders and mailbox files. The tests move from choosing a source, through the folder
 * scan and the output options, to a finished conversion, and check the grids, the files written
 * and the CSV reports.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TORTEZA.MailConvertor.Common;
using TORTEZA.MailConvertor.Presenter;
using TORTEZA.MailConvertor.View;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The wizard's steps, clicked through in the program's own main window.
    /// </summary>
    public class WizardTests
    {
        /// <summary>
        /// Reads one named column of a grid as strings, in row order, inside Do; a cell holding
        /// null would make ToString throw.
        /// </summary>
        private static string[] column(UiHost p_Ui, DataGridView p_Grid, string p_Column)
        {
            return p_Ui.Do(() => p_Grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[p_Column].Value.ToString()).ToArray());
        }

        /// <summary>
        /// Source step with the given path; Next leads to the folder step and its scan.
        /// </summary>
        private static void chooseSource(UiHost p_Ui, string p_Path, bool p_Folder)
        {
            // The radio button decides whether the path is scanned as a folder or as a single
            // file, and both values are set in one Do before Next is clicked.
            RadioButton l_Mode = p_Ui.Get<RadioButton>(p_Folder ? "rbFolder" : "rbFile");
            TextBox l_Path = p_Ui.Get<TextBox>("txtPath");
            p_Ui.Do(() => { l_Mode.Checked = true; l_Path.Text = p_Path; });
            p_Ui.Click("btnNext");
        }

        private static TreeNode scannedTree(UiHost p_Ui)
        {
            // A scan starts once the folder step appears, and Next stays disabled until it ends,
            // so waiting for Next to be enabled again is how the end of the scan is detected.
            UiHost.WaitFor(() => p_Ui.Step is SysFolderHierarchyView, "folder step");
            Button l_Next = p_Ui.Get<Button>("btnNext");
            UiHost.WaitFor(() => p_Ui.Do(() => l_Next.Enabled), "end of the scan");
            TreeView l_Tree = p_Ui.Get<TreeView>("treeFolders");
            return p_Ui.Do(() => l_Tree.Nodes[0]);
        }

        [Fact]
        public void SourceStepListsTheReadersAndRefusesAFolderWithoutFiles()
        {
            using (UiHost l_Ui = new UiHost())
            {
                DataGridView l_Grid = l_Ui.Get<DataGridView>("dgvSourceTypes");
                // The reader list has a fixed order, and row 2 is Sea Monkey, so selecting that
                // row checks that the description label follows the current row.
                Assert.Equal(new[] { "MBOX", "Mozilla Thunderbird", "Sea Monkey" }, column(l_Ui, l_Grid, "SrcTypeName"));
                l_Ui.Do(() => l_Grid.CurrentCell = l_Grid.Rows[2].Cells[0]);
                Assert.StartsWith("Sea Monkey mail folders", l_Ui.Do(() => l_Ui.Get<Label>("lblDescription").Text));

                // An empty folder and a path that does not exist raise the same alert, and in both
                // cases the wizard stays on the source step.
                chooseSource(l_Ui, Mbox.NewFolder(), true);
                AlertWatcher.WaitFor("There are no file(s) of the selected Source Type.");
                Assert.IsType<SysSrcFileSelectionView>(l_Ui.Step);
                // Clearing here keeps the second WaitFor from being met by the alert left over
                // from the first attempt.
                AlertWatcher.Clear();
                chooseSource(l_Ui, Path.Combine(Mbox.NewFolder(), "missing"), true);
                AlertWatcher.WaitFor("There are no file(s) of the selected Source Type.");
                Assert.IsType<SysSrcFileSelectionView>(l_Ui.Step);

                string l_Folder = Mbox.NewFolder();
                Mbox.Write(l_Folder, "Inbox", Mbox.Subjects(1));
                Mbox.Write(l_Folder, "Sent", Mbox.Subjects(1));
                chooseSource(l_Ui, l_Folder, true);
                TreeNode l_Root = scannedTree(l_Ui);
                // The names are sorted before the comparison because the order in which the scan
                // adds the two files is not checked.
                Assert.Equal(new[] { "Inbox", "Sent" }, l_Ui.Do(() => l_Root.Nodes.Cast<TreeNode>().Select(n => n.Text).OrderBy(t => t).ToArray()));
            }
        }

        [Fact]
        public void FolderStepShowsTheScannedFoldersAndNeedsOneChecked()
        {
            using (UiHost l_Ui = new UiHost())
            {
                // Mbox.Write returns the path of the file it wrote, so only that file is scanned.
                // The tree nests the file, then a mailbox with the same name, then the folder,
                // whose name drops the extension.
                chooseSource(l_Ui, Mbox.Write(Mbox.NewFolder(), "inbox.mbox", Mbox.Subjects(3)), false);
                TreeNode l_Root = scannedTree(l_Ui);
                TreeNode l_Folder = l_Ui.Do(() =>
                {
                    TreeNode l_File = l_Root.Nodes.Cast<TreeNode>().Single();
                    TreeNode l_Mailbox = l_File.Nodes.Cast<TreeNode>().Single();
                    Assert.Equal(new[] { "inbox.mbox", "inbox.mbox" }, new[] { l_File.Text, l_Mailbox.Text });
                    return l_Mailbox.Nodes.Cast<TreeNode>().Single();
                });
                Assert.Equal("inbox", l_Ui.Do(() => l_Folder.Text));

                AlertWatcher.Clear();
                // Clicking Next while no folder is checked raises the alert and leaves the wizard
                // on the folder step.
                l_Ui.Click("btnNext");
                AlertWatcher.WaitFor("Please select atleast one folder.");
                Assert.IsType<SysFolderHierarchyView>(l_Ui.Step);

                l_Ui.Do(() => l_Folder.Checked = true);
                l_Ui.Click("btnNext");
                UiHost.WaitFor(() => l_Ui.Step is SysFilterOptionView, "output step");
            }
        }

        [Fact]
        public void AFileThatCannotBeReadIsReportedAsCorrupt()
        {
            string l_Folder = Mbox.NewFolder();
            // The file holds text with no mailbox structure, so the scan counts it as one corrupt
            // file.
            File.WriteAllText(Path.Combine(l_Folder, "broken.mbox"), "this is no mailbox\n");
            using (UiHost l_Ui = new UiHost())
            {
                AlertWatcher.Clear();
                chooseSource(l_Ui, Path.Combine(l_Folder, "broken.mbox"), false);
                AlertWatcher.WaitFor("1 file(s) could not scan, due to corruption.");
            }
        }

        /// <summary>
        /// Output step to the end of the conversion: a reversed date range is refused, then two
        /// files convert to HTML into a new folder, with one row each, their counts, the reports,
        /// and an error for the mail whose page cannot be written (its name is too long), counted
        /// in the row of its file, whose name holds a comma.
        /// </summary>
        [Fact]
        public void OutputStepConvertsIntoANewFolderAndReports()
        {
            string l_Source = Mbox.NewFolder();
            // Of the three mails in the first file, only the one with the 300-character subject
            // fails, so that file ends up with 2 pages and 1 error.
            string l_First = Mbox.Write(l_Source, "first, old.mbox", new[] { "Plan", new string('x', 300), "Budget" });
            string l_Second = Mbox.Write(l_Source, "second.mbox", new[] { "Lunch", "Invoice" });
            string l_Destination = Mbox.NewFolder();
            using (UiHost l_Ui = new UiHost())
            {
                chooseSource(l_Ui, l_Source, true);
                TreeNode l_Root = scannedTree(l_Ui);
                l_Ui.Do(() =>
                {
                    // Each file's first mailbox has one folder, and checking it selects all of
                    // that file's mail.
                    foreach (TreeNode l_File in l_Root.Nodes)
                        l_File.Nodes[0].Nodes[0].Checked = true;
                });
                l_Ui.Click("btnNext");
                UiHost.WaitFor(() => l_Ui.Step is SysFilterOptionView, "output step");

                DataGridView l_Grid = l_Ui.Get<DataGridView>("dgvDestTypes");
                Assert.Equal(new[] { "EML", "HTML", "Outlook PST" }, column(l_Ui, l_Grid, "DestType"));
                CheckBox l_Mail = l_Ui.Get<CheckBox>("chkMail");
                DateTimePicker l_From = l_Ui.Get<DateTimePicker>("dtpMailFrom");
                DateTimePicker l_To = l_Ui.Get<DateTimePicker>("dtpMailTo");
                TextBox l_Path = l_Ui.Get<TextBox>("txtDestination");
                l_Ui.Do(() =>
                {
                    // Row 1 of the destination grid is HTML.
                    l_Grid.CurrentCell = l_Grid.Rows[1].Cells[0];
                    l_Path.Text = l_Destination;
                    l_Mail.Checked = true;
                    // The From date is later than the To date, so Convert must refuse the range
                    // and stay on the output step.
                    l_From.Value = new DateTime(2024, 3, 1);
                    l_To.Value = new DateTime(2024, 1, 1);
                });
                AlertWatcher.Clear();
                l_Ui.Click("btnConvert");
                AlertWatcher.WaitFor("From date should not be greater than To date.");
                Assert.IsType<SysFilterOptionView>(l_Ui.Step);

                // With From before To, Convert moves to the progress step, and the run finishes
                // with the completion alert.
                l_Ui.Do(() => { l_From.Value = new DateTime(2023, 12, 1); l_To.Value = new DateTime(2024, 12, 31); });
                l_Ui.Click("btnConvert");
                UiHost.WaitFor(() => l_Ui.Step is SysProgressStatusView, "progress step");
                AlertWatcher.WaitFor("Conversion process completed successfully.");

                // The output goes into a fixed subfolder under the chosen destination, and the
                // reports go in its ReportFolder.
                string l_Output = Path.Combine(l_Destination, "PrinoVex Mail Converter");
                DataGridView l_Progress = l_Ui.Get<DataGridView>("DGVProgress");
                // Cells 0, 2, 5, 8 and 9 are taken from each progress row: the file name without
                // its extension, two counts, the error count and the status.
                string[][] l_Rows = l_Ui.Do(() => l_Progress.Rows.Cast<DataGridViewRow>()
                    .Select(r => new[] { r.Cells[0].Value, r.Cells[2].Value, r.Cells[5].Value, r.Cells[8].Value, r.Cells[9].Value }.Select(v => v.ToString()).ToArray()).ToArray());
                // The rows are sorted by name because the order of the grid rows is not checked.
                // The first file shows 2 and 2 with 1 error, and the second shows 2 and 2 with
                // none.
                Assert.Equal(new[] { new[] { "first, old", "2", "2", "1", "Completed" }, new[] { "second", "2", "2", "0", "Completed" } }, l_Rows.OrderBy(r => r[0]).ToArray());
                Assert.Equal(100, l_Ui.Do(() => l_Ui.Get<ProgressBar>("progressBar_Conversion").Value));
                Assert.True(l_Ui.Do(() => l_Ui.Get<Button>("btnViewReport").Enabled));
                // The Help menu, closed while the conversion ran, opens again.
                UiHost.WaitFor(() => l_Ui.Do(() => l_Ui.Main.MainMenuStrip.Items[0].Enabled), "the Help menu");

                // The 2 pages from each file make 4 HTML files in the whole output tree, so the
                // failed mail leaves no page behind.
                Assert.Equal(4, Directory.GetFiles(l_Output, "*.html", SearchOption.AllDirectories).Length);
                string[] l_Report = File.ReadAllLines(Path.Combine(l_Output, "ReportFolder", "ConversionReport.csv"));
                // The header line is skipped. The comma in the first file's name becomes an
                // underscore, so its row keeps eight columns.
                Assert.Equal(new[] { "first_ old,0,0,0,2,0,0,2", "second,0,0,0,2,0,0,2" }, l_Report.Skip(1).OrderBy(l => l).ToArray());
                string[] l_Errors = File.ReadAllLines(Path.Combine(l_Output, "ReportFolder", "ErrorReport.csv"));
                // The error report holds a header and one error line. That line begins with the
                // source path, with its commas replaced, then the folder path inside the output
                // and the long subject.
                Assert.Equal(2, l_Errors.Length);
                Assert.StartsWith(l_First.Replace(",", "_") + ",first_ old.mbox\\first_ old," + new string('x', 300) + ",", l_Errors[1]);
            }
        }

        /// <summary>
        /// The progress step's CSV writer keeps a value with a comma, quotes or a line break in
        /// one quoted field.
        /// </summary>
        [Fact]
        public void CsvFileKeepsAValueWithACommaQuotesOrALineBreakInOneField()
        {
            // The CSV writer is called directly on a presenter that has a null view and a fresh
            // Manager, without going through the wizard.
            DataTable l_Table = new DataTable();
            l_Table.Columns.Add("Subject");
            l_Table.Columns.Add("Count");
            l_Table.Rows.Add("Lunch, \"today\"\nor not", "1");
            string l_Path = Path.Combine(Mbox.NewFolder(), "report.csv");
            new SysProgressStatusPresenter(null, new ViewDTO { ManagerObj = new Manager() }).CreateCSVFile(l_Table, l_Path);
            string l_Line = Environment.NewLine;
            // The value is wrapped in quotes, and each quote inside it is doubled. The embedded
            // line break stays as written inside the quotes, while each row ends with
            // Environment.NewLine.
            Assert.Equal("Subject,Count" + l_Line + "\"Lunch, \"\"today\"\"\nor not\",1" + l_Line, File.ReadAllText(l_Path));
        }
    }
}
