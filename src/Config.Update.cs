/*
 * Writes the values shown in a settings grid back into the in-memory JSON configuration, then
 * saves it. Update picks one branch by looking at the active tree path and the active profile,
 * building, building part and village. Each branch reads its rows by fixed position or by a label
 * or key in the first cell, and writes them under Main or Profiles[ActiveProfile]. Cost-style
 * grids replace a whole JSON array on each call. Keyed grids overwrite single entries in place.
 * The profile and village branches also rename a JSON key, and the profile branch renames the
 * profile file and the tree node as well.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.IO;

namespace Fiery_Essential_Config_Editor_2
{
    public partial class Config
    {
        /// <summary>
        /// The branches are tested in order, so a more specific condition must come before a
        /// general one. For example, the house building is tested before any building, and the
        /// profile rename sits between migration and balancing. Every path ends with Save at the
        /// bottom, including a path that matches no branch.
        /// </summary>
        internal static void Update(DataGridViewRowCollection rows)
        {
            // The last segment of the active path names the section being edited, and most
            // branches compare against it.
            if (ActivePathArray.Last() == "main")
            {
                foreach (DataGridViewRow row in rows)
                {
                    // Rows are matched by the label in the first cell, so reordering rows is
                    // harmless and unknown labels are ignored. Convert.ToBoolean on a string
                    // accepts only "True" or "False", in any case, and throws FormatException on
                    // anything else.
                    switch (row.Cells[0].Value.ToString())
                    {
                        case "Active Profile":
                            Main["activeProfile"] = row.Cells[1].Value.ToString();
                            break;
                        case "Welcome Events":
                            Main["welcomeEvent"] = Convert.ToBoolean(row.Cells[1].Value.ToString());
                            break;
                        case "More Villager Names":
                            Main["villagerNames"] = Convert.ToBoolean(row.Cells[1].Value.ToString());
                            break;
                        case "Cheat Menu":
                            // The "Cheat Menu" row is stored under the addResourceQuest key.
                            Main["addResourceQuest"] = Convert.ToBoolean(row.Cells[1].Value.ToString());
                            break;
                    }
                }
            }
            else if (ActivePathArray.Last() == "migration")
            {
                // The third cell of the first row is the "use default" flag for the whole wave.
                // Convert.ToBoolean(null) returns false, so an unset flag means the two values in
                // rows 0 and 1 are written as a two-element array. A set flag writes an empty
                // array instead.
                if (!Convert.ToBoolean(rows[0].Cells[2].Value))
                    Profiles[ActiveProfile]["balancing"]["migration"]["immigrationWave"] = new JArray()
                    {
                        Convert.ToInt64(rows[0].Cells[1].Value.ToString()),
                        Convert.ToInt64(rows[1].Cells[1].Value.ToString())
                    };
                else
                    Profiles[ActiveProfile]["balancing"]["migration"]["immigrationWave"] = new JArray();

                // The flag is compared as text with true.ToString(), which is "True", so only a
                // cell holding a true value counts as checked. The cell's Value must not be null
                // here, or ToString throws.
                if (rows[2].Cells[2].Value.ToString() != true.ToString())
                {
                    // When the default flag is turned off and the cell is empty, the cell is
                    // seeded with 0 and unlocked, so the Convert below has a number to parse.
                    if (rows[2].Cells[1].Value == null)
                    {
                        rows[2].Cells[1].Value = 0;
                        rows[2].Cells[1].ReadOnly = false;
                    }
                    Profiles[ActiveProfile]["balancing"]["migration"]["minHappiness"] = Convert.ToInt64(rows[2].Cells[1].Value.ToString());
                }
                else
                {
                    // When the default flag is on, the value cell is cleared and locked so the
                    // grid shows that no explicit value applies. The JSON then gets the string
                    // "default" in place of a number.
                    if (rows[2].Cells[1].Value != null)
                    {
                        rows[2].Cells[1].Value = null;
                        rows[2].Cells[1].ReadOnly = true;
                    }
                    Profiles[ActiveProfile]["balancing"]["migration"]["minHappiness"] = "default";
                }
                // Rows 3 and 4 are read by position, so this branch depends on the exact row order
                // of the migration grid.
                Profiles[ActiveProfile]["balancing"]["migration"]["noHapDebuffs"] = Convert.ToBoolean(rows[3].Cells[1].Value.ToString());
                Profiles[ActiveProfile]["balancing"]["migration"]["noImmigrationFactors"] = Convert.ToBoolean(rows[4].Cells[1].Value.ToString());
            }
            else if (ActiveProfile != "" && ActiveProfile != "creative" && ActiveProfile != "vanilla" && ActivePathArray.Length == 2)
            {
                // Renames a profile by adding the same JSON token under the name typed in the
                // first cell, then removing the old key. Built-in profiles "creative" and
                // "vanilla" are excluded by the condition above. The new name must not already
                // exist, because Add on a dictionary throws on a duplicate key.
                Profiles.Add(rows[0].Cells[0].Value.ToString(), Profiles[ActiveProfile]);
                Profiles.Remove(ActiveProfile);

                // Rebuilds the profile list as JSON text without the old name. For
                // ["vanilla","creative","mine"] renamed to "hard", the loop gives
                // [\"vanilla\",\"creative\", and the trailing comma is dropped. After "]" is
                // appended and the new name is added, the list is ["vanilla","creative","hard"].
                string profiles = "[";
                foreach (string profile in Main["profiles"])
                    if (profile != ActiveProfile)
                        profiles += "\"" + profile + "\",";
                profiles= profiles.Remove(profiles.Length -1,1);
                profiles += "]";
                Main["profiles"] = JsonConvert.DeserializeObject<JArray>(profiles);
                ((JArray)Main["profiles"]).Add(rows[0].Cells[0].Value.ToString());

                // Copies then deletes the profile file, using paths relative to the working
                // directory. File.Copy throws if a file with the new name already exists. Both
                // steps must run before SetActivePath, because they still use ActiveProfile as the
                // old name.
                File.Copy("config/profiles/" + ActiveProfile + ".json", "config/profiles/" + rows[0].Cells[0].Value.ToString() + ".json");
                File.Delete("config/profiles/" + ActiveProfile + ".json");

                // Finds the tree control anywhere on the form. First throws if no control named
                // treeView1 exists.
                TreeView treeView = (TreeView)form.Controls.Find("treeView1", true).First();

                // Both Text and Name are changed, because node lookups by key use Name. Without
                // the Name change, the Nodes lookup by the new name on the next line would find
                // nothing.
                treeView.Nodes["profiles"].Nodes[ActiveProfile].Text = rows[0].Cells[0].Value.ToString();
                treeView.Nodes["profiles"].Nodes[ActiveProfile].Name = rows[0].Cells[0].Value.ToString();
                SetActivePath(treeView.Nodes["profiles"].Nodes[rows[0].Cells[0].Value.ToString()]);
                Save();
            }
            else if (ActivePathArray.Last() == "balancing")
            {
                // Each balancing row names its JSON key in the first cell, holds the value in the
                // second and the "use default" flag in the third. A new row therefore creates a
                // new key under balancing.
                foreach (DataGridViewRow row in rows)
                {
                    if (row.Cells[2].Value.ToString() != true.ToString())
                    {
                        if (row.Cells[1].Value == null)
                        {
                            row.Cells[1].Value = 0;
                            row.Cells[1].ReadOnly = false;
                        }
                        // Convert.ToDecimal handles both the seeded int 0 and typed values.
                        // Non-numeric text throws.
                        Profiles[ActiveProfile]["balancing"][row.Cells[0].Value.ToString()] = Convert.ToDecimal(row.Cells[1].Value);
                    }
                    else
                    {
                        if (row.Cells[1].Value != null)
                        {
                            row.Cells[1].Value = null;
                            row.Cells[1].ReadOnly = true;
                        }
                        Profiles[ActiveProfile]["balancing"][row.Cells[0].Value.ToString()] = "default";
                    }
                }
            }
            else if (ActivePathArray.Last() == "territoryPrice")
            {
                // The array is rebuilt from scratch, so rows deleted in the grid disappear from
                // the JSON, and an empty grid stores an empty array. The template is parsed again
                // after each add so the next row fills its own object.
                JObject cost = JsonConvert.DeserializeObject<JObject>("{\"Resource\":\"\", \"Quantity\":0}");
                JArray Costs = new JArray();

                foreach (DataGridViewRow row in rows)
                {
                    // Skips the grid's placeholder row and any row missing either the resource or
                    // the quantity.
                    if (!row.IsNewRow && row.Cells[0].Value != null && row.Cells[1].Value != null)
                    {
                        cost["Resource"] = row.Cells[0].Value.ToString();
                        // Convert.ToInt32 throws on text that is not a whole number, and on values
                        // outside the Int32 range.
                        cost["Quantity"] = Convert.ToInt32(row.Cells[1].Value);
                        Costs.Add(cost);
                        cost = JsonConvert.DeserializeObject<JObject>("{\"Resource\":\"\", \"Quantity\":0}");
                    }
                }
                Profiles[ActiveProfile]["balancing"]["territoryPrice"] = Costs;
            }
            else if (ActivePathArray.Last() == "startingTileRequirement")
            {
                // Same rebuild as the territory price grid, written to startingTileRequirement.
                JObject cost = JsonConvert.DeserializeObject<JObject>("{\"Resource\":\"\", \"Quantity\":0}");
                JArray Costs = new JArray();

                foreach (DataGridViewRow row in rows)
                {
                    if (!row.IsNewRow  && row.Cells[0].Value != null && row.Cells[1].Value != null)
                    {
                        cost["Resource"] = row.Cells[0].Value.ToString();
                        cost["Quantity"] = Convert.ToInt32(row.Cells[1].Value);
                        Costs.Add(cost);
                        cost = JsonConvert.DeserializeObject<JObject>("{\"Resource\":\"\", \"Quantity\":0}");
                    }
                }
                Profiles[ActiveProfile]["balancing"]["startingTileRequirement"] = Costs;
            }
            else if (Regex.IsMatch(ActivePathArray.Last(), "^territory [0-9]+$"))
            {
                // Same rebuild pattern, stored as one entry of the territoryTaxes array.
                JObject taxes = JsonConvert.DeserializeObject<JObject>("{\"Resource\":\"\", \"Quantity\":0}");
                JArray Taxes = new JArray();

                foreach (DataGridViewRow row in rows)
                {
                    if (!row.IsNewRow && row.Cells[0].Value != null && row.Cells[1].Value != null)
                    {
                        taxes["Resource"] = row.Cells[0].Value.ToString();
                        taxes["Quantity"] = Convert.ToInt32(row.Cells[1].Value);
                        Taxes.Add(taxes);
                        taxes = JsonConvert.DeserializeObject<JObject>("{\"Resource\":\"\", \"Quantity\":0}");
                    }
                }
                // The node name is "territory" plus a number, counted from 1. For "territory 3",
                // splitting on the space gives "3", and the taxes go to index 2. That index must
                // already exist in territoryTaxes.
                Profiles[ActiveProfile]["balancing"]["territoryTaxes"][Convert.ToInt32(ActivePathArray.Last().Split(' ', '\t')[1])-1] = Taxes;
            }
            else if (ActiveBuilding == "BUILDING_HOUSE_LVL1_UNEXPOSED" && ActiveBuildingPart == "")
            {
                Profiles[ActiveProfile]["buildings"][ActiveBuilding]["freeHouses"] = Convert.ToBoolean(rows[0].Cells[0].Value.ToString());
            }
            else if (ActiveBuilding != "" && ActiveBuildingPart == "")
            {
                // A building's own grid has a single row. Its cells hold, in order, the manual
                // unlock flag, the requirement status and the requirement quantity. The
                // requirement object must already exist, because it is indexed into and not
                // created.
                Profiles[ActiveProfile]["buildings"][ActiveBuilding]["manualUnlock"] = Convert.ToBoolean(rows[0].Cells[0].Value.ToString());
                Profiles[ActiveProfile]["buildings"][ActiveBuilding]["requirement"]["Status"] = rows[0].Cells[1].Value.ToString();
                Profiles[ActiveProfile]["buildings"][ActiveBuilding]["requirement"]["Quantity"] = Convert.ToInt32(rows[0].Cells[2].Value.ToString());
            }
            else if (ActiveBuildingPart != "" && ActivePathArray.Last() == "upfront")
            {
                // The upfront, maintenance and buildingCost grids of a building part each rebuild
                // their whole cost array the same way.
                JObject cost = JsonConvert.DeserializeObject<JObject>("{\"Resource\":\"\", \"Quantity\":0}");
                JArray Costs = new JArray();

                foreach (DataGridViewRow row in rows)
                {
                    if (!row.IsNewRow && row.Cells[0].Value != null && row.Cells[1].Value != null)
                    {
                        cost["Resource"] = row.Cells[0].Value.ToString();
                        cost["Quantity"] = Convert.ToInt32(row.Cells[1].Value);
                        Costs.Add(cost);
                        cost = JsonConvert.DeserializeObject<JObject>("{\"Resource\":\"\", \"Quantity\":0}");
                    }
                }
                Profiles[ActiveProfile]["buildings"][ActiveBuilding]["buildingParts"][ActiveBuildingPart]["upfront"] = Costs;
            }
            else if (ActiveBuildingPart != "" && ActivePathArray.Last() == "maintenance")
            {
                JObject cost = JsonConvert.DeserializeObject<JObject>("{\"Resource\":\"\", \"Quantity\":0}");
                JArray Costs = new JArray();

                foreach (DataGridViewRow row in rows)
                {
                    if (!row.IsNewRow && row.Cells[0].Value != null && row.Cells[1].Value != null)
                    {
                        cost["Resource"] = row.Cells[0].Value.ToString();
                        cost["Quantity"] = Convert.ToInt32(row.Cells[1].Value);
                        Costs.Add(cost);
                        cost = JsonConvert.DeserializeObject<JObject>("{\"Resource\":\"\", \"Quantity\":0}");
                    }
                }
                Profiles[ActiveProfile]["buildings"][ActiveBuilding]["buildingParts"][ActiveBuildingPart]["maintenance"] = Costs;
            }
            else if (ActiveBuildingPart != "" && ActivePathArray.Last() == "buildingCost")
            {
                JObject cost = JsonConvert.DeserializeObject<JObject>("{\"Resource\":\"\", \"Quantity\":0}");
                JArray Costs = new JArray();

                foreach (DataGridViewRow row in rows)
                {
                    if (!row.IsNewRow && row.Cells[0].Value != null && row.Cells[1].Value != null)
                    {
                        cost["Resource"] = row.Cells[0].Value.ToString();
                        cost["Quantity"] = Convert.ToInt32(row.Cells[1].Value);
                        Costs.Add(cost);
                        cost = JsonConvert.DeserializeObject<JObject>("{\"Resource\":\"\", \"Quantity\":0}");
                    }
                }
                Profiles[ActiveProfile]["buildings"][ActiveBuilding]["buildingParts"][ActiveBuildingPart]["buildingCost"] = Costs;
            }
            else if (ActiveBuildingPart != "" && ActivePathArray.Last() == "splendor")
            {
                // Labels map to lowercase splendor keys, and rows with other labels are ignored.
                foreach (DataGridViewRow row in rows)
                {
                    switch (row.Cells[0].Value.ToString())
                    {
                        case "Kingdom":
                            Profiles[ActiveProfile]["buildings"][ActiveBuilding]["buildingParts"][ActiveBuildingPart]["splendor"]["kingdom"] = Convert.ToDecimal(row.Cells[1].Value.ToString());
                            break;
                        case "Clergy":
                            Profiles[ActiveProfile]["buildings"][ActiveBuilding]["buildingParts"][ActiveBuildingPart]["splendor"]["clergy"] = Convert.ToDecimal(row.Cells[1].Value.ToString());
                            break;
                        case "Labour":
                            Profiles[ActiveProfile]["buildings"][ActiveBuilding]["buildingParts"][ActiveBuildingPart]["splendor"]["labour"] = Convert.ToDecimal(row.Cells[1].Value.ToString());
                            break;
                    }
                }
            }
            else if (ActiveBuildingPart != "" && ActivePathArray.Last() == "buildingFunction")
            {
                // Every non-empty row writes the same two keys, so with several rows the last one
                // wins.
                foreach (DataGridViewRow row in rows)
                {
                    if (!row.IsNewRow && row.Cells[0].Value != null)
                    {
                        Profiles[ActiveProfile]["buildings"][ActiveBuilding]["buildingParts"][ActiveBuildingPart]["buildingFunction"]["activeFunction"] = row.Cells[0].Value.ToString();
                        Profiles[ActiveProfile]["buildings"][ActiveBuilding]["buildingParts"][ActiveBuildingPart]["buildingFunction"]["useGlobalList"] = Convert.ToBoolean(row.Cells[1].Value.ToString());
                    }
                }
            }
            else if (ActiveBuildingPart != "" && ActivePathArray.Last() == "functionList")
            {
                foreach (DataGridViewRow row in rows)
                {
                    // Entries are set by name. Names typed in the grid are added or overwritten,
                    // but names removed from the grid stay in the JSON.
                    if (!row.IsNewRow && row.Cells[0].Value != null &&  row.Cells[1].Value != null)
                        Profiles[ActiveProfile]["buildings"][ActiveBuilding]["buildingParts"][ActiveBuildingPart]["buildingFunction"]["functionList"][row.Cells[0].Value] = Convert.ToBoolean(row.Cells[1].Value);
                }
            }
            else if (ActivePathArray.Last() == "globalFunctionList")
            {
                foreach (DataGridViewRow row in rows)
                {
                    // Same keyed update as a part's function list, applied to the profile-wide
                    // list.
                    if (!row.IsNewRow && row.Cells[0].Value != null && row.Cells[1].Value != null)
                        Profiles[ActiveProfile]["buildingFunctions"]["functionList"][row.Cells[0].Value] = Convert.ToBoolean(row.Cells[1].Value);
                }
            }
            else if (ActivePathArray.Last() == "resources")
            {
                foreach (DataGridViewRow row in rows)
                {
                    // Each row updates an existing resource, found by the name in the first cell.
                    // The resource and its buyPrice object must already exist in the profile,
                    // because they are indexed into and not created.
                    if (!row.IsNewRow && row.Cells[0].Value != null && row.Cells[1].Value != null && row.Cells[2].Value != null && row.Cells[3].Value != null)
                    {
                        Profiles[ActiveProfile]["resources"][row.Cells[0].Value.ToString()]["displayInToolbar"] = Convert.ToBoolean(row.Cells[1].Value.ToString());
                        Profiles[ActiveProfile]["resources"][row.Cells[0].Value.ToString()]["buyPrice"]["Resource"] = row.Cells[2].Value.ToString();
                        Profiles[ActiveProfile]["resources"][row.Cells[0].Value.ToString()]["buyPrice"]["Quantity"] = Convert.ToInt32(row.Cells[3].Value.ToString());
                    }
                }
            }
            else if (ActiveVillage != "" && ActivePathArray.Length == 4)
            {
                // The allegiance and replenish values are written before any rename, so they move
                // with the village object to its new key.
                Profiles[ActiveProfile]["tradingVillages"][ActiveVillage]["allegiance"] = rows[0].Cells[1].Value.ToString();
                Profiles[ActiveProfile]["tradingVillages"][ActiveVillage]["replenish"] = Convert.ToDecimal(rows[0].Cells[2].Value.ToString());
                // A changed name in the first cell renames the village. The same token is added
                // under the new key and the old key is removed, and JObject.Add throws if the new
                // name already exists. The tree node is then renamed and reselected, as in the
                // profile branch.
                if(rows[0].Cells[0].Value.ToString() != ActiveVillage)
                {
                    ((JObject)Profiles[ActiveProfile]["tradingVillages"]).Add(rows[0].Cells[0].Value.ToString(), Profiles[ActiveProfile]["tradingVillages"][ActiveVillage].Value<JToken>());
                    ((JObject)Profiles[ActiveProfile]["tradingVillages"]).Remove(ActiveVillage);

                    TreeView treeView = (TreeView)form.Controls.Find("treeView1", true).First();

                    treeView.Nodes["profiles"].Nodes[ActiveProfile].Nodes["tradingVillages"].Nodes[ActiveVillage].Text = rows[0].Cells[0].Value.ToString();
                    treeView.Nodes["profiles"].Nodes[ActiveProfile].Nodes["tradingVillages"].Nodes[ActiveVillage].Name = rows[0].Cells[0].Value.ToString();
                    SetActivePath(treeView.Nodes["profiles"].Nodes[ActiveProfile].Nodes["tradingVillages"].Nodes[rows[0].Cells[0].Value.ToString()]);
                }
            }
            else if (ActivePathArray.Last() == "unlockCost")
            {
                // Rebuilds the active village's unlock cost array, using the same pattern as the
                // other cost grids.
                JObject cost = JsonConvert.DeserializeObject<JObject>("{\"Resource\":\"\", \"Quantity\":0}");
                JArray Costs = new JArray();

                foreach (DataGridViewRow row in rows)
                {
                    if (!row.IsNewRow && row.Cells[0].Value != null && row.Cells[1].Value != null)
                    {
                        cost["Resource"] = row.Cells[0].Value.ToString();
                        cost["Quantity"] = Convert.ToInt32(row.Cells[1].Value);
                        Costs.Add(cost);
                        cost = JsonConvert.DeserializeObject<JObject>("{\"Resource\":\"\", \"Quantity\":0}");
                    }
                }
                Profiles[ActiveProfile]["tradingVillages"][ActiveVillage]["unlockCost"] = Costs;
            }
            else if (ActivePathArray.Last() == "isBuying")
            {
                // Every field of the template is overwritten from the row before it is added, so
                // its placeholder values never reach the JSON. Each row needs all four cells
                // filled: max resource, max quantity, price resource and price quantity.
                JObject tradingResource = JsonConvert.DeserializeObject<JObject>("{\"ResourceMaxAmount\":{\"Resource\":\"WOOL\",\"Quantity\":10},\"UnitPrice\":{\"Resource\":\"GOLD\",\"Quantity\":5}}");
                JArray tradingResources = new JArray();

                foreach (DataGridViewRow row in rows)
                {
                    if (!row.IsNewRow && row.Cells[0].Value != null && row.Cells[1].Value != null && row.Cells[2].Value != null && row.Cells[3].Value != null)
                    {
                        tradingResource["ResourceMaxAmount"]["Resource"] = row.Cells[0].Value.ToString();
                        tradingResource["ResourceMaxAmount"]["Quantity"] = Convert.ToInt32(row.Cells[1].Value);

                        tradingResource["UnitPrice"]["Resource"] = row.Cells[2].Value.ToString();
                        tradingResource["UnitPrice"]["Quantity"] = Convert.ToInt32(row.Cells[3].Value);
                        tradingResources.Add(tradingResource);
                        tradingResource = JsonConvert.DeserializeObject<JObject>("{\"ResourceMaxAmount\":{\"Resource\":\"WOOL\",\"Quantity\":10},\"UnitPrice\":{\"Resource\":\"GOLD\",\"Quantity\":5}}");
                    }
                }
                Profiles[ActiveProfile]["tradingVillages"][ActiveVillage]["isBuying"] = tradingResources;
            }
            else if (ActivePathArray.Last() == "isSelling")
            {
                // Same rebuild as the buying list, stored under isSelling.
                JObject tradingResource = JsonConvert.DeserializeObject<JObject>("{\"ResourceMaxAmount\":{\"Resource\":\"WOOL\",\"Quantity\":10},\"UnitPrice\":{\"Resource\":\"GOLD\",\"Quantity\":5}}");
                JArray tradingResources = new JArray();

                foreach (DataGridViewRow row in rows)
                {
                    if (!row.IsNewRow && row.Cells[0].Value != null && row.Cells[1].Value != null && row.Cells[2].Value != null && row.Cells[3].Value != null)
                    {
                        tradingResource["ResourceMaxAmount"]["Resource"] = row.Cells[0].Value.ToString();
                        tradingResource["ResourceMaxAmount"]["Quantity"] = Convert.ToInt32(row.Cells[1].Value);

                        tradingResource["UnitPrice"]["Resource"] = row.Cells[2].Value.ToString();
                        tradingResource["UnitPrice"]["Quantity"] = Convert.ToInt32(row.Cells[3].Value);
                        tradingResources.Add(tradingResource);
                        tradingResource = JsonConvert.DeserializeObject<JObject>("{\"ResourceMaxAmount\":{\"Resource\":\"WOOL\",\"Quantity\":10},\"UnitPrice\":{\"Resource\":\"GOLD\",\"Quantity\":5}}");
                    }
                }
                Profiles[ActiveProfile]["tradingVillages"][ActiveVillage]["isSelling"] = tradingResources;
            }
            // Runs after every branch, including the profile rename, which has already saved once.
            Save();
        }
    }
}
