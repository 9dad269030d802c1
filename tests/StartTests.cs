using System.Configuration;
using TORTEZA.MailConvertor.View;
using Xunit;

namespace Tests
{
    public class StartTests
    {
        /// <summary>
        /// The tests start as a first start (tests/run.sh sets IsFirstRun): the first main window
        /// asks for the Lotus Notes folder, which is saved with IsFirstRun turned off; the window
        /// shows the source step under the demo title.
        /// </summary>
        [Fact]
        public void FirstStartStoresTheLotusNotesFolderAndOpensOnTheSourceStep()
        {
            using (UiHost l_Ui = new UiHost())
            {
                Assert.IsType<SysSrcFileSelectionView>(l_Ui.Step);
                Assert.Equal("PrinoVex Mail Converter v1.0 (Demo Version)", l_Ui.Do(() => l_Ui.Main.Text));
            }
            Assert.True(AlertWatcher.LotusNotesDialogAnswered);
            Configuration l_Config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            Assert.Equal(AlertWatcher.LotusNotesFolder, l_Config.AppSettings.Settings["LotusNotesPath"].Value);
            Assert.Equal("false", l_Config.AppSettings.Settings["IsFirstRun"].Value);
        }
    }
}
