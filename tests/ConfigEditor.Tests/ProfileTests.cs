/*
 * Covers the profile list under the profiles node: adding, importing, renaming, removing and
 * exporting. Each is checked against the list in mainConfig.json, the files in config/profiles and
 * the tree. Dialogs and message boxes are answered by timers set up before the click that opens
 * them, because those windows block until they are closed.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Xunit;

namespace ConfigEditor.Tests
{
    public class ProfileTests : FormTest
    {
        void AddProfile()
        {
            Open("profiles");
            // Button cell (0,0) on the profiles page adds a profile.
            Click(0, 0);
        }

        void Import(string file)
        {
            // Answer is set before the click that opens the modal file dialog; the editable combo
            // box is the file name field.
            Answer("DialogForm", dialog =>
            {
                dialog.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
                Press(dialog, "Open");
            });
            Open("profiles");
            Click(1, 0);
        }

        string[] ProfileNodes => Tree.Nodes["profiles"].Nodes.Cast<TreeNode>().Select(n => n.Name).ToArray();

        [Fact]
        public void AddGivesEachNewProfileItsOwnCopyOfTheVanillaDefaults()
        {
            Start();
            AddProfile();
            AddProfile();

            // The two new profiles are numbered 3 and 4 after the two built-in ones, and each
            // starts from vanilla values.
            AssertJson("['vanilla','creative','profile 3','profile 4']", MainFile["profiles"]);
            Assert.Contains("profile 4", ProfileNodes);
            Assert.False((bool)ProfileFile("profile 3")["buildings"]["BUILDING_HOUSE_LVL1_UNEXPOSED"]["freeHouses"]);

            // Editing profile 3's migration flag leaves profile 4's file unchanged, so each new
            // profile has its own copy.
            Open("profiles", "profile 3", "balancing", "migration");
            Grid[1, 3].Value = "True";
            Assert.True((bool)ProfileFile("profile 3")["balancing"]["migration"]["noHapDebuffs"]);
            Assert.False((bool)ProfileFile("profile 4")["balancing"]["migration"]["noHapDebuffs"]);

            // With profile 3 removed, the next profile takes a number still free.
            Open("profiles", "profile 3");
            Reply("Yes");
            Click(1, 0);
            AddProfile();
            // After removal the list is vanilla, creative and profile 4, and the new profile is
            // named profile 5 and selected.
            AssertJson("['vanilla','creative','profile 4','profile 5']", MainFile["profiles"]);
            Assert.Equal("profile 5", Tree.SelectedNode.Name);
        }

        [Fact]
        public void ImportUpgradesTheFileAndATakenNameShowsTheRenameHint()
        {
            Start();
            Seed("old");
            string file = Path.Combine(Work, "old.json");

            // A JSON file that is not a profile fails the import and leaves nothing behind.
            File.WriteAllText(Path.Combine(Work, "other.json"), "{\"name\":\"x\",\"settings\":{\"a\":1}}");
            // A file without the profile structure fails with the message shown, and no list
            // entry, file or node is added.
            Reply("OK");
            Import(Path.Combine(Work, "other.json"));
            Assert.Equal("Object reference not set to an instance of an object", Messages.Single());
            AssertJson("['vanilla','creative']", MainFile["profiles"]);
            Assert.False(File.Exists("config/profiles/other.json"));
            Assert.Equal(new[] { "creative", "vanilla" }, ProfileNodes);

            // A valid old profile is upgraded to version 0.11, both in config/profiles and in the
            // backup.
            Import(file);
            Assert.Contains("old", ProfileNodes);
            Assert.Equal("old", (string)MainFile["profiles"].Last);
            Assert.Equal("0.11", (string)ProfileFile("old")["version"]);
            Assert.Equal("0.11", (string)Read(Path.Combine(Backup, "profiles", "old.json"))["version"]);
            // Selecting a page of the upgraded profile must not fail.
            Open("profiles", "old", "buildings", "BUILDING_WELL", "BUILDING_PART_WELL", "splendor");

            Reply("OK");
            // Importing the same file again is refused by name, and the list keeps a single old
            // entry.
            Import(file);
            Assert.StartsWith("A profile with the same name already exist.", Messages.Last());
            Assert.Single(MainFile["profiles"], p => (string)p == "old");
        }

        [Fact]
        public void RenameMovesFileListAndNodeButNotTheBuiltInProfiles()
        {
            Start();
            AddProfile();
            Open("profiles", "profile 3");
            // Column 0 of a profile's page is its name; renaming moves the file, the list entry
            // and the node text.
            Grid[0, 0].Value = "mine";

            AssertJson("['vanilla','creative','mine']", MainFile["profiles"]);
            Assert.True(File.Exists("config/profiles/mine.json"));
            Assert.False(File.Exists("config/profiles/profile 3.json"));
            Assert.Equal("mine", Tree.Nodes["profiles"].Nodes["mine"].Text);

            Open("profiles", "vanilla");
            // Renaming vanilla is ignored: the list does not change and no new file appears.
            Grid[0, 0].Value = "plain";
            AssertJson("['vanilla','creative','mine']", MainFile["profiles"]);
            Assert.False(File.Exists("config/profiles/plain.json"));
        }

        [Fact]
        public void RemoveAsksFirstAndRefusesTheActiveProfile()
        {
            Start();
            AddProfile();
            Open("profiles", "profile 3");
            // Button cell (1,0) removes the selected profile after a Yes.
            Reply("Yes");
            Click(1, 0);

            AssertJson("['vanilla','creative']", MainFile["profiles"]);
            Assert.False(File.Exists("config/profiles/profile 3.json"));
            Assert.DoesNotContain("profile 3", ProfileNodes);

            Open("profiles", "vanilla");
            Reply("OK");
            // The active profile is refused with a message and keeps its entry and file.
            Click(1, 0);
            Assert.Equal("Can not delete the currently active profile!", Messages.Last());
            AssertJson("['vanilla','creative']", MainFile["profiles"]);
            Assert.True(File.Exists("config/profiles/vanilla.json"));
        }

        [Fact]
        public void ExportCopiesTheProfileIntoTheChosenFolder()
        {
            Start();
            string folder = Directory.CreateDirectory(Path.Combine(Work, "out")).FullName;
            // The folder is set on the dialog beforehand, so answering OK picks it; button cell
            // (2,0) exports.
            Field<FolderBrowserDialog>("folderBrowserDialog1").SelectedPath = folder;
            Answer("DialogForm", dialog => Press(dialog, "OK"));
            Reply("OK");
            Open("profiles", "creative");
            Click(2, 0);

            Assert.Equal("Export succesfull", Messages.Single());
            Assert.Equal(File.ReadAllText("config/profiles/creative.json"), File.ReadAllText(Path.Combine(folder, "creative.json")));
        }
    }
}
