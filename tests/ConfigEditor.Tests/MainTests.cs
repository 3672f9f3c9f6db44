/*
 * Checks the main page. Each edit of its four rows is written to mainConfig.json with a copy in
 * the backup folder, a combo edit that ends without a pick keeps the old value, and Exit commits a
 * pending pick and saves before hiding the window.
 */
using System.IO;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Xunit;

namespace ConfigEditor.Tests
{
    public class MainTests : FormTest
    {
        [Fact]
        public void MainSettingsAreSavedToTheMainFile()
        {
            Start();
            Open("main");
            Grid[1, 0].Value = "creative";
            Grid[1, 1].Value = "False";
            Grid[1, 2].Value = "False";
            Grid[1, 3].Value = "False";

            JObject main = MainFile;
            Assert.Equal("creative", (string)main["activeProfile"]);
            Assert.False((bool)main["welcomeEvent"]);
            Assert.False((bool)main["villagerNames"]);
            Assert.False((bool)main["addResourceQuest"]);
            // Saving also mirrors the main file into the backup, byte for byte.
            Assert.Equal(File.ReadAllText("config/mainConfig.json"), File.ReadAllText(Path.Combine(Backup, "mainConfig.json")));
        }

        [Fact]
        public void ComboEditEndedWithoutAPickKeepsTheCellsValue()
        {
            Start();
            Open("main");
            Grid[1, 1].Value = "False";
            Grid.CurrentCell = Grid[1, 1];
            Grid.BeginEdit(true);
            // Ending the edit with no pick must not clear the cell.
            Grid.EndEdit();

            Assert.Equal("False", Grid[1, 1].Value);
            Assert.False((bool)MainFile["welcomeEvent"]);
        }

        [Fact]
        public void ExitSavesThenClosesTheWindow()
        {
            Start();
            // Deleting a profile file shows that Exit writes the profiles back as well.
            File.Delete("config/profiles/creative.json");
            // A pick still pending in its cell when Exit is chosen.
            Open("main");
            Grid.CurrentCell = Grid[1, 1];
            Grid.BeginEdit(true);
            ((ComboBox)Grid.EditingControl).SelectedItem = "False";
            Field<ToolStripMenuItem>("saveExitToolStripMenuItem").PerformClick();

            Assert.True(File.Exists("config/profiles/creative.json"));
            Assert.False((bool)MainFile["welcomeEvent"]);
            Assert.False(Editor.Visible);
        }
    }
}
