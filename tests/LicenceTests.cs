/*
 * Activates a licence through the main window the way a user would, then checks the files beside
 * the program. The menu click and the Activate click are posted with BeginInvoke onto the window's
 * thread. The test thread meanwhile polls for the activation window and for the success alert that
 * AlertWatcher records. The registered file is deleted in finally, so later runs start without it.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TORTEZA.MailConvertor.View;
using Xunit;

namespace Tests
{
    public class LicenceTests
    {
        /// <summary>
        /// Help, Activate License, a chosen .lic file, Activate: the old licence files beside the
        /// program are replaced by the chosen one, and the status stays Demo.
        /// </summary>
        [Fact]
        public void RegisterReplacesTheLicenceFilesBesideTheProgram()
        {
            // Seeds a licence file that registration is expected to remove.
            string l_Old = Path.Combine(Application.StartupPath, "Old.Lic");
            File.WriteAllText(l_Old, "old");
            string l_Chosen = Path.Combine(Mbox.NewFolder(), "Customer.lic");
            File.WriteAllText(l_Chosen, "customer licence");
            using (UiHost l_Ui = new UiHost())
            {
                // Clearing earlier alerts means the wait below matches only a message from this
                // activation.
                AlertWatcher.Clear();
                l_Ui.Main.BeginInvoke(new Action(() => ((ToolStripMenuItem)l_Ui.Main.MainMenuStrip.Items[0]).DropDownItems[0].PerformClick()));
                SysActivation l_Activation = null;
                UiHost.WaitFor(() => (l_Activation = Application.OpenForms.OfType<SysActivation>().FirstOrDefault()) != null, "the activation window");
                l_Activation.BeginInvoke(new Action(() =>
                {
                    // What Browse sets when the user picks the file.
                    typeof(SysActivation).GetField("m_strSrcFilePath", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(l_Activation, l_Chosen);
                    // The button is found at any depth, because it may sit inside a container
                    // control.
                    l_Activation.Controls.Find("btnActivate", true).OfType<Button>().Single().PerformClick();
                }));
                AlertWatcher.WaitFor("License registered successfully. Please relaunch the application.");
            }
            // The chosen Customer.lic is expected back under the name Customer.Lic, with the
            // extension's casing changed.
            string l_Registered = Path.Combine(Application.StartupPath, "Customer.Lic");
            try
            {
                Assert.False(File.Exists(l_Old));
                Assert.Equal("customer licence", File.ReadAllText(l_Registered));
                Assert.Equal(SysLicensGeneration.LicenseStatus.Demo, SysLicensGeneration.SysLicenseUtil.GetLicenseStatus());
            }
            finally
            {
                File.Delete(l_Registered);
            }
        }
    }
}
