/*
 * Checks what starting the form does with the config folder. It builds the Main and Profiles tree,
 * writes vanilla and creative defaults into an empty folder and mirrors every file into the backup
 * folder. It also restores from that backup when a new folder starts, and upgrades old main and
 * profile files. Files are read back from disk after Start to see what it wrote.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Xunit;

namespace ConfigEditor.Tests
{
    public class StartTests : FormTest
    {
        /// <summary>
        /// The three files a default start writes, as paths under config and under the backup
        /// folder.
        /// </summary>
        static readonly string[] Files = { "mainConfig.json", "profiles/vanilla.json", "profiles/creative.json" };

        [Fact]
        public void StartShowsTheTreeAndMirrorsTheFilesIntoTheBackup()
        {
            Seed("start");
            Start();

            // Main comes before Profiles, and the profile nodes read creative then vanilla, not
            // the list order of the main file.
            Assert.Equal(new[] { "Main", "Profiles" }, Tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.Equal(new[] { "creative", "vanilla" }, Tree.Nodes["profiles"].Nodes.Cast<TreeNode>().Select(n => n.Text));
            foreach (string file in Files)
                Assert.Equal(File.ReadAllText("config/" + file), File.ReadAllText(Path.Combine(Backup, file)));
        }

        [Fact]
        public void FirstStartInAnEmptyFolderWritesTheDefaultProfilesAndEveryPageOpens()
        {
            Start();

            AssertJson("['vanilla','creative']", MainFile["profiles"]);
            // Only the creative defaults turn on free houses.
            Assert.False((bool)ProfileFile("vanilla")["buildings"]["BUILDING_HOUSE_LVL1_UNEXPOSED"]["freeHouses"]);
            Assert.True((bool)ProfileFile("creative")["buildings"]["BUILDING_HOUSE_LVL1_UNEXPOSED"]["freeHouses"]);
            foreach (string file in Files)
                Assert.Equal(File.ReadAllText("config/" + file), File.ReadAllText(Path.Combine(Backup, file)));

            Assert.Equal(new[] { "creative", "vanilla" }, Tree.Nodes["profiles"].Nodes.Cast<TreeNode>().Select(n => n.Text));
            // Selecting every node in turn checks that each page of the default profiles opens
            // without failing.
            foreach (TreeNode node in All(Tree.Nodes))
                Tree.SelectedNode = node;
        }

        /// <summary>
        /// Yields each node followed by all of its descendants, depth first.
        /// </summary>
        static IEnumerable<TreeNode> All(TreeNodeCollection nodes) =>
            nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(All(n.Nodes)));

        [Fact]
        public void StartRestoresTheBackupWhenAskedAndThenClearsTheFlag()
        {
            Start();
            Open("main");
            // Changing the active profile lets the restored main file be told apart from a fresh
            // default.
            Grid[1, 0].Value = "creative";
            Editor.Dispose();

            // A new working folder: its first start asks for the backup.
            Directory.SetCurrentDirectory(Directory.CreateDirectory(Path.Combine(Work, "second")).FullName);
            Directory.CreateDirectory("config/profiles");
            // A stale profile in the new folder must be gone after the restore.
            File.WriteAllText("config/profiles/stale.json", "{}");
            Start();

            Assert.Equal("creative", (string)MainFile["activeProfile"]);
            // After the restore, restoreBackup is stored as false and the profiles match the
            // backup's copies.
            Assert.False((bool)MainFile["restoreBackup"]);
            Assert.False(File.Exists("config/profiles/stale.json"));
            Assert.Equal(File.ReadAllText(Path.Combine(Backup, "profiles/vanilla.json")), File.ReadAllText("config/profiles/vanilla.json"));
        }

        [Fact]
        public void StartUpgradesAnOldMainFileAndOldProfiles()
        {
            Directory.CreateDirectory("config/profiles");
            // An old-format main file at version 0.4, with a creativeHappiness key that the
            // upgrade removes.
            File.WriteAllText("config/mainConfig.json",
                "{\"profiles\":[\"old\",\"creative\"],\"version\":\"0.4\",\"activeProfile\":\"old\",\"welcomeEvent\":true,\"villagerNames\":true,\"addResourceQuest\":true,\"creativeHappiness\":true,\"fountain\":false}");
            Seed("old");
            File.Move(Path.Combine(Work, "old.json"), "config/profiles/old.json");
            // Creative gets the same old content, so any difference between the two files comes
            // from the creative branch of the upgrade.
            File.Copy("config/profiles/old.json", "config/profiles/creative.json");
            Start();

            JObject main = MainFile;
            // The main file moves to 0.6 and gains restoreBackup as false.
            Assert.Equal("0.6", (string)main["version"]);
            Assert.False((bool)main["restoreBackup"]);
            Assert.Null(main["creativeHappiness"]);

            JObject old = ProfileFile("old"), creative = ProfileFile("creative");
            // Profiles move to 0.11 and DEER is dropped. The checks cover the buy prices of BOAR
            // and CHEESE, minHappiness moved from balancing into migration, the wooden gate's
            // status, the well's splendor and function, and the global infinite entries. The
            // unexposed house loses its buildingParts.
            Assert.Equal("0.11", (string)old["version"]);
            Assert.Null(old["resources"]["DEER"]);
            Assert.Equal(3, (int)old["resources"]["BOAR"]["buyPrice"]["Quantity"]);
            Assert.Equal(8, (int)old["resources"]["CHEESE"]["buyPrice"]["Quantity"]);
            Assert.Equal(40, (int)old["balancing"]["migration"]["minHappiness"]);
            Assert.Null(old["balancing"]["minHappiness"]);
            Assert.Equal("SERF", (string)old["buildings"]["BUILDING_WOODEN_GATE"]["requirement"]["Status"]);
            JToken well = old["buildings"]["BUILDING_WELL"]["buildingParts"]["BUILDING_PART_WELL"];
            Assert.Equal(0, (int)well["splendor"]["kingdom"]);
            Assert.Equal("FE_BUILDING_FUNCTION_ASSIGNABLE_WELL", (string)well["buildingFunction"]["activeFunction"]);
            Assert.True((bool)well["buildingFunction"]["useGlobalList"]);
            Assert.True((bool)old["buildingFunctions"]["functionList"]["FE_BUILDING_FUNCTION_INFINITE_BOAR"]);
            Assert.Null(old["buildings"]["BUILDING_HOUSE_LVL1_UNEXPOSED"]["buildingParts"]);
            Assert.Equal("COMMONER", (string)creative["buildings"]["BUILDING_PLANT_ARCH"]["requirement"]["Status"]);

            // The creative branch: flags on, free houses, no costs or unlocks.
            Assert.False((bool)old["balancing"]["migration"]["noHapDebuffs"]);
            Assert.True((bool)creative["balancing"]["migration"]["noHapDebuffs"]);
            Assert.False((bool)old["buildings"]["BUILDING_HOUSE_LVL1_UNEXPOSED"]["freeHouses"]);
            Assert.True((bool)creative["buildings"]["BUILDING_HOUSE_LVL1_UNEXPOSED"]["freeHouses"]);
            Assert.True((bool)old["buildings"]["BUILDING_WEAPONSMITH"]["manualUnlock"]);
            Assert.False((bool)creative["buildings"]["BUILDING_WEAPONSMITH"]["manualUnlock"]);
            // The creative branch zeroes the cooperage part's first upfront cost, which is 300 in
            // the old profile.
            Assert.Equal(300, (int)old["buildings"]["BUILDING_COOPERAGE"]["buildingParts"]["BUILDING_PART_COOPERAGE"]["upfront"][0]["Quantity"]);
            Assert.Equal(0, (int)creative["buildings"]["BUILDING_COOPERAGE"]["buildingParts"]["BUILDING_PART_COOPERAGE"]["upfront"][0]["Quantity"]);
        }
    }
}
