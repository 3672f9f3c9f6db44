/*
 * Edits building pages of the seeded profiles and checks the saved JSON after each step. The pages
 * cover a building's unlock requirement, a part's cost lists, splendor fractions, active function
 * and function list, and the profile-wide function buttons and global list. The "odd" profile
 * covers a house part without a buildingFunction and a part named like its building.
 */
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Xunit;

namespace ConfigEditor.Tests
{
    public class BuildingTests : FormTest
    {
        const string Cooperage = "BUILDING_COOPERAGE", Part = "BUILDING_PART_COOPERAGE";

        static JToken Building(string name) => ProfileFile("vanilla")["buildings"][name];
        /// <summary>
        /// Path of the cooperage part inside the vanilla file, read again on each use.
        /// </summary>
        static JToken CooperagePart => Building(Cooperage)["buildingParts"][Part];
        /// <summary>The seeded "odd" profile's buildings: a house with a part, and a part named like its building.</summary>
        static JToken OddBuildings => ProfileFile("odd")["buildings"];

        /// <summary>
        /// Opens a page below the cooperage part, such as upfront or splendor.
        /// </summary>
        void OpenPart(params string[] keys) => Open(new[] { "profiles", "vanilla", "buildings", Cooperage, Part }.Concat(keys).ToArray());

        void Menu(string item) => Field<ToolStripMenuItem>(item).PerformClick();

        [Fact]
        public void BuildingsStoreUnlockRequirementAndFreeHouses()
        {
            Start();
            Open("profiles", "vanilla", "buildings", Cooperage);
            // Row 0 holds manual unlock, required status and quantity, all shown as strings.
            Assert.Equal(new object[] { "False", "COMMONER", "20" }, Grid.Rows[0].Cells.Cast<DataGridViewCell>().Select(c => c.Value));
            Grid[0, 0].Value = "True";
            Grid[1, 0].Value = "CITIZEN";
            Grid[2, 0].Value = 5m;
            // Status and quantity land together in one requirement object, and the first cell
            // lands in manualUnlock.
            AssertJson("{'Status':'CITIZEN','Quantity':5}", Building(Cooperage)["requirement"]);
            Assert.True((bool)Building(Cooperage)["manualUnlock"]);

            // The starting house's page shows its free-houses flag in row 0.
            Open("profiles", "vanilla", "buildings", "BUILDING_HOUSE_LVL1_UNEXPOSED");
            Grid[0, 0].Value = "True";
            Assert.True((bool)Building("BUILDING_HOUSE_LVL1_UNEXPOSED")["freeHouses"]);
        }

        [Fact]
        public void PartCostListsAndSplendorFractionsAreSaved()
        {
            Seed("odd");
            Start();
            OpenPart("upfront");
            // Each cost page edits one field of its list: the quantity of upfront row 0, the
            // resource of maintenance row 0 and the quantity of the first buildingCost entry. The
            // other fields and entries keep their values.
            Grid[1, 0].Value = 350m;
            OpenPart("maintenance");
            Grid[0, 0].Value = "WOOD";
            OpenPart("buildingCost");
            Grid[1, 0].Value = 31m;
            AssertJson("[{'Resource':'GOLD','Quantity':350}]", CooperagePart["upfront"]);
            AssertJson("[{'Resource':'WOOD','Quantity':10}]", CooperagePart["maintenance"]);
            AssertJson("[{'Resource':'PLANK','Quantity':31},{'Resource':'POLISHED_STONE','Quantity':10},{'Resource':'TOOL','Quantity':10}]", CooperagePart["buildingCost"]);

            OpenPart("splendor");
            // Splendor rows are kingdom, clergy and labour; only kingdom and labour are set, and
            // clergy keeps 0.0.
            Grid[1, 0].Value = 2.5m;
            Grid[1, 2].Value = 0.75m;
            AssertJson("{'kingdom':2.5,'clergy':0.0,'labour':0.75}", CooperagePart["splendor"]);
            // After leaving and reopening the page, 2.5 reads back as "2.50".
            OpenPart("upfront");
            OpenPart("splendor");
            Assert.Equal("2.50", Grid[1, 0].FormattedValue);

            // Both edits must reach the right part, one in the house and one in the well whose
            // part shares its building's name, and the house's freeHouses stays false.
            Open("profiles", "odd", "buildings", "BUILDING_HOUSE_LVL1_UNEXPOSED", "BUILDING_PART_HOUSE_LVL1", "upfront");
            Grid[1, 0].Value = 7m;
            Open("profiles", "odd", "buildings", "BUILDING_STONE_WELL", "BUILDING_STONE_WELL", "upfront");
            Grid[1, 0].Value = 8m;
            AssertJson("[{'Resource':'GOLD','Quantity':7}]", OddBuildings["BUILDING_HOUSE_LVL1_UNEXPOSED"]["buildingParts"]["BUILDING_PART_HOUSE_LVL1"]["upfront"]);
            Assert.False((bool)OddBuildings["BUILDING_HOUSE_LVL1_UNEXPOSED"]["freeHouses"]);
            AssertJson("[{'Resource':'GOLD','Quantity':8}]", OddBuildings["BUILDING_STONE_WELL"]["buildingParts"]["BUILDING_STONE_WELL"]["upfront"]);
        }

        [Fact]
        public void PartFunctionAndItsListWithTheCheckMenus()
        {
            Start();
            OpenPart("buildingFunction");
            // Column 0 is the active function and column 1 the use-global-list flag, which starts
            // checked.
            Assert.Equal(true, Grid[1, 0].FormattedValue);
            Grid[0, 0].Value = "FE_BUILDING_FUNCTION_ASSIGNABLE_COOPERAGE";
            Grid[1, 0].Value = false;
            JToken function = CooperagePart["buildingFunction"];
            Assert.Equal("FE_BUILDING_FUNCTION_ASSIGNABLE_COOPERAGE", (string)function["activeFunction"]);
            Assert.False((bool)function["useGlobalList"]);

            OpenPart("buildingFunction", "functionList");
            Assert.Equal(true, Grid[1, 0].FormattedValue);
            // The check menus act on the whole function list: uncheck all clears it, and check
            // vanilla sets the BUILDING_FUNCTION entry and clears the FE infinite one.
            Menu("uncheckAllToolStripMenuItem");
            Assert.All(CooperagePart["buildingFunction"]["functionList"].Values(), v => Assert.False((bool)v));
            Menu("checkVanillaFunctionsToolStripMenuItem");
            AssertJson("{'BUILDING_FUNCTION_COOPERAGE':true,'FE_BUILDING_FUNCTION_INFINITE_GOLD':false}", CooperagePart["buildingFunction"]["functionList"]);
            Menu("checkInfiniteFunctionsToolStripMenuItem");
            // After check infinite, row 0 is cleared by hand, which leaves the infinite entry as
            // the only one checked.
            Grid[1, 0].Value = false;
            AssertJson("{'BUILDING_FUNCTION_COOPERAGE':false,'FE_BUILDING_FUNCTION_INFINITE_GOLD':true}", CooperagePart["buildingFunction"]["functionList"]);
        }

        [Fact]
        public void BuildingFunctionsButtonsAndTheGlobalList()
        {
            Seed("odd");
            Start();
            Open("profiles", "vanilla", "buildingFunctions");
            // Button cell (0,1) sets each part's active function to its FE assignable one, and
            // (0,0) puts back the BUILDING_FUNCTION one; both are checked on two buildings.
            Click(0, 1);
            Assert.Equal("FE_BUILDING_FUNCTION_ASSIGNABLE_MARKET_FOOD_STALL", (string)Building("MONUMENT_MARKET")["buildingParts"]["BUILDING_PART_MARKET_FOOD_STALL"]["buildingFunction"]["activeFunction"]);
            Assert.Equal("FE_BUILDING_FUNCTION_ASSIGNABLE_STONEMASON", (string)Building("BUILDING_STONEMASON_HUT")["buildingParts"]["BUILDING_PART_STONEMASON"]["buildingFunction"]["activeFunction"]);
            Click(0, 0);
            Assert.Equal("BUILDING_FUNCTION_FOOD_MARKET", (string)Building("MONUMENT_MARKET")["buildingParts"]["BUILDING_PART_MARKET_FOOD_STALL"]["buildingFunction"]["activeFunction"]);
            Assert.Equal("BUILDING_FUNCTION_STONEMASON_HUT", (string)Building("BUILDING_STONEMASON_HUT")["buildingParts"]["BUILDING_PART_STONEMASON"]["buildingFunction"]["activeFunction"]);

            Open("profiles", "vanilla", "buildingFunctions", "globalFunctionList");
            Assert.Equal(true, Grid[1, 0].FormattedValue);
            // The global list is saved under buildingFunctions.functionList. Unchecking both
            // groups leaves every entry false, and check all sets every entry true.
            Menu("uncheckInfiniteFunctionsToolStripMenuItem");
            Menu("uncheckVanillaFunctionsToolStripMenuItem");
            JObject list = (JObject)ProfileFile("vanilla")["buildingFunctions"]["functionList"];
            Assert.All(list.Values(), v => Assert.False((bool)v));
            Menu("checkAllToolStripMenuItem");
            Assert.All(((JObject)ProfileFile("vanilla")["buildingFunctions"]["functionList"]).Values(), v => Assert.True((bool)v));

            // The house part has no buildingFunction, and the parts after it are still set.
            Open("profiles", "odd", "buildingFunctions");
            Click(0, 1);
            Assert.Equal("FE_BUILDING_FUNCTION_ASSIGNABLE_WELL", (string)OddBuildings["BUILDING_STONE_WELL"]["buildingParts"]["BUILDING_STONE_WELL"]["buildingFunction"]["activeFunction"]);
        }
    }
}
