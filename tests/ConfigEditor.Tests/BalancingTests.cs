/*
 * Drives the balancing pages of the vanilla profile through the grid and rereads the profile file
 * after each edit, so every edit is expected to be saved at once. Flat settings and migration rows
 * pair a number column with a default check column. Territory pages add and remove territories
 * through button cells, and resource lists take rows added by hand.
 */
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Xunit;

namespace ConfigEditor.Tests
{
    public class BalancingTests : FormTest
    {
        /// <summary>
        /// Parses the file again on each use, so what it shows is what the last grid edit saved.
        /// </summary>
        JToken Balancing => ProfileFile("vanilla")["balancing"];

        /// <summary>Right-clicks the grid, then picks Delete Selected Rows from the menu it shows.</summary>
        void DeleteRows(params int[] rows)
        {
            Grid.ClearSelection();
            foreach (int row in rows) Grid.Rows[row].Selected = true;
            // A right mouse-up opens the rows menu, and the item is clicked only after the menu is
            // shown.
            Raise(Grid, "OnMouseUp", new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0));
            Assert.True(Field<ContextMenuStrip>("rowsContextMenuStrip").Visible);
            Field<ToolStripMenuItem>("deleteSelectedRowsToolStripMenuItem").PerformClick();
        }

        [Fact]
        public void FlatSettingsStoreTheirNumberOrDefault()
        {
            Seed("start");
            Start();
            Open("profiles", "vanilla", "balancing");

            // Column 0 holds the setting's name, column 1 its number and column 2 whether it uses
            // the default; a defaulted number cell is read-only.
            Assert.Equal(new object[] { "taxRate", "raidChance" }, Grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value));
            Assert.False((bool)Grid[2, 0].Value);
            Assert.True((bool)Grid[2, 1].Value);
            Assert.True(Grid[1, 1].ReadOnly);

            Grid[1, 0].Value = 2.25m;
            Assert.Equal(2.25m, (decimal)Balancing["taxRate"]);
            // Checking default stores the string "default" in place of the number; unchecking it
            // stores 0 and unlocks the number cell.
            Grid[2, 0].Value = true;
            Assert.Equal("default", (string)Balancing["taxRate"]);
            Grid[2, 1].Value = false;
            Assert.Equal(0m, (decimal)Balancing["raidChance"]);
            Assert.False(Grid[1, 1].ReadOnly);
        }

        [Fact]
        public void MigrationStoresWaveHappinessOrDefaultAndFlags()
        {
            Start();
            Open("profiles", "vanilla", "balancing", "migration");
            JToken Migration() => Balancing["migration"];

            // Rows 0 and 1 are the two elements of immigrationWave and share one default flag: 3
            // in row 0 gives [3,4], defaulting row 1 empties the array and ticks row 0 too, and
            // clearing the flag writes [0,0].
            Grid[1, 0].Value = 3m;
            AssertJson("[3,4]", Migration()["immigrationWave"]);
            Grid[2, 1].Value = true;
            Assert.Empty(Migration()["immigrationWave"]);
            Assert.True((bool)Grid[2, 0].Value);
            Grid[2, 0].Value = false;
            AssertJson("[0,0]", Migration()["immigrationWave"]);

            Assert.Equal("default", (string)Migration()["minHappiness"]);
            Grid[2, 2].Value = false;
            Grid[1, 2].Value = 55m;
            Assert.Equal(55, (int)Migration()["minHappiness"]);
            Grid[2, 2].Value = true;
            Assert.Equal("default", (string)Migration()["minHappiness"]);

            // The two flag rows take their value as the string "True", not as a bool.
            Grid[1, 3].Value = "True";
            Grid[1, 4].Value = "True";
            Assert.True((bool)Migration()["noHapDebuffs"]);
            Assert.True((bool)Migration()["noImmigrationFactors"]);
        }

        [Fact]
        public void TerritoriesAreAddedEditedAndRemoved()
        {
            Start();
            Open("profiles", "vanilla", "balancing", "territoryTaxes");
            // Button cell (0,0) adds a territory, taking the count to two.
            Click(0, 0);
            Assert.Equal(2, Balancing["territoryTaxes"].Count());

            Open("profiles", "vanilla", "balancing", "territoryTaxes", "territory 2");
            Grid[1, 0].Value = 7m;
            int row = Grid.Rows.Add();
            Grid[0, row].Value = "WOOD";
            Grid[1, row].Value = 3m;
            AssertJson("[{'Resource':'GOLD','Quantity':7},{'Resource':'WOOD','Quantity':3}]", Balancing["territoryTaxes"][1]);
            // Deleting the GOLD row leaves only the WOOD entry in the second territory's list.
            DeleteRows(0);
            AssertJson("[{'Resource':'WOOD','Quantity':3}]", Balancing["territoryTaxes"][1]);

            Open("profiles", "vanilla", "balancing", "territoryTaxes");
            // Button cell (1,0) removes a territory: one is left, and the node of territory 2 is
            // gone from the tree.
            Click(1, 0);
            Assert.Single(Balancing["territoryTaxes"]);
            Assert.Null(Tree.Nodes["profiles"].Nodes["vanilla"].Nodes["balancing"].Nodes["territoryTaxes"].Nodes["territory 2"]);
        }

        [Fact]
        public void PricesAndStartingTileListsSkipHalfFilledRowsAndDeleteSelectedRows()
        {
            Start();
            Open("profiles", "vanilla", "balancing", "territoryPrice");
            Grid[0, 0].Value = "STONE";
            int row = Grid.Rows.Add();
            Grid[0, row].Value = "TOOL";
            // The TOOL row has no quantity yet, so only the filled STONE row is saved.
            AssertJson("[{'Resource':'STONE','Quantity':0}]", Balancing["territoryPrice"]);

            Open("profiles", "vanilla", "balancing", "startingTileRequirement");
            row = Grid.Rows.Add();
            Grid[0, row].Value = "WOOD";
            Grid[1, row].Value = 4m;
            row = Grid.Rows.Add();
            // A row with only a quantity is skipped the same way.
            Grid[1, row].Value = 9m;
            AssertJson("[{'Resource':'WOOD','Quantity':4}]", Balancing["startingTileRequirement"]);
            DeleteRows(0);
            Assert.Empty(Balancing["startingTileRequirement"]);
        }
    }
}
