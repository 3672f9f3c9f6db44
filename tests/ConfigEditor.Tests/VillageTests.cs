/*
 * UI tests that drive the editor through FormTest helpers: they open a tree path, type into grid
 * cells, click grid buttons, then check the saved profile JSON and the tree nodes. Edits show up
 * in the file with no save step.
 */
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Xunit;

namespace ConfigEditor.Tests
{
    public class VillageTests : FormTest
    {
        [Fact]
        public void ResourcesStoreToolbarFlagAndBuyPrice()
        {
            Start();
            Open("profiles", "vanilla", "resources");
            // Single throws unless exactly one row has WOOL in its first cell, so a missing or
            // duplicated resource fails here.
            int row = Grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == "WOOL").Index;
            // The flag is typed as the text "False" but expected as JSON false, so the grid value
            // is converted before it is stored.
            Grid[1, row].Value = "False";
            Grid[2, row].Value = "WOOD";
            Grid[3, row].Value = 4m;

            // Columns 2 and 3 feed the nested buyPrice object as Resource and Quantity.
            AssertJson("{'displayInToolbar':false,'buyPrice':{'Resource':'WOOD','Quantity':4}}", ProfileFile("vanilla")["resources"]["WOOL"]);
        }

        [Fact]
        public void VillagesAreAddedEditedRenamedAndRemoved()
        {
            Start();
            Open("profiles", "creative", "tradingVillages");
            // On the empty village list, the first click adds a village keyed village1 and shown
            // as Village 1.
            Click(0, 0);
            Assert.Equal("Village 1", Tree.Nodes["profiles"].Nodes["creative"].Nodes["tradingVillages"].Nodes["village1"].Text);

            Open("profiles", "creative", "tradingVillages", "village1");
            Grid[1, 0].Value = "CLERGY";
            Grid[2, 0].Value = 2.5m;
            // The rename comes after the other edits, and the values are then read under north, so
            // they move with the new key.
            Grid[0, 0].Value = "north";
            JToken villages = ProfileFile("creative")["tradingVillages"];
            Assert.Null(villages["village1"]);
            Assert.Equal("CLERGY", (string)villages["north"]["allegiance"]);
            Assert.Equal(2.5m, (decimal)villages["north"]["replenish"]);
            // Quantity 20 was never typed, so it must be the new village's default unlock cost.
            Assert.Equal(20, (int)villages["north"]["unlockCost"][0]["Quantity"]);

            Open("profiles", "creative", "tradingVillages", "north", "isBuying");
            Grid[1, 0].Value = 60m;
            Open("profiles", "creative", "tradingVillages", "north", "isSelling");
            Grid[2, 0].Value = "PLANK";
            Open("profiles", "creative", "tradingVillages", "north", "unlockCost");
            Grid[1, 0].Value = 25m;
            JToken north = ProfileFile("creative")["tradingVillages"]["north"];
            // Single also checks that isBuying still holds exactly one entry.
            AssertJson("{'ResourceMaxAmount':{'Resource':'BERRIES','Quantity':60},'UnitPrice':{'Resource':'GOLD','Quantity':2}}", north["isBuying"].Single());
            Assert.Equal("PLANK", (string)north["isSelling"][0]["UnitPrice"]["Resource"]);
            AssertJson("[{'Resource':'PLANK','Quantity':25}]", north["unlockCost"]);

            Open("profiles", "creative", "tradingVillages", "north");
            // The answer is set before the click that removes the village.
            Reply("Yes");
            Click(3, 0);
            Assert.Empty(ProfileFile("creative")["tradingVillages"]);
            Assert.Empty(Tree.Nodes["profiles"].Nodes["creative"].Nodes["tradingVillages"].Nodes);
            Assert.Equal("Add village", Grid.Columns[0].HeaderText);

            // With village1 removed from two, the next village takes a number still free.
            Click(0, 0);
            Click(0, 0);
            Open("profiles", "creative", "tradingVillages", "village1");
            Reply("Yes");
            Click(3, 0);
            Click(0, 0);
            // Adding twice gives village1 and village2. Removing village1 leaves village2, so the
            // third add is village3, not village1.
            Assert.Equal(new[] { "village2", "village3" }, ((JObject)ProfileFile("creative")["tradingVillages"]).Properties().Select(p => p.Name));
            Assert.Equal("Village 3", Tree.Nodes["profiles"].Nodes["creative"].Nodes["tradingVillages"].Nodes["village3"].Text);
        }
    }
}
