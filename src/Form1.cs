/*
 * Runs the editor's main window. A tree on the left mirrors the profiles held by the static Config
 * class, and a grid on the right shows and edits whatever tree node is selected. Form1_Load loads,
 * upgrades and saves the config, then TreePopulator builds the tree. Each selection sets Config's
 * active path before DataGridPopulator rebuilds the grid's columns and rows for that node. Cell
 * edits go back through Config.Update with the whole row collection, while button cells add or
 * remove profiles, territories and villages in both the JSON and the tree, so the grid, tree and
 * Config all hinge on that one active path.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using DataGridViewNumericUpDownElements;

namespace Fiery_Essential_Config_Editor_2 {
    public partial class Form1 : Form {
        /// <summary>
        /// InitializeComponent has to run first, because it creates the tree, the grid and the
        /// context menus and wires every event handler this class defines.
        /// </summary>
        public Form1() {
            InitializeComponent();
            // Mono makes the form's BindingContext only when the first combo editor binds to its
            // column's DataSource, and the grid then ends that edit on the list's first entry and
            // lets go of the cell, so the BindingContext is made before any edit.
            BindingContext = new BindingContext();
        }

        /// <summary>
        /// Config.Load runs both before and after RestoreConfig, so what is held in memory reflects
        /// whatever RestoreConfig changed. Everything Save writes is settled first: restoreBackup
        /// set to false, then both version updates. Only after that does TreePopulator read
        /// Config.Profiles.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e) {
            Config.Load(this);

            // Sits between the two loads, so the first load's data is available to it and the
            // second load picks up its result.
            Config.RestoreConfig();
            Config.Load(this);
            // Written as false before Save, so the file on disk holds the cleared flag once
            // loading is done.
            Config.Main["restoreBackup"] = false;
            Config.UpdateMainVersion();
            Config.UpdateProfileVersion();
            Config.Save();

            // Builds the tree last, from the profiles as they stand after the version updates. No
            // node is selected yet, so the grid stays empty until the user picks one.
            TreePopulator();
        }

        /// <summary>
        /// Runs before the selection changes, with e.Node as the node about to be selected. The
        /// active path is set from that node first because DataGridPopulator picks its whole layout
        /// from Config's active path. The event is never cancelled here, so the selection always
        /// goes ahead. Setting treeView1.SelectedNode in code also raises this event, which is how
        /// the click handlers refresh the grid.
        /// </summary>
        private void TreeView1_BeforeSelect(object sender, TreeViewCancelEventArgs e) {
            Config.SetActivePath(e.Node);
            DataGridPopulator();
        }

        /// <summary>
        /// Rebuilds the grid from scratch for the node on Config's active path. Each branch clears
        /// the columns, decides whether a new-row placeholder is shown, adds columns with their
        /// editors, then fills rows from the profile's JSON. The branches are tried in order and
        /// the first match wins. Order therefore matters where tests overlap: the
        /// BUILDING_HOUSE_LVL1_UNEXPOSED test must come before the general building test, which
        /// would also match it. The row and column order set here is the layout Config.Update later
        /// receives.
        /// </summary>
        void DataGridPopulator() {
            // Every cell assignment below would otherwise raise CellValueChanged, and that handler
            // passes the rows to Config.Update while they are only half built. Both handlers are
            // attached again at the end of this method.
            dataGridView1.CellValueChanged -= DataGridView1_CellValueChanged;
            dataGridView1.CurrentCellDirtyStateChanged -= DataGridView1_CurrentCellDirtyStateChanged;
            // Under Mono, clearing the columns while a pressed button cell is current throws, so the
            // current cell is let go first.
            dataGridView1.CurrentCell = null;

            // Filled by the branches that need it with the names of the active profile's
            // resources, in JSON property order. It serves as the DataSource of their resource
            // pick lists, so a resource can only be chosen if the profile defines it.
            List<string> resources = new List<string>();
            // Points at the row just added. This works because clearing the columns leaves no
            // rows. Where the new-row placeholder is on, Rows.Add inserts above the placeholder,
            // so the new row still gets index rowIndex.
            int rowIndex = 0;

            // A column object can belong to one grid only. This one is made afresh on each call,
            // and only one branch adds it. The values put into its cells are strings read from the
            // config, and they must equal "True" or "False" to show as a choice.
            DataGridViewComboBoxColumn trueFalseColumn = new DataGridViewComboBoxColumn {
                DataSource = new List<string>() { "True", "False" }
            };

            // The four villager statuses offered in the building grid's requirement column.
            DataGridViewComboBoxColumn villagerStatusColumn = new DataGridViewComboBoxColumn {
                DataSource = new List<string>() { "NEWCOMER", "SERF", "COMMONER", "CITIZEN" }
            };
            // The three allegiances offered in a trading village's row.
            DataGridViewComboBoxColumn allegianceColumn = new DataGridViewComboBoxColumn {
                DataSource = new List<string>() { "CLERGY", "KINGDOM", "LABOUR" }
            };

            // Each override cell is its own instance because one DataGridViewCell cannot sit in
            // two grid positions. noHapDebuffsCell and noImmigrationFactorsCell go into migration
            // rows 3 and 4.
            DataGridViewComboBoxCell noHapDebuffsCell = new DataGridViewComboBoxCell();
            // Gives the migration row a true/false pick list for a flag stored as text, in place
            // of the numeric editor its column has.
            noHapDebuffsCell.Items.AddRange(new object[] { "True", "False" });
            // Same pick list for the immigration-factors flag. This needs its own cell instance,
            // since one cell object can fill only one grid position.
            DataGridViewComboBoxCell noImmigrationFactorsCell = new DataGridViewComboBoxCell();
            noImmigrationFactorsCell.Items.AddRange(new object[] { "True", "False" });
            // Filled from Main's profiles list, so the Active Profile row can only pick a profile
            // name that Main lists. It replaces the true/false cell of the main grid's first row.
            DataGridViewComboBoxCell activeProfileCell = new DataGridViewComboBoxCell();

            // Adds one item per listed name. An empty profiles list leaves the cell with no
            // choices.
            foreach (string profileName in Config.Main["profiles"]) {
                activeProfileCell.Items.AddRange(new object[] { profileName });
            }

            #region getting the right paths
            // The main node gets four fixed rows in a fixed order: active profile, welcome events,
            // villager names and cheat menu. Three of them use true/false strings. The setting
            // names in the first column are read-only.
            if (Enumerable.Last(Config.ActivePathArray) == "main") {
                dataGridView1.Columns.Clear();
                dataGridView1.AllowUserToAddRows = false;
                dataGridView1.Columns.Add("column1", "Setting");
                dataGridView1.Columns[0].ReadOnly = true;

                dataGridView1.Columns.AddRange(new DataGridViewColumn[] { trueFalseColumn });
                dataGridView1.Columns[1].Name = "column2";
                dataGridView1.Columns[1].HeaderText = "Value";

                dataGridView1.Rows.Add("Active Profile", "");
                // The cell is swapped in before its Value is set, so the active profile name is
                // matched against the profile list rather than against True/False.
                dataGridView1[1, 0] = activeProfileCell;
                dataGridView1[1, 0].Value = Config.Get<string>("activeProfile");
                dataGridView1.Rows.Add("Welcome Events", "");
                // Row 1 keeps the column's own true/false cell. The flag read as a string is shown
                // directly as its choice.
                dataGridView1[1, 1].Value = Config.Get<string>("welcomeEvent");
                dataGridView1.Rows.Add("More Villager Names", "");
                dataGridView1[1, 2].Value = Config.Get<string>("villagerNames");
                dataGridView1.Rows.Add("Cheat Menu", "");
                dataGridView1[1, 3].Value = Config.Get<string>("addResourceQuest");
            }

            //Checks if we are on the profile tree, specifically on the "profiles" node
            else if (Enumerable.Last(Config.ActivePathArray) == "profiles") {
                dataGridView1.Columns.Clear();
                dataGridView1.AllowUserToAddRows = false;

                dataGridView1.Columns.AddRange(new DataGridViewColumn[] { new DataGridViewButtonColumn() });
                dataGridView1.Columns[0].Name = "column1";
                dataGridView1.Columns[0].HeaderText = "Add profile";

                dataGridView1.Columns.AddRange(new DataGridViewColumn[] { new DataGridViewButtonColumn() });
                dataGridView1.Columns[1].Name = "column2";
                dataGridView1.Columns[1].HeaderText = "Import profile";

                dataGridView1.Rows.Add("add", "import");
            }

            //Checks if we are on a specific profile
            else if (Config.ActiveProfile != "" && Config.ActivePathArray.Length == 2) {
                dataGridView1.Columns.Clear();
                dataGridView1.AllowUserToAddRows = false;
                dataGridView1.Columns.Add("column1", "Name");
                dataGridView1.Columns[0].ReadOnly = false;

                dataGridView1.Columns.AddRange(new DataGridViewColumn[] { new DataGridViewButtonColumn() });
                dataGridView1.Columns[1].Name = "column2";
                dataGridView1.Columns[1].HeaderText = "Remove profile";

                dataGridView1.Columns.AddRange(new DataGridViewColumn[] { new DataGridViewButtonColumn() });
                dataGridView1.Columns[2].Name = "column3";
                dataGridView1.Columns[2].HeaderText = "Export profile";

                dataGridView1.Rows.Add(Config.ActiveProfile, "remove", "export");
            }

            //Checks if we are on the "balancing" node of a profile
            else if (Enumerable.Last(Config.ActivePathArray) == "balancing") {
                dataGridView1.Columns.Clear();
                dataGridView1.AllowUserToAddRows = false;

                dataGridView1.Columns.Add("column1", "Setting");
                dataGridView1.Columns[0].ReadOnly = true;

                // Three decimal places let fractional balancing values be edited, within plus or
                // minus one billion in steps of 1.
                dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
                    new DataGridViewNumericUpDownColumn() { Maximum = 1000000000, Minimum = -1000000000, Increment = 1, DecimalPlaces = 3 }
                });
                dataGridView1.Columns[1].Name = "column2";
                dataGridView1.Columns[1].HeaderText = "Value";

                dataGridView1.Columns.AddRange(new DataGridViewColumn[] { new DataGridViewCheckBoxColumn() });
                dataGridView1.Columns[2].Name = "column3";
                dataGridView1.Columns[2].HeaderText = "Use Default";
                dataGridView1.Columns[2].ReadOnly = false;

                // Each balancing key gets a row except the excluded ones. Migration-related keys
                // are edited on the Migration node, and territory keys on their own nodes. A value
                // whose text is "default" becomes an empty, read-only value with Use Default
                // ticked. Any other value is shown as is with Use Default cleared. For example, a
                // key x holding 2.5 gives the row x, 2.5, false.
                foreach (KeyValuePair<string, JToken> pair in Config.Get<JObject>("balancing")) {
                    if (pair.Key != "migration" && pair.Key != "immigrationWave" && pair.Key != "noImmigrationFactors" && pair.Key != "noHapDebuffs" && pair.Key != "minHappiness" && pair.Key != "territoryTaxes" && pair.Key != "territoryPrice" && pair.Key != "startingTileRequirement") {
                        if (pair.Value.ToString() != "default") {
                            // The JToken itself is put in the value cell; the third cell records
                            // that a real value is set.
                            dataGridView1.Rows.Add(pair.Key, pair.Value, false);
                        }
                        else {
                            // A null value with Use Default ticked means the setting takes the
                            // default.
                            dataGridView1.Rows.Add(pair.Key, null, true);
                            // The grid has no new-row placeholder here, so the row just added is the last one.
                            dataGridView1[1, dataGridView1.Rows.Count - 1].ReadOnly = true;
                        }
                    }
                }
            }

            //Checks if we are the "migration" node
            else if (Enumerable.Last(Config.ActivePathArray) == "migration") {
                // Five fixed rows: the two immigration wave bounds, the happiness threshold for
                // leaving, and two true/false flags. The value column takes whole numbers only.
                dataGridView1.Columns.Clear();
                dataGridView1.AllowUserToAddRows = false;

                dataGridView1.Columns.Add("column1", "Setting");
                dataGridView1.Columns[0].ReadOnly = true;

                dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
                    new DataGridViewNumericUpDownColumn() { Maximum = 1000000000, Minimum = -1000000000, Increment = 1, DecimalPlaces = 0 }
                });
                dataGridView1.Columns[1].Name = "column2";
                dataGridView1.Columns[1].HeaderText = "Value";

                dataGridView1.Columns.AddRange(new DataGridViewColumn[] { new DataGridViewCheckBoxColumn() });
                dataGridView1.Columns[2].Name = "column3";
                dataGridView1.Columns[2].HeaderText = "Use Default";
                dataGridView1.Columns[2].ReadOnly = false;

                // Five empty rows are added first, so rows 3 and 4 exist before their value cells
                // are replaced.
                dataGridView1.Rows.Add();
                dataGridView1.Rows.Add();
                dataGridView1.Rows.Add();
                dataGridView1.Rows.Add();
                dataGridView1.Rows.Add();

                // Rows 3 and 4 hold text flags, not numbers, so their numeric cells are swapped
                // for the pick-list cells built earlier. This must happen before their values are
                // set further down.
                dataGridView1.Rows[3].Cells[1] = noHapDebuffsCell;
                dataGridView1.Rows[4].Cells[1] = noImmigrationFactorsCell;

                dataGridView1[0, 0].Value = "Minimum immigration wave size";
                dataGridView1[0, 1].Value = "Maximum immigration wave size";

                // immigrationWave is either empty, meaning both bounds use the default, or read as
                // [min, max]. For [3, 8], row 0 shows 3 and row 1 shows 8, with both Use Default
                // boxes cleared. An empty array shows both bounds empty, read-only and ticked.
                if (Config.Get<JArray>("immigrationWave").Count() != 0) {
                    dataGridView1[1, 0].Value = Config.Get<JArray>("immigrationWave")[0].Value<decimal>();
                    dataGridView1[1, 1].Value = Config.Get<JArray>("immigrationWave")[1].Value<decimal>();
                    dataGridView1[2, 0].Value = false;
                    dataGridView1[2, 1].Value = false;
                }
                else {
                    dataGridView1[1, 0].Value = null;
                    dataGridView1[1, 1].Value = null;
                    dataGridView1[2, 0].Value = true;
                    dataGridView1[2, 1].Value = true;
                    dataGridView1[1, 0].ReadOnly = true;
                    dataGridView1[1, 1].ReadOnly = true;
                }

                dataGridView1[0, 2].Value = "Minimum happiness for leaving";

                // minHappiness holds either the text "default" or a number. It is compared as text
                // first and read as a long only when it is not "default".
                if (Config.Get<string>("minHappiness").ToString() != "default") {
                    dataGridView1[1, 2].Value = Config.Get<long>("minHappiness");
                    dataGridView1[2, 2].Value = false;
                }
                else {
                    dataGridView1[1, 2].Value = null;
                    dataGridView1[2, 2].Value = true;
                    dataGridView1[1, 2].ReadOnly = true;
                }

                dataGridView1[0, 3].Value = "Disable happiness debuffs";
                dataGridView1[1, 3].Value = Config.Get<string>("noHapDebuffs");
                // Use Default has no meaning for the two flags, so their check boxes cannot be
                // ticked.
                dataGridView1[2, 3].ReadOnly = true;

                dataGridView1[0, 4].Value = "Always high immigration";
                dataGridView1[1, 4].Value = Config.Get<string>("noImmigrationFactors");
                dataGridView1[2, 4].ReadOnly = true;
            }

            //Checks if we are on the "territoryPrice" node
            else if (Enumerable.Last(Config.ActivePathArray) == "territoryPrice") {
                resources = new List<string>();
                // The resource names come from the active profile only, so the pick list matches
                // the profile being edited.
                foreach (JProperty resource in Config.Profiles[Config.ActiveProfile]["resources"]) {
                    resources.Add(resource.Name);
                }

                dataGridView1.Columns.Clear();
                dataGridView1.AllowUserToAddRows = true;

                dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
                    new DataGridViewComboBoxColumn() { DataSource = resources }
                });
                dataGridView1.Columns[0].Name = "column1";
                dataGridView1.Columns[0].HeaderText = "Resource";
                dataGridView1.Columns[0].ReadOnly = false;

                dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
                    new DataGridViewNumericUpDownColumn() { Maximum = 1000000000, Minimum = -1000000000, Increment = 1, DecimalPlaces = 0 }
                });
                dataGridView1.Columns[1].Name = "column2";
                dataGridView1.Columns[1].HeaderText = "Amount";

                rowIndex = 0;
                // Each array element is an object with Resource and Quantity. Both are read as
                // strings into the two cells of a new row.
                foreach (JObject info in Config.Get<JArray>("territoryPrice")) {
                    dataGridView1.Rows.Add();
                    dataGridView1[0, rowIndex].Value = (string)info["Resource"];
                    dataGridView1[1, rowIndex].Value = (string)info["Quantity"];
                    rowIndex++;
                }
            }

            //Checks if we are on the "startingTileRequirement" node
            else if (Enumerable.Last(Config.ActivePathArray) == "startingTileRequirement") {
                dataGridView1.Columns.Clear();
                dataGridView1.AllowUserToAddRows = true;

                resources = new List<string>();
                foreach (JProperty resource in Config.Profiles[Config.ActiveProfile]["resources"]) {
                    resources.Add(resource.Name);
                }

                dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
                    new DataGridViewComboBoxColumn() { DataSource = resources }
                });
                dataGridView1.Columns[0].Name = "column1";
                dataGridView1.Columns[0].HeaderText = "Resource";
                dataGridView1.Columns[0].ReadOnly = false;

                dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
                    new DataGridViewNumericUpDownColumn() { Maximum = 1000000000, Minimum = -1000000000, Increment = 1, DecimalPlaces = 0 }
                });
                dataGridView1.Columns[1].Name = "column2";
                dataGridView1.Columns[1].HeaderText = "Amount";

                rowIndex = 0;
                foreach (JObject info in Config.Get<JArray>("startingTileRequirement")) {
                    dataGridView1.Rows.Add();
                    dataGridView1[0, rowIndex].Value = (string)info["Resource"];
                    dataGridView1[1, rowIndex].Value = (string)info["Quantity"];
                    rowIndex++;
                }
            }

            //Checks if the ActivePath is a territory
            else if (Regex.IsMatch(Enumerable.Last(Config.ActivePathArray), "^territory [0-9]+$")) {
                dataGridView1.Columns.Clear();
                dataGridView1.AllowUserToAddRows = true;

                resources = new List<string>();
                foreach (JProperty resource in Config.Profiles[Config.ActiveProfile]["resources"]) {
                    resources.Add(resource.Name);
                }

                dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
                    new DataGridViewComboBoxColumn() { DataSource = resources }
                });
                dataGridView1.Columns[0].Name = "column1";
                dataGridView1.Columns[0].HeaderText = "Resource";
                dataGridView1.Columns[0].ReadOnly = false;

                dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
                    new DataGridViewNumericUpDownColumn() { Maximum = 1000000000, Minimum = -1000000000, Increment = 1, DecimalPlaces = 0 }
                });
                dataGridView1.Columns[1].Name = "column2";
                dataGridView1.Columns[1].HeaderText = "Amount";

                // Splits on a space or a tab. For "territory 3", splitPath[1] is "3".
                string[] splitPath = Enumerable.Last(Config.ActivePathArray).Split(" \t".ToCharArray());

                rowIndex = 0;
                // Subtracting one turns the 1-based node number into the array index, so
                // "territory 3" reads territoryTaxes[2], itself an array of resource and amount
                // objects.
                foreach (JObject info in Config.Get<JArray>("territoryTaxes")[Convert.ToInt32(splitPath[1]) - 1]) {
                    dataGridView1.Rows.Add();
                    dataGridView1[0, rowIndex].Value = (string)info["Resource"];
                    dataGridView1[1, rowIndex].Value = (string)info["Quantity"];
                    rowIndex++;
                }
            }

            //Checks if we are on the "territoryTaxes" node
            else if (Enumerable.Last(Config.ActivePathArray) == "territoryTaxes") {
                dataGridView1.Columns.Clear();
                dataGridView1.AllowUserToAddRows = false;

                dataGridView1.Columns.AddRange(new DataGridViewColumn[] { new DataGridViewButtonColumn() });
                dataGridView1.Columns[0].Name = "column1";
                dataGridView1.Columns[0].HeaderText = "Add territory";

                dataGridView1.Columns.AddRange(new DataGridViewColumn[] { new DataGridViewButtonColumn() });
                dataGridView1.Columns[1].Name = "column2";
                dataGridView1.Columns[1].HeaderText = "Remove territory";

                dataGridView1.Rows.Add("add", "remove");
            }

            //Checks if we are a freeHouses node
            else if (Config.ActiveBuilding == "BUILDING_HOUSE_LVL1_UNEXPOSED" && Config.ActiveBuildingPart == "") {
                dataGridView1.Columns.Clear();
                dataGridView1.AllowUserToAddRows = false;

                dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
                    trueFalseColumn
                });
                dataGridView1.Columns[0].Name = "column1";
                dataGridView1.Columns[0].HeaderText = "Free Houses";
                dataGridView1.Columns[0].ReadOnly = false;

                // The flag is read as a string to match the "True"/"False" entries of
                // trueFalseColumn.
                dataGridView1.Rows.Add(Config.Get<string>("freeHouses").ToString());
            }

            //Checks if we are a building node
            else if (Config.ActiveBuilding != "" && Config.ActiveBuildingPart == "") {
                dataGridView1.Columns.Clear();
                dataGridView1.AllowUserToAddRows = false;

                dataGridView1.Columns.AddRange(new DataGridViewColumn[] { trueFalseColumn });
                dataGridView1.Columns[0].Name = "column1";
                dataGridView1.Columns[0].HeaderText = "Is Manually Unlocked";
                dataGridView1.Columns[0].ReadOnly = false;

                dataGridView1.Columns.AddRange(new DataGridViewColumn[] { villagerStatusColumn });
                dataGridView1.Columns[1].Name = "column2";
                dataGridView1.Columns[1].HeaderText = "Villager status to unlock";

                dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
                    new DataGridViewNumericUpDownColumn() { Maximum = 1000000000, Minimum = 0, Increment = 1, DecimalPlaces = 0 }
                });
                dataGridView1.Columns[2].Name = "column3";
                dataGridView1.Columns[2].HeaderText = "Amount of villagers at status to unlock";

                // The status must equal one of the four villagerStatusColumn entries to appear as
                // its choice.
                dataGridView1.Rows.Add(Config.Get<string>("manualUnlock").ToString(), Config.Get<string>("requirement.Status"), Config.Get<string>("requirement.Quantity"));
            }


            //Checks if we are a "Upfront" node
            else if (Config.ActiveBuildingPart != "" && Enumerable.Last(Config.ActivePathArray) == "upfront") {
                dataGridView1.Columns.Clear();
                dataGridView1.AllowUserToAddRows = true;

                resources = new List<string>();
                foreach (JProperty resource in Config.Profiles[Config.ActiveProfile]["resources"]) {
                    resources.Add(resource.Name);
                }

                dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
                    new DataGridViewComboBoxColumn() { DataSource = resources }
                });
                dataGridView1.Columns[0].Name = "column1";
                dataGridView1.Columns[0].HeaderText = "Resource";
                dataGridView1.Columns[0].ReadOnly = false;

                dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
                    new DataGridViewNumericUpDownColumn() { Maximum = 1000000000, Minimum = -1000000000, Increment = 1, DecimalPlaces = 0 }
                });
                dataGridView1.Columns[1].Name = "column2";
                dataGridView1.Columns[1].HeaderText = "Amount";

                rowIndex = 0;
                foreach (JObject info in Config.Get<JArray>("upfront")) {
                    dataGridView1.Rows.Add();
                    dataGridView1[0, rowIndex].Value = (string)info["Resource"];
                    dataGridView1[1, rowIndex].Value = (string)info["Quantity"];
                    rowIndex++;
                }
            }

            //Checks if we are a "Maintenance" node
            else if (Config.ActiveBuildingPart != "" && Enumerable.Last(Config.ActivePathArray) == "maintenance") {
                dataGridView1.Columns.Clear();
                dataGridView1.AllowUserToAddRows = true;

                resources = new List<string>();
                foreach (JProperty resource in Config.Profiles[Config.ActiveProfile]["resources"]) {
                    resources.Add(resource.Name);
                }

                dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
                    new DataGridViewComboBoxColumn() { DataSource = resources }
                });
                dataGridView1.Columns[0].Name = "column1";
                dataGridView1.Columns[0].HeaderText = "Resource";
                dataGridView1.Columns[0].ReadOnly = false;

                dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
                    new DataGridViewNumericUpDownColumn() { Maximum = 1000000000, Minimum = -1000000000, Increment = 1, DecimalPlaces = 0 }
                });
                dataGridView1.Columns[1].Name = "column2";
                dataGridView1.Columns[1].HeaderText = "Amount";

                rowIndex = 0;
                foreach (JObject info in Config.Get<JArray>("maintenance")) {
                    dataGridView1.Rows.Add();
                    dataGridView1[0, rowIndex].Value = (string)info["Resource"];
                    dataGridView1[1, rowIndex].Value = (string)info["Quantity"];
                    rowIndex++;
                }
            }


            //Checks if we are a "buildingCost" node
            else if (Config.ActiveBuildingPart != "" && Enumerable.Last(Config.ActivePathArray) == "buildingCost") {
                dataGridView1.Columns.Clear();
                dataGridView1.AllowUserToAddRows = true;

                resources = new List<string>();
                foreach (JProperty resource in Config.Profiles[Config.ActiveProfile]["resources"]) {
                    resources.Add(resource.Name);
                }

                dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
                    new DataGridViewComboBoxColumn() { DataSource = resources }
                });
                dataGridView1.Columns[0].Name = "column1";
                dataGridView1.Columns[0].HeaderText = "Resource";
                dataGridView1.Columns[0].ReadOnly = false;

                dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
                    new DataGridViewNumericUpDownColumn() { Maximum = 1000000000, Minimum = -1000000000, Increment = 1, DecimalPlaces = 0 }
                });
                dataGridView1.Columns[1].Name = "column2";
                dataGridView1.Columns[1].HeaderText = "Amount";

                rowIndex = 0;
                foreach (JObject info in Config.Get<JArray>("buildingCost")) {
                    dataGridView1.Rows.Add();
                    dataGridView1[0, rowIndex].Value = (string)info["Resource"];
                    dataGridView1[1, rowIndex].Value = (string)info["Quantity"];
                    rowIndex++;
                }
            }


            //Checks if we are a "splendor" node
            else if (Config.ActiveBuildingPart != "" && Enumerable.Last(Config.ActivePathArray) == "splendor") {
                dataGridView1.Columns.Clear();
                dataGridView1.AllowUserToAddRows = false;

                dataGridView1.Columns.Add("column1", "Estate");
                dataGridView1.Columns[0].ReadOnly = true;

                dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
                    new DataGridViewNumericUpDownColumn() { Maximum = 1000000000, Minimum = -1000000000, Increment = 1, DecimalPlaces = 2 }
                });
                dataGridView1.Columns[1].Name = "column2";
                dataGridView1.Columns[1].HeaderText = "Amount";

                dataGridView1.Rows.Add("Kingdom", Config.Get<decimal>("kingdom"));
                dataGridView1.Rows.Add("Clergy", Config.Get<decimal>("clergy"));
                dataGridView1.Rows.Add("Labour", Config.Get<decimal>("labour"));
            }

            //Checks if we are a "buildingFunction" node
            else if (Config.ActiveBuildingPart != "" && Enumerable.Last(Config.ActivePathArray) == "buildingFunction") {
                dataGridView1.Columns.Clear();
                dataGridView1.AllowUserToAddRows = false;

                List<string> functionNames = new List<string>();
                // Only the names are taken here; whether each function is enabled is shown on the
                // Function List node.
                foreach (JProperty function in Config.Profiles[Config.ActiveProfile]["buildings"][Config.ActiveBuilding]["buildingParts"][Config.ActiveBuildingPart]["buildingFunction"]["functionList"]) {
                    functionNames.Add(function.Name);
                }

                // Drops the first two underscore-separated pieces of the part name and keeps the
                // rest, each with a leading underscore. BUILDING_PART_BAKERY splits into BUILDING,
                // PART and BAKERY, so buildingName becomes "_BAKERY" and the added choice is
                // FE_BUILDING_FUNCTION_ASSIGNABLE_BAKERY. A name of two pieces or fewer adds no
                // suffix.
                string buildingName = "";
                string[] nameParts = Config.ActiveBuildingPart.Split("_".ToCharArray());
                int index = 0;
                foreach (string part in nameParts) {
                    if (index > 1) {
                        buildingName += "_" + part;
                    }
                    index++;
                }
                // The buildingFunctions "assignable" button builds the same name with the same
                // rule, so a value it sets always appears in this list.
                functionNames.Add("FE_BUILDING_FUNCTION_ASSIGNABLE" + buildingName);

                dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
                    new DataGridViewComboBoxColumn() { DataSource = functionNames }
                });
                dataGridView1.Columns[0].Name = "column1";
                dataGridView1.Columns[0].HeaderText = "Active Function";
                dataGridView1.Columns[0].ReadOnly = false;

                dataGridView1.Columns.AddRange(new DataGridViewColumn[] { new DataGridViewCheckBoxColumn() });
                dataGridView1.Columns[1].Name = "column2";
                dataGridView1.Columns[1].HeaderText = "Use Global Function List";
                dataGridView1.Columns[1].ReadOnly = false;

                dataGridView1.Rows.Add();
                // The active function is shown as text; the checkbox takes a bool, which Mono's checkbox
                // cell needs to show the flag.
                dataGridView1[0, 0].Value = Config.Profiles[Config.ActiveProfile]["buildings"][Config.ActiveBuilding]["buildingParts"][Config.ActiveBuildingPart]["buildingFunction"]["activeFunction"].ToString();
                dataGridView1[1, 0].Value = Config.Profiles[Config.ActiveProfile]["buildings"][Config.ActiveBuilding]["buildingParts"][Config.ActiveBuildingPart]["buildingFunction"]["useGlobalList"].Value<bool>();
            }

            //Checks if we are a "functionList" node
            else if (Config.ActiveBuildingPart != "" && Enumerable.Last(Config.ActivePathArray) == "functionList") {
                dataGridView1.Columns.Clear();
                dataGridView1.AllowUserToAddRows = false;

                dataGridView1.Columns.Add("column1", "Function");
                dataGridView1.Columns[0].ReadOnly = true;

                dataGridView1.Columns.AddRange(new DataGridViewColumn[] { new DataGridViewCheckBoxColumn() });
                dataGridView1.Columns[1].Name = "column2";
                dataGridView1.Columns[1].HeaderText = "Is enabled";
                dataGridView1.Columns[1].ReadOnly = false;

                foreach (JProperty function in Config.Profiles[Config.ActiveProfile]["buildings"][Config.ActiveBuilding]["buildingParts"][Config.ActiveBuildingPart]["buildingFunction"]["functionList"]) {
                    dataGridView1.Rows.Add(function.Name, Config.Profiles[Config.ActiveProfile]["buildings"][Config.ActiveBuilding]["buildingParts"][Config.ActiveBuildingPart]["buildingFunction"]["functionList"][function.Name].Value<bool>());
                }
            }

            else if (Enumerable.Last(Config.ActivePathArray) == "buildingFunctions") {
                dataGridView1.Columns.Clear();
                dataGridView1.AllowUserToAddRows = false;

                dataGridView1.Columns.AddRange(new DataGridViewColumn[] { new DataGridViewButtonColumn() });
                dataGridView1.Columns[0].Name = "column1";
                dataGridView1.Columns[0].HeaderText = "";

                dataGridView1.Rows.Add("All buildings vanilla");
                dataGridView1.Rows.Add("All buildings assignable");
            }

            //Checks if we are a "globalFunctionList" node
            else if (Enumerable.Last(Config.ActivePathArray) == "globalFunctionList") {
                dataGridView1.Columns.Clear();
                dataGridView1.AllowUserToAddRows = false;

                dataGridView1.Columns.Add("column1", "Function");
                dataGridView1.Columns[0].ReadOnly = true;

                dataGridView1.Columns.AddRange(new DataGridViewColumn[] { new DataGridViewCheckBoxColumn() });
                dataGridView1.Columns[1].Name = "column2";
                dataGridView1.Columns[1].HeaderText = "Is enabled";
                dataGridView1.Columns[1].ReadOnly = false;

                foreach (JProperty function in Config.Profiles[Config.ActiveProfile]["buildingFunctions"]["functionList"]) {
                    dataGridView1.Rows.Add(function.Name, Config.Profiles[Config.ActiveProfile]["buildingFunctions"]["functionList"][function.Name].Value<bool>());
                }
            }

            //Checks if we are on the "resources" node
            else if (Enumerable.Last(Config.ActivePathArray) == "resources") {
                dataGridView1.Columns.Clear();
                dataGridView1.AllowUserToAddRows = false;

                resources = new List<string>();
                foreach (JProperty resource in Config.Profiles[Config.ActiveProfile]["resources"]) {
                    resources.Add(resource.Name);
                }

                dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
                    new DataGridViewComboBoxColumn() { DataSource = resources }
                });
                dataGridView1.Columns[0].Name = "column1";
                dataGridView1.Columns[0].HeaderText = "Resource";
                dataGridView1.Columns[0].ReadOnly = true;

                dataGridView1.Columns.AddRange(new DataGridViewColumn[] { trueFalseColumn });
                dataGridView1.Columns[1].Name = "column2";
                dataGridView1.Columns[1].HeaderText = "Is in toolbar";
                dataGridView1.Columns[1].ReadOnly = false;

                dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
                    new DataGridViewComboBoxColumn() { DataSource = resources }
                });
                dataGridView1.Columns[2].Name = "column3";
                dataGridView1.Columns[2].HeaderText = "Resource villagers buy for";
                dataGridView1.Columns[2].ReadOnly = false;

                // The buy amount cannot go below 0, unlike most other amount columns, which allow
                // negatives.
                dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
                    new DataGridViewNumericUpDownColumn() { Maximum = 1000000000, Minimum = 0, Increment = 1, DecimalPlaces = 0 }
                });
                dataGridView1.Columns[3].Name = "column4";
                dataGridView1.Columns[3].HeaderText = "Amount villagers buy for";

                rowIndex = 0;
                // Each property name is a resource, and its value object holds displayInToolbar
                // and buyPrice.
                foreach (JProperty info in Config.Get<JToken>("resources")) {
                    dataGridView1.Rows.Add();
                    dataGridView1[0, rowIndex].Value = info.Name;
                    // displayInToolbar is turned into the "True"/"False" strings that
                    // trueFalseColumn offers.
                    dataGridView1[1, rowIndex].Value = info.Value.Value<bool>("displayInToolbar").ToString();
                    // buyPrice is one object with Resource and Quantity, split across the last two
                    // columns.
                    dataGridView1[2, rowIndex].Value = (string)info.Value["buyPrice"]["Resource"];
                    dataGridView1[3, rowIndex].Value = (string)info.Value["buyPrice"]["Quantity"];
                    rowIndex++;
                }


                //Sorts the table by resource name
                dataGridView1.Sort(dataGridView1.Columns[0], ListSortDirection.Ascending);
            }

            //Checks if we are on the "tradingVillages" node
            else if (Enumerable.Last(Config.ActivePathArray) == "tradingVillages") {
                dataGridView1.Columns.Clear();
                dataGridView1.AllowUserToAddRows = false;

                dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
                new DataGridViewButtonColumn()
            });
                dataGridView1.Columns[0].Name = "column1";
                dataGridView1.Columns[0].HeaderText = "Add village";

                dataGridView1.Rows.Add("add");
            }

            //Checks if we are on a village node
            else if (Config.ActiveVillage != "" && Config.ActivePathArray.Length == 4) {
                dataGridView1.Columns.Clear();
                dataGridView1.AllowUserToAddRows = false;
                dataGridView1.Columns.Add("column1", "Name");
                dataGridView1.Columns[0].ReadOnly = false;

                dataGridView1.Columns.AddRange(new DataGridViewColumn[] { allegianceColumn });
                dataGridView1.Columns[1].Name = "column2";
                dataGridView1.Columns[1].HeaderText = "Allegiance";
                dataGridView1.Columns[1].ReadOnly = false;

                // The replenish delay runs from 0 to 100 with six decimals, in steps of 0.1.
                dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
                new DataGridViewNumericUpDownColumn() { Maximum = 100, Minimum = 0, Increment = new Decimal(0.1), DecimalPlaces = 6 }
            });
                dataGridView1.Columns[2].Name = "column3";
                dataGridView1.Columns[2].HeaderText = "Resource replenish delay";

                dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
                new DataGridViewButtonColumn()
            });
                dataGridView1.Columns[3].Name = "column4";
                dataGridView1.Columns[3].HeaderText = "Remove village?";

                // The Remove caption sits in column 3. A click there reaches the village branch of
                // the click handler, which asks before deleting.
                dataGridView1.Rows.Add(Config.ActiveVillage, Config.Get<string>("allegiance"), Config.Get<decimal>("replenish"), "Remove");
            }

            //Checks if we are on the "unlockCost" node of a village
            else if (Enumerable.Last(Config.ActivePathArray) == "unlockCost") {
                dataGridView1.Columns.Clear();
                dataGridView1.AllowUserToAddRows = true;

                resources = new List<string>();
                foreach (JProperty resource in Config.Profiles[Config.ActiveProfile]["resources"]) {
                    resources.Add(resource.Name);
                }

                dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
                new DataGridViewComboBoxColumn() { DataSource = resources }
            });
                dataGridView1.Columns[0].Name = "column1";
                dataGridView1.Columns[0].HeaderText = "Resource";
                dataGridView1.Columns[0].ReadOnly = false;

                dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
                new DataGridViewNumericUpDownColumn() { Maximum = 1000000000, Minimum = -1000000000, Increment = 1, DecimalPlaces = 0 }
            });
                dataGridView1.Columns[1].Name = "column2";
                dataGridView1.Columns[1].HeaderText = "Amount";

                rowIndex = 0;
                foreach (JObject info in Config.Get<JArray>("unlockCost")) {
                    dataGridView1.Rows.Add();
                    dataGridView1[0, rowIndex].Value = (string)info["Resource"];
                    dataGridView1[1, rowIndex].Value = (string)info["Quantity"];
                    rowIndex++;
                }
            }

            //Checks if we are on the "isBuying" node of a village
            else if (Enumerable.Last(Config.ActivePathArray) == "isBuying") {
                dataGridView1.Columns.Clear();
                dataGridView1.AllowUserToAddRows = true;

                resources = new List<string>();
                foreach (JProperty resource in Config.Profiles[Config.ActiveProfile]["resources"]) {
                    resources.Add(resource.Name);
                }

                dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
                new DataGridViewComboBoxColumn() { DataSource = resources }
            });
                dataGridView1.Columns[0].Name = "column1";
                dataGridView1.Columns[0].HeaderText = "Resource to buy";
                dataGridView1.Columns[0].ReadOnly = false;

                dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
                new DataGridViewNumericUpDownColumn() { Maximum = 1000000000, Minimum = -1000000000, Increment = 1, DecimalPlaces = 0 }
            });
                dataGridView1.Columns[1].Name = "column2";
                dataGridView1.Columns[1].HeaderText = "Amount to buy";

                dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
                new DataGridViewComboBoxColumn() { DataSource = resources }
            });
                dataGridView1.Columns[2].Name = "column3";
                dataGridView1.Columns[2].HeaderText = "Resource to pay";
                dataGridView1.Columns[2].ReadOnly = false;

                dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
                new DataGridViewNumericUpDownColumn() { Maximum = 1000000000, Minimum = -1000000000, Increment = 1, DecimalPlaces = 0 }
            });
                dataGridView1.Columns[3].Name = "column4";
                dataGridView1.Columns[3].HeaderText = "Amount to pay";

                rowIndex = 0;
                // For an element buying 50 BERRIES at 2 GOLD, the row reads BERRIES, 50, GOLD, 2.
                foreach (JObject info in Config.Get<JArray>("isBuying")) {
                    dataGridView1.Rows.Add();
                    dataGridView1[0, rowIndex].Value = (string)info["ResourceMaxAmount"]["Resource"];
                    dataGridView1[1, rowIndex].Value = (string)info["ResourceMaxAmount"]["Quantity"];
                    dataGridView1[2, rowIndex].Value = (string)info["UnitPrice"]["Resource"];
                    dataGridView1[3, rowIndex].Value = (string)info["UnitPrice"]["Quantity"];
                    rowIndex++;
                }
            }

            //Checks if we are on the "isSelling" node of a village
            else if (Enumerable.Last(Config.ActivePathArray) == "isSelling") {
                dataGridView1.Columns.Clear();
                dataGridView1.AllowUserToAddRows = true;

                resources = new List<string>();
                foreach (JProperty resource in Config.Profiles[Config.ActiveProfile]["resources"]) {
                    resources.Add(resource.Name);
                }

                dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
                new DataGridViewComboBoxColumn() { DataSource = resources }
            });
                dataGridView1.Columns[0].Name = "column1";
                dataGridView1.Columns[0].HeaderText = "Resource to sell";
                dataGridView1.Columns[0].ReadOnly = false;

                dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
                new DataGridViewNumericUpDownColumn() { Maximum = 1000000000, Minimum = -1000000000, Increment = 1, DecimalPlaces = 0 }
            });
                dataGridView1.Columns[1].Name = "column2";
                dataGridView1.Columns[1].HeaderText = "Amount to sell";

                dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
                new DataGridViewComboBoxColumn() { DataSource = resources }
            });
                dataGridView1.Columns[2].Name = "column3";
                dataGridView1.Columns[2].HeaderText = "Resource to pay";
                dataGridView1.Columns[2].ReadOnly = false;

                dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
                new DataGridViewNumericUpDownColumn() { Maximum = 1000000000, Minimum = -1000000000, Increment = 1, DecimalPlaces = 0 }
            });
                dataGridView1.Columns[3].Name = "column4";
                dataGridView1.Columns[3].HeaderText = "Amount to pay";

                rowIndex = 0;
                foreach (JObject info in Config.Get<JArray>("isSelling")) {
                    dataGridView1.Rows.Add();
                    dataGridView1[0, rowIndex].Value = (string)info["ResourceMaxAmount"]["Resource"];
                    dataGridView1[1, rowIndex].Value = (string)info["ResourceMaxAmount"]["Quantity"];
                    dataGridView1[2, rowIndex].Value = (string)info["UnitPrice"]["Resource"];
                    dataGridView1[3, rowIndex].Value = (string)info["UnitPrice"]["Quantity"];
                    rowIndex++;
                }
            }

            //Clears the table if we are not on a valid node
            else {
                // A node matched by none of the tests gets an empty grid. The handlers are still
                // attached again below.
                dataGridView1.Columns.Clear();
            }
            #endregion
            // Sizes every column to its widest cell, header included, once all rows are in.
            dataGridView1.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
            // Attached again only after the grid is complete, so from here on each user edit
            // reaches Config.Update.
            dataGridView1.CellValueChanged += DataGridView1_CellValueChanged;
            dataGridView1.CurrentCellDirtyStateChanged += DataGridView1_CurrentCellDirtyStateChanged;
        }

        /// <summary>
        /// Rebuilds the whole tree from Config.Profiles. Main and Profiles sit at the top. Each
        /// profile holds Balancing (with Territory Taxes and one Territory n per entry, Territory
        /// Prices, Starting Tile Requirements and Migration), Resources, Trading Villages with
        /// three children per village, Buildings with their parts and cost nodes, and Building
        /// Functions. Node keys are the JSON keys DataGridPopulator tests for, while the text is a
        /// readable label. Clearing the tree drops the current selection and expansion.
        /// </summary>
        void TreePopulator() {
            treeView1.Nodes.Clear();
            treeView1.Nodes.Add("main", "Main");
            treeView1.Nodes.Add("profiles", "Profiles");
            foreach (string key in Config.Profiles.Keys) {
                // Nodes.Add returns the new node, so this one chain adds the profile node, its
                // Balancing child and Territory Taxes under that.
                treeView1.Nodes["profiles"].Nodes.Add(key, key).Nodes.Add("balancing", "Balancing").Nodes.Add("territoryTaxes", "Territory Taxes");
                // Territories are numbered from 1 in array order, matching the branch that
                // subtracts one to index territoryTaxes.
                int territoryIndex = 1;
                foreach (JArray territory in Config.Profiles[key]["balancing"]["territoryTaxes"]) {
                    treeView1.Nodes["profiles"].Nodes[key].Nodes["balancing"].Nodes["territoryTaxes"].Nodes.Add("territory " + territoryIndex, "Territory " + territoryIndex);
                    territoryIndex++;
                }
                treeView1.Nodes["profiles"].Nodes[key].Nodes["balancing"].Nodes.Add("territoryPrice", "Territory Prices");
                treeView1.Nodes["profiles"].Nodes[key].Nodes["balancing"].Nodes.Add("startingTileRequirement", "Starting Tile Requirements");
                treeView1.Nodes["profiles"].Nodes[key].Nodes["balancing"].Nodes.Add("migration", "Migration");
                treeView1.Nodes["profiles"].Nodes[key].Nodes.Add("resources", "Resources");
                // TreeNodeCollection looks keys up without regard to case, so "Profiles" finds the
                // node added with the key "profiles".
                treeView1.Nodes["Profiles"].Nodes[key].Nodes.Add("tradingVillages", "Trading Villages");
                foreach (JProperty village in Config.Profiles[key]["tradingVillages"]) {
                    treeView1.Nodes["profiles"].Nodes[key].Nodes["tradingVillages"].Nodes.Add(village.Name, village.Name);
                    treeView1.Nodes["profiles"].Nodes[key].Nodes["tradingVillages"].Nodes[village.Name].Nodes.Add("isBuying", "Is Buying");
                    treeView1.Nodes["profiles"].Nodes[key].Nodes["tradingVillages"].Nodes[village.Name].Nodes.Add("isSelling", "Is Selling");
                    treeView1.Nodes["profiles"].Nodes[key].Nodes["tradingVillages"].Nodes[village.Name].Nodes.Add("unlockCost", "Unlock Cost");
                }
                treeView1.Nodes["profiles"].Nodes[key].Nodes.Add("buildings", "Buildings");
                foreach (JProperty building in Config.Profiles[key]["buildings"]) {
                    treeView1.Nodes["profiles"].Nodes[key].Nodes["buildings"].Nodes.Add(building.Name, building.Name);
                    // A building without buildingParts gets a node with no children. Each part
                    // always gets the four cost nodes, and gets the function nodes only when it
                    // has buildingFunction.
                    if (((JObject)building.Value).ContainsKey("buildingParts")) {
                        foreach (JProperty buildingPart in Config.Profiles[key]["buildings"][building.Name]["buildingParts"]) {
                            treeView1.Nodes["profiles"].Nodes[key].Nodes["buildings"].Nodes[building.Name].Nodes.Add(buildingPart.Name, buildingPart.Name);
                            treeView1.Nodes["profiles"].Nodes[key].Nodes["buildings"].Nodes[building.Name].Nodes[buildingPart.Name].Nodes.Add("upfront", "Upfront");
                            treeView1.Nodes["profiles"].Nodes[key].Nodes["buildings"].Nodes[building.Name].Nodes[buildingPart.Name].Nodes.Add("maintenance", "Maintenance");
                            treeView1.Nodes["profiles"].Nodes[key].Nodes["buildings"].Nodes[building.Name].Nodes[buildingPart.Name].Nodes.Add("buildingCost", "Construction Cost");
                            treeView1.Nodes["profiles"].Nodes[key].Nodes["buildings"].Nodes[building.Name].Nodes[buildingPart.Name].Nodes.Add("splendor", "Splendor");
                            if (((JObject)buildingPart.Value).ContainsKey("buildingFunction")) {
                                treeView1.Nodes["profiles"].Nodes[key].Nodes["buildings"].Nodes[building.Name].Nodes[buildingPart.Name].Nodes.Add("buildingFunction", "Building Function");
                                treeView1.Nodes["profiles"].Nodes[key].Nodes["buildings"].Nodes[building.Name].Nodes[buildingPart.Name].Nodes["buildingFunction"].Nodes.Add("functionList", "Function List");
                            }
                        }
                    }
                }
                treeView1.Nodes["profiles"].Nodes[key].Nodes.Add("buildingFunctions", "Building Functions");
                treeView1.Nodes["profiles"].Nodes[key].Nodes["buildingFunctions"].Nodes.Add("globalFunctionList", "Global Function List");
            }
            // Orders sibling nodes alphabetically by their text rather than in the order they were
            // added.
            treeView1.Sort();
        }

        /// <summary>
        /// Save commits the pending cell first, then writes the config, then closes the form, with
        /// no prompt.
        /// </summary>
        private void SaveExitToolStripMenuItem_Click(object sender, EventArgs e) {
            // A tick or pick still pending in the current cell is committed first, so it is saved too.
            dataGridView1.EndEdit();
            // Writes every change made since the last save, including edits not yet saved by a
            // click.
            Config.Save();
            Close();
        }

        /// <summary>
        /// Keeps the migration grid's two wave rows in step, since immigrationWave is stored either
        /// empty or as two numbers, so both bounds share one Use Default state. If the array is
        /// empty and either box was cleared, both are cleared and both values start at 0 and become
        /// editable. If it holds two numbers and either box was ticked, both are ticked and both
        /// values emptied. The handlers are detached meanwhile so these forced changes do not
        /// re-enter this method.
        /// </summary>
        private void DataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e) {
            if (Enumerable.Last(Config.ActivePathArray) == "migration") {
                // Read before Config.Update below, so this is the stored state from before the
                // edit that raised the event.
                if (Config.Get<JArray>("immigrationWave").Count() == 0) {
                    if (!Convert.ToBoolean(dataGridView1[2, 0].Value) || !Convert.ToBoolean(dataGridView1[2, 1].Value)) {
                        dataGridView1.CellValueChanged -= DataGridView1_CellValueChanged;
                        dataGridView1.CurrentCellDirtyStateChanged -= DataGridView1_CurrentCellDirtyStateChanged;
                        dataGridView1[2, 0].Value = false;
                        dataGridView1[2, 1].Value = false;
                        dataGridView1[1, 0].Value = 0;
                        dataGridView1[1, 1].Value = 0;
                        dataGridView1[1, 0].ReadOnly = false;
                        dataGridView1[1, 1].ReadOnly = false;
                        dataGridView1.CellValueChanged += DataGridView1_CellValueChanged;
                        dataGridView1.CurrentCellDirtyStateChanged += DataGridView1_CurrentCellDirtyStateChanged;
                    }
                }
                if (Config.Get<JArray>("immigrationWave").Count() == 2) {
                    if (Convert.ToBoolean(dataGridView1[2, 0].Value) || Convert.ToBoolean(dataGridView1[2, 1].Value)) {
                        dataGridView1.CellValueChanged -= DataGridView1_CellValueChanged;
                        dataGridView1.CurrentCellDirtyStateChanged -= DataGridView1_CurrentCellDirtyStateChanged;
                        dataGridView1[2, 0].Value = true;
                        dataGridView1[2, 1].Value = true;
                        dataGridView1[1, 0].Value = null;
                        dataGridView1[1, 1].Value = null;
                        dataGridView1[1, 0].ReadOnly = true;
                        dataGridView1[1, 1].ReadOnly = true;
                        dataGridView1.CellValueChanged += DataGridView1_CellValueChanged;
                        dataGridView1.CurrentCellDirtyStateChanged += DataGridView1_CurrentCellDirtyStateChanged;
                    }
                }
            }
            // Runs for every value change on every node, with the whole row collection rather than
            // the one changed cell.
            Config.Update(dataGridView1.Rows);
        }

        /// <summary>
        /// SelectedCells[0] is taken as the cell being edited. For check boxes and pick lists,
        /// committing right away raises CellValueChanged at once instead of when the user leaves
        /// the cell. Other cell types commit when the edit ends.
        /// </summary>
        private void DataGridView1_CurrentCellDirtyStateChanged(object sender, EventArgs e) {
            //Triggers the cell edit event when the combo box selection is changed
            if (dataGridView1.SelectedCells[0].GetType() == typeof(DataGridViewCheckBoxCell) || dataGridView1.SelectedCells[0].GetType() == typeof(DataGridViewComboBoxCell)) {
                dataGridView1.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        /// <summary>
        /// Only pick-list cells show a ComboBox editor; numeric and text editors are left as they
        /// open.
        /// </summary>
        private void DataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e) {
            // Mono's combo editor bound to its column's DataSource starts on the list's first entry,
            // which leaving the cell would save, so it is set to the cell's own value.
            if (e.Control is ComboBox comboBox) comboBox.SelectedItem = dataGridView1.CurrentCell.Value;
        }

        /// <summary>
        /// Acts only on button cells below the header row, where RowIndex is at least 0. The node
        /// on the active path chooses the action: add or remove a territory, add or remove a
        /// village, add, import, remove or export a profile, or reset all building functions.
        /// Config.Save runs after every content click, button or not, so these changes reach disk
        /// at once.
        /// </summary>
        private void DataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e) {
            if (((DataGridView)sender).Columns[e.ColumnIndex] is DataGridViewButtonColumn && e.RowIndex >= 0) {
                //Checks if the click happened the territory taxes node

                if (Enumerable.Last(Config.ActivePathArray) == "territoryTaxes") {
                    //Checks if we click the "add" button
                    if (e.ColumnIndex == 0) {
                        //Adds a new territory to the JSON
                        JArray info = Config.Get<JArray>("territoryTaxes");
                        // A new territory is an array of resource and amount objects, starting
                        // with GOLD at quantity 0. Adding the parsed array to info makes it one
                        // new element.
                        info.Add(JsonConvert.DeserializeObject("[{\"Resource\":\"GOLD\",\"Quantity\":0}]"));
                        Config.Profiles[Config.ActiveProfile]["balancing"]["territoryTaxes"] = info;
                        //Adds the new territory into the TreeView
                        treeView1.Nodes["profiles"].Nodes[Config.ActiveProfile].Nodes["balancing"].Nodes["territoryTaxes"].Nodes.Add("territory " + Config.Get<JArray>("territoryTaxes").Count(), "Territory " + Config.Get<JArray>("territoryTaxes").Count());

                    }
                    //Checks if click the "remove" button
                    else if (e.ColumnIndex == 1) {
                        // Acts only when at least one territory node exists. The last JSON element
                        // and the last tree node are removed together, so Territory n in the tree
                        // stays element n-1 of the array.
                        if (treeView1.Nodes["profiles"].Nodes[Config.ActiveProfile].Nodes["balancing"].Nodes["territoryTaxes"].Nodes.Count >= 1) {
                            //Removes the last territory from the JSON
                            Config.Profiles[Config.ActiveProfile]["balancing"]["territoryTaxes"].Last().Remove();
                            //Removes the last territory from the TreeView
                            treeView1.Nodes["profiles"].Nodes[Config.ActiveProfile].Nodes["balancing"].Nodes["territoryTaxes"].Nodes.RemoveAt(treeView1.Nodes["profiles"].Nodes[Config.ActiveProfile].Nodes["balancing"].Nodes["territoryTaxes"].Nodes.Count - 1);
                        }
                    }

                }

                //Checks if the clicking happened on the "tradingVillages" node
                else if (Enumerable.Last(Config.ActivePathArray) == "tradingVillages") {
                    //Checks if we are clicking on the "add" button
                    if (e.ColumnIndex == 0) {
                        //Adds a new village into the JSON
                        JObject info = new JObject();
                        // info starts as an empty object and takes the existing villages only when
                        // there are any, so a profile without villages gets a fresh object written
                        // back.
                        if (Config.Profiles[Config.ActiveProfile]["tradingVillages"].HasValues) {
                            info = Config.Get<JObject>("tradingVillages");
                        }
                        // The new village key is "village" plus the count after the add, or the
                        // next number still free when a removed village left that one taken. For
                        // example, with two existing villages it is "village3". The tree node key
                        // below is built from the same number, so the two match.
                        int villageNumber = info.Count + 1;
                        while (info.ContainsKey("village" + villageNumber)) villageNumber++;
                        // A new village starts with replenish 1, KINGDOM allegiance, an unlock
                        // cost of 20 PLANK, buying up to 50 BERRIES at 2 GOLD each and selling up
                        // to 100 TOOL at 10 GOLD each.
                        info.Add(new JProperty("village" + villageNumber, JsonConvert.DeserializeObject("{\"replenish\":1,\"allegiance\":\"KINGDOM\",\"unlockCost\":[{\"Resource\":\"PLANK\",\"Quantity\":20}],\"isBuying\":[{\"ResourceMaxAmount\":{\"Resource\":\"BERRIES\",\"Quantity\":50},\"UnitPrice\":{\"Resource\":\"GOLD\",\"Quantity\":2}}],\"isSelling\":[{\"ResourceMaxAmount\":{\"Resource\":\"TOOL\",\"Quantity\":100},\"UnitPrice\":{\"Resource\":\"GOLD\",\"Quantity\":10}}]}")));
                        Config.Profiles[Config.ActiveProfile]["tradingVillages"] = info;
                        //Adds a new village tree item into the TreeView
                        treeView1.Nodes["profiles"].Nodes[Config.ActiveProfile].Nodes["tradingVillages"].Nodes.Add("village" + villageNumber, "Village " + villageNumber);
                        //Adds each tree village Node into the TreeView
                        treeView1.Nodes["profiles"].Nodes[Config.ActiveProfile].Nodes["tradingVillages"].Nodes["village" + villageNumber].Nodes.Add("isBuying", "Is Buying");
                        // The three child keys match the ones TreePopulator gives every village,
                        // so the new village's nodes lead to the same grids.
                        treeView1.Nodes["profiles"].Nodes[Config.ActiveProfile].Nodes["tradingVillages"].Nodes["village" + villageNumber].Nodes.Add("isSelling", "Is Selling");
                        treeView1.Nodes["profiles"].Nodes[Config.ActiveProfile].Nodes["tradingVillages"].Nodes["village" + villageNumber].Nodes.Add("unlockCost", "Unlock Cost");
                    }
                }

                //Checks if the clicking happened on any other village node
                else if (Config.ActiveVillage != "") {
                    // Reached by a button click on a node with an active village that the earlier
                    // tests did not catch. On these grids the only such button is the village
                    // row's Remove. Confirming removes the village's property from the profile's
                    // tradingVillages object.
                    if (MessageBox.Show("Are you sure you want to delete this village?", "Confirm Delete!!", MessageBoxButtons.YesNo) == DialogResult.Yes) {
                        ((JObject)Config.Profiles[Config.ActiveProfile]["tradingVillages"]).Property(Config.ActiveVillage).Remove();
                        // Removing the node makes Mono select the next node, which can be in another
                        // profile and changes the active path, so the parent is found first.
                        TreeNode villages = treeView1.Nodes["profiles"].Nodes[Config.ActiveProfile].Nodes["tradingVillages"];
                        //Removes the village tree node from the TreeView
                        villages.Nodes.RemoveAt(villages.Nodes.IndexOfKey(Config.ActiveVillage));
                        // The parent is selected so the grid no longer shows the removed village.
                        treeView1.SelectedNode = villages;
                    }
                }

                //Checks if we are on the profiles node
                else if (Enumerable.Last(Config.ActivePathArray) == "profiles" && e.ColumnIndex == 0) {

                    // The new profile is numbered by the count after the add, or the next number
                    // still free when a removed profile left that one taken.
                    int profileNumber = Config.Profiles.Count + 1;
                    while (Config.Profiles.ContainsKey("profile " + profileNumber)) profileNumber++;
                    //Adds new profile to the main file
                    ((JArray)Config.Main["profiles"]).Add("profile " + profileNumber);
                    //Creates an empty file
                    File.CreateText("config/profiles/profile " + profileNumber + ".json").Close();
                    //Copies the default vanilla profile into the new file
                    try {
                        // Relative paths resolve against the working directory. A failure here
                        // only shows its message; the profile is still added to Main and to the
                        // dictionary.
                        using (StreamWriter sw = new StreamWriter("config/profiles/profile " + profileNumber + ".json"))
                        {
                            // The file gets the serialized vanilla entry of the dictionary. The
                            // in-memory copy below is a deep clone of DefaultVanillaProfile, so
                            // edits to the new profile never reach that template.
                            sw.Write(JsonConvert.SerializeObject(Config.Profiles["vanilla"]));
                        }
                    }
                    catch (Exception error) {
                        MessageBox.Show(error.Message);
                    }

                    //Copies the default vanilla profile into the profiles dictionary
                    Config.Profiles.Add("profile " + profileNumber, (JObject)Config.DefaultVanillaProfile.DeepClone());

                    //Updates the whole treeView
                    TreePopulator();
                    treeView1.Nodes["profiles"].Expand();
                    treeView1.Nodes["profiles"].Nodes["profile " + profileNumber].Expand();
                    treeView1.SelectedNode = treeView1.Nodes["profiles"].Nodes["profile " + profileNumber];
                    Config.Save();

                }

                //Checks if we are on the profiles node and import is clicked
                else if (Enumerable.Last(Config.ActivePathArray) == "profiles" && e.ColumnIndex == 1) {
                    OpenFileDialog file = new OpenFileDialog();

                    if (file.ShowDialog() == DialogResult.OK) {
                        // A failed import puts these back, so nothing of it is left behind.
                        Dictionary<string, JObject> profilesBefore = new Dictionary<string, JObject>(Config.Profiles);
                        JToken profilesListBefore = Config.Main["profiles"];
                        try {
                            //reads the contents of the new profile file and adds it into the profiles dictionary
                            StreamReader sr = new StreamReader(file.FileName);

                            //Gets the name of the new file without the .json extension
                            string profileName = (file.FileName.Split(Path.DirectorySeparatorChar).Last()).Split(".".ToCharArray())[0];

                            //Actually adds the new profile
                            JObject newprofile;
                            // The whole file is parsed before the Add, so a malformed file fails
                            // while Config.Profiles is still unchanged.
                            using (sr) newprofile = JsonConvert.DeserializeObject<JObject>(sr.ReadToEnd());
                            // Add throws if the name is already present. The catch below turns
                            // that into its own message, and since the failed Add changed nothing,
                            // no restore is needed.
                            Config.Profiles.Add(profileName, newprofile);
                            // An older file is upgraded before the tree is built from it.
                            Config.UpdateProfileVersion();

                            //Updates the Main.json profiles array to account for the new profile
                            string newProfilesList = "[";
                            foreach (string profile in Config.Main["profiles"]) {
                                newProfilesList = newProfilesList + "\"" + profile + "\",";
                            }
                            newProfilesList = newProfilesList + "\"" + profileName + "\"]";
                            Config.Main["profiles"] = JsonConvert.DeserializeObject<JArray>(newProfilesList);

                            //Updates the program's tree state and copies the imported file into the local file system,
                            //the last step that can fail, so a failed import never leaves the file behind
                            TreePopulator();
                            // File.Copy does not overwrite, so a file of that name already in the
                            // profiles folder makes the import fail and be undone.
                            File.Copy(file.FileName, "config/profiles/" + profileName + ".json");
                            // Selecting the imported profile raises BeforeSelect, so the grid
                            // shows its row.
                            treeView1.SelectedNode = treeView1.Nodes["profiles"].Nodes[profileName];
                            Config.Save();
                        }
                        //Catches the exeption if the app does not have permission to view the file
                        catch (System.Security.SecurityException error) {
                            MessageBox.Show("Security error.\n\n" +
                                        "Error message: " + error.Message +
                                        "\n\nDetails:\n\n" + error.StackTrace);
                        }
                        //Catches anything else bad that could happen
                        catch (Exception error) {
                            string errorMessage = "";
                            // This matches the text that the Dictionary's duplicate-key exception starts
                            // with, so the user gets a readable message.
                            if (error.Message.StartsWith("An item with the same key has already been added.")) {
                                errorMessage = "A profile with the same name already exist.\n\nTry renaming the file you are importing";
                            }
                            else {
                                // Any other failure puts back the dictionary and the list saved
                                // before the try, rebuilds the tree from them and selects the
                                // Profiles node.
                                errorMessage = error.Message;
                                Config.Profiles = profilesBefore;
                                Config.Main["profiles"] = profilesListBefore;
                                TreePopulator();
                                treeView1.SelectedNode = treeView1.Nodes["profiles"];
                            }
                            MessageBox.Show(errorMessage);
                        }
                    }
                }

                //Checks if we are on a specific profile node and "remove" is clicked
                else if (Config.ActiveProfile != "" && Config.ActivePathArray.Length == 2 && e.ColumnIndex == 1) {
                    // The profile named active in Main cannot be removed. Any other one is dropped
                    // from the dictionary, its file is deleted, and Main's list is rebuilt without
                    // it.
                    if (Config.Main["activeProfile"].Value<string>() != Config.ActiveProfile) {
                        if (MessageBox.Show("Are you sure you want to delete this profile?", "Confirm Delete!!", MessageBoxButtons.YesNo) == DialogResult.Yes) {
                            //Delete the profile by removing it from the dictionary and removing it from the available profiles list in Main.json
                            Config.Profiles.Remove(Config.ActiveProfile);
                            File.Delete("config/profiles/" + Config.ActiveProfile + ".json");
                            // Built as JSON text like the import list, then the trailing comma is
                            // cut. If no name remains the text is just "[", the cut leaves "", and
                            // appending "]" gives "]", which is replaced with "[]". Keeping
                            // vanilla out of ["vanilla","p2"] instead yields ["vanilla"].
                            string newProfilesList = "[";
                            foreach (string profile in Config.Main["profiles"]) {
                                if (profile != Config.ActiveProfile) {
                                    newProfilesList = newProfilesList + "\"" + profile + "\",";
                                }
                            }
                            //Removes the last "," that is added by foreach loop
                            newProfilesList = newProfilesList.Remove(newProfilesList.Length - 1, 1);
                            newProfilesList += "]";
                            if (newProfilesList == "]") {
                                newProfilesList = "[]";
                            }
                            Config.Main["profiles"] = JsonConvert.DeserializeObject<JArray>(newProfilesList);
                            //Updates the program's tree state
                            treeView1.Nodes["profiles"].Nodes.Remove(treeView1.Nodes["profiles"].Nodes[Config.ActiveProfile]);
                            treeView1.SelectedNode = treeView1.Nodes["profiles"];
                        }
                    }
                    else {
                        MessageBox.Show("Can not delete the currently active profile!");
                    }
                }

                //Checks if we are on a specific profile node and "export" is clicked
                else if (Config.ActiveProfile != "" && Config.ActivePathArray.Length == 2 && e.ColumnIndex == 2) {
                    // Copies the profile's file as it stands on disk into the chosen folder under
                    // the same name. File.Copy does not overwrite, so an existing file there shows
                    // the error message instead.
                    if (folderBrowserDialog1.ShowDialog() == DialogResult.OK) {

                        //Copies the selected profile to the new destination
                        try {
                            File.Copy("config/profiles/" + Config.ActiveProfile + ".json", folderBrowserDialog1.SelectedPath + "/" + Config.ActiveProfile + ".json");
                            MessageBox.Show("Export succesfull");
                        }
                        catch (Exception error) {
                            MessageBox.Show(error.Message);
                        }
                    }
                }

                //Checks if we are on the buildingFunctions node
                //We are making buttons to set buildings into the function specified
                else if (Enumerable.Last(Config.ActivePathArray) == "buildingFunctions") {
                    // Row 0 sets each listed building part's active function to its vanilla name.
                    // The names do not always follow the part name: the gathering camp gets
                    // BERRY_TABLE and the market stalls get FOOD, GOODS and LUXURY_MARKET. Each
                    // listed building and part is indexed directly, so each has to exist in the
                    // profile. Parts not listed keep their current function.
                    if (e.ColumnIndex == 0 && e.RowIndex == 0) {
                        //Sets all buildings to their vanilla function
                        Config.Profiles[Config.ActiveProfile]["buildings"]["BUILDING_BAKERY"]["buildingParts"]["BUILDING_PART_BAKERY"]["buildingFunction"]["activeFunction"] = "BUILDING_FUNCTION_BAKERY";
                        Config.Profiles[Config.ActiveProfile]["buildings"]["BUILDING_BLACKSMITH"]["buildingParts"]["BUILDING_PART_BLACKSMITH"]["buildingFunction"]["activeFunction"] = "BUILDING_FUNCTION_BLACKSMITH";
                        Config.Profiles[Config.ActiveProfile]["buildings"]["BUILDING_CHEESE_MAKER"]["buildingParts"]["BUILDING_PART_CHEESE_MAKER"]["buildingFunction"]["activeFunction"] = "BUILDING_FUNCTION_CHEESE_MAKER";
                        Config.Profiles[Config.ActiveProfile]["buildings"]["BUILDING_COAL_HUT"]["buildingParts"]["BUILDING_PART_COAL_HUT"]["buildingFunction"]["activeFunction"] = "BUILDING_FUNCTION_COAL_HUT";
                        Config.Profiles[Config.ActiveProfile]["buildings"]["BUILDING_COOPERAGE"]["buildingParts"]["BUILDING_PART_COOPERAGE"]["buildingFunction"]["activeFunction"] = "BUILDING_FUNCTION_COOPERAGE";
                        Config.Profiles[Config.ActiveProfile]["buildings"]["BUILDING_DAIRY_FARM"]["buildingParts"]["BUILDING_PART_DAIRY_FARM"]["buildingFunction"]["activeFunction"] = "BUILDING_FUNCTION_DAIRY_FARM";
                        Config.Profiles[Config.ActiveProfile]["buildings"]["BUILDING_FISHING_HUT"]["buildingParts"]["BUILDING_PART_FISHING_HUT"]["buildingFunction"]["activeFunction"] = "BUILDING_FUNCTION_FISHING_HUT";
                        Config.Profiles[Config.ActiveProfile]["buildings"]["BUILDING_FORESTER"]["buildingParts"]["BUILDING_PART_FORESTER"]["buildingFunction"]["activeFunction"] = "BUILDING_FUNCTION_FORESTER";
                        Config.Profiles[Config.ActiveProfile]["buildings"]["BUILDING_GATHERING_CAMP"]["buildingParts"]["BUILDING_PART_GATHERING_CAMP"]["buildingFunction"]["activeFunction"] = "BUILDING_FUNCTION_BERRY_TABLE";
                        Config.Profiles[Config.ActiveProfile]["buildings"]["BUILDING_GRANARY"]["buildingParts"]["BUILDING_PART_GRANARY"]["buildingFunction"]["activeFunction"] = "BUILDING_FUNCTION_GRANARY";
                        Config.Profiles[Config.ActiveProfile]["buildings"]["BUILDING_HUNTERS_HUT"]["buildingParts"]["BUILDING_PART_HUNTERS_HUT"]["buildingFunction"]["activeFunction"] = "BUILDING_FUNCTION_HUNTERS_HUT";
                        Config.Profiles[Config.ActiveProfile]["buildings"]["BUILDING_IRON_MINE"]["buildingParts"]["BUILDING_PART_IRON_MINE"]["buildingFunction"]["activeFunction"] = "BUILDING_FUNCTION_IRON_MINE";
                        Config.Profiles[Config.ActiveProfile]["buildings"]["BUILDING_IRON_SMELTER"]["buildingParts"]["BUILDING_PART_IRON_SMELTER"]["buildingFunction"]["activeFunction"] = "BUILDING_FUNCTION_IRON_SMELTER";
                        Config.Profiles[Config.ActiveProfile]["buildings"]["MONUMENT_MARKET"]["buildingParts"]["BUILDING_PART_MARKET_FOOD_STALL"]["buildingFunction"]["activeFunction"] = "BUILDING_FUNCTION_FOOD_MARKET";
                        Config.Profiles[Config.ActiveProfile]["buildings"]["MONUMENT_MARKET"]["buildingParts"]["BUILDING_PART_MARKET_GOODS_STALL"]["buildingFunction"]["activeFunction"] = "BUILDING_FUNCTION_GOODS_MARKET";
                        Config.Profiles[Config.ActiveProfile]["buildings"]["MONUMENT_MARKET"]["buildingParts"]["BUILDING_PART_MARKET_LUXURY_STALL"]["buildingFunction"]["activeFunction"] = "BUILDING_FUNCTION_LUXURY_MARKET";
                        Config.Profiles[Config.ActiveProfile]["buildings"]["BUILDING_SAWMILL"]["buildingParts"]["BUILDING_PART_SAWMILL"]["buildingFunction"]["activeFunction"] = "BUILDING_FUNCTION_SAWMILL";
                        Config.Profiles[Config.ActiveProfile]["buildings"]["BUILDING_SHEEP_FARM"]["buildingParts"]["BUILDING_PART_SHEEP_FARM"]["buildingFunction"]["activeFunction"] = "BUILDING_FUNCTION_SHEEP_FARM";
                        Config.Profiles[Config.ActiveProfile]["buildings"]["BUILDING_STONECUTTER_CAMP"]["buildingParts"]["BUILDING_PART_STONECUTTER_CAMP"]["buildingFunction"]["activeFunction"] = "BUILDING_FUNCTION_STONECUTTER_CAMP";
                        Config.Profiles[Config.ActiveProfile]["buildings"]["BUILDING_TAILOR_WORKSHOP"]["buildingParts"]["BUILDING_PART_TAILOR_WORKSHOP"]["buildingFunction"]["activeFunction"] = "BUILDING_FUNCTION_TAILOR_WORKSHOP";
                        Config.Profiles[Config.ActiveProfile]["buildings"]["BUILDING_STONEMASON_HUT"]["buildingParts"]["BUILDING_PART_STONEMASON"]["buildingFunction"]["activeFunction"] = "BUILDING_FUNCTION_STONEMASON_HUT";
                        Config.Profiles[Config.ActiveProfile]["buildings"]["BUILDING_VINEYARD"]["buildingParts"]["BUILDING_PART_VINEYARD"]["buildingFunction"]["activeFunction"] = "BUILDING_FUNCTION_VINEYARD";
                        Config.Profiles[Config.ActiveProfile]["buildings"]["BUILDING_WAREHOUSE"]["buildingParts"]["BUILDING_PART_WAREHOUSE"]["buildingFunction"]["activeFunction"] = "BUILDING_FUNCTION_WAREHOUSE";
                        Config.Profiles[Config.ActiveProfile]["buildings"]["BUILDING_WEAPONSMITH"]["buildingParts"]["BUILDING_PART_WEAPONSMITH"]["buildingFunction"]["activeFunction"] = "BUILDING_FUNCTION_WEAPONSMITH";
                        Config.Profiles[Config.ActiveProfile]["buildings"]["BUILDING_WEAVER_HUT"]["buildingParts"]["BUILDING_PART_WEAVER_HUT"]["buildingFunction"]["activeFunction"] = "BUILDING_FUNCTION_WEAVER_HUT";
                        Config.Profiles[Config.ActiveProfile]["buildings"]["BUILDING_WELL"]["buildingParts"]["BUILDING_PART_WELL"]["buildingFunction"]["activeFunction"] = "BUILDING_FUNCTION_WELL";
                        Config.Profiles[Config.ActiveProfile]["buildings"]["BUILDING_WHEAT_FARM"]["buildingParts"]["BUILDING_PART_WHEAT_FARM"]["buildingFunction"]["activeFunction"] = "BUILDING_FUNCTION_WHEAT_FARM";
                        Config.Profiles[Config.ActiveProfile]["buildings"]["BUILDING_WINDMILL"]["buildingParts"]["BUILDING_PART_WINDMILL"]["buildingFunction"]["activeFunction"] = "BUILDING_FUNCTION_WINDMILL";
                        Config.Profiles[Config.ActiveProfile]["buildings"]["BUILDING_WOODCUTTER_CAMP"]["buildingParts"]["BUILDING_PART_WOODCUTTER_CAMP"]["buildingFunction"]["activeFunction"] = "BUILDING_FUNCTION_WOODCUTTER";
                    }
                    else if (e.ColumnIndex == 0 && e.RowIndex == 1) {
                        //Sets all buildings to their assignable function
                        foreach (JProperty building in Config.Profiles[Config.ActiveProfile]["buildings"]) {
                            // Buildings without buildingParts, and parts without buildingFunction,
                            // are skipped.
                            if (((JObject)building.Value).ContainsKey("buildingParts")) {
                                // For every part that has buildingFunction, the active function
                                // becomes FE_BUILDING_FUNCTION_ASSIGNABLE plus the part name
                                // without its first two pieces. This is the same rule
                                // DataGridPopulator uses for its pick list, so
                                // BUILDING_PART_MARKET_FOOD_STALL gets
                                // FE_BUILDING_FUNCTION_ASSIGNABLE_MARKET_FOOD_STALL.
                                foreach (JProperty buildingPart in Config.Profiles[Config.ActiveProfile]["buildings"][building.Name]["buildingParts"]) {
                                    string buildingName = "";
                                    string[] nameParts = buildingPart.Name.Split("_".ToCharArray());
                                    int index = 0;
                                    foreach (string part in nameParts) {
                                        if (index > 1) {
                                            buildingName += "_" + part;
                                        }
                                        index++;
                                    }
                                    if (((JObject)buildingPart.Value).ContainsKey("buildingFunction"))
                                        buildingPart.Value["buildingFunction"]["activeFunction"] = "FE_BUILDING_FUNCTION_ASSIGNABLE" + buildingName;
                                }
                            }
                        }
                    }
                }
            }
            // Saves after every content click, on any node, whether or not a button was hit.
            Config.Save();
        }

        /// <summary>
        /// On a right-click, function list grids get the check and uncheck menu, and territory
        /// price, starting tile and single territory grids get the delete-rows menu. Other grids,
        /// such as upfront costs, get no menu. The menu opens at the click point, given relative to
        /// the grid.
        /// </summary>
        private void DataGridView1_MouseUp(object sender, MouseEventArgs e) {
            if (e.Button == MouseButtons.Right) {
                if (Enumerable.Last(Config.ActivePathArray) == "functionList" || Enumerable.Last(Config.ActivePathArray) == "globalFunctionList") {
                    functionsContextMenuStrip.Show(dataGridView1, e.Location);
                }
                if (Enumerable.Last(Config.ActivePathArray) == "startingTileRequirement" || Enumerable.Last(Config.ActivePathArray) == "territoryPrice" || Regex.IsMatch(Enumerable.Last(Config.ActivePathArray), "^territory [0-9]+$")) {
                    rowsContextMenuStrip.Show(dataGridView1, e.Location);
                }
            }
        }

        /// <summary>
        /// Ticks column 1 on every row not already ticked. Each change raises CellValueChanged,
        /// which passes all rows to Config.Update, so ticking n rows makes n updates. RefreshEdit
        /// then reloads the cell being edited so it shows its new value.
        /// </summary>
        private void CheckAllToolStripMenuItem_Click(object sender, EventArgs e) {
            foreach (DataGridViewRow row in dataGridView1.Rows) {
                if (!Convert.ToBoolean(row.Cells[1].Value)) {
                    row.Cells[1].Value = true;
                }
            }
            dataGridView1.RefreshEdit();
        }

        /// <summary>
        /// A function counts as infinite when its name contains "INFINITE"; every other name counts
        /// as vanilla. Only vanilla rows not yet ticked are changed.
        /// </summary>
        private void CheckVanillaFunctionsToolStripMenuItem_Click(object sender, EventArgs e) {
            foreach (DataGridViewRow row in dataGridView1.Rows) {
                if (!row.Cells[0].Value.ToString().Contains("INFINITE") && !Convert.ToBoolean(row.Cells[1].Value)) {
                    row.Cells[1].Value = true;
                }
            }
            dataGridView1.RefreshEdit();
        }

        /// <summary>
        /// Ticks only rows whose function name contains "INFINITE" and that are not ticked yet.
        /// </summary>
        private void CheckInfiniteFunctionsToolStripMenuItem_Click(object sender, EventArgs e) {
            foreach (DataGridViewRow row in dataGridView1.Rows) {
                if (row.Cells[0].Value.ToString().Contains("INFINITE") && !Convert.ToBoolean(row.Cells[1].Value)) {
                    row.Cells[1].Value = true;
                }
            }
            dataGridView1.RefreshEdit();
        }

        /// <summary>
        /// Clears every ticked box in column 1, raising one CellValueChanged per change.
        /// </summary>
        private void UncheckAllToolStripMenuItem_Click(object sender, EventArgs e) {
            foreach (DataGridViewRow row in dataGridView1.Rows) {
                if (Convert.ToBoolean(row.Cells[1].Value)) {
                    row.Cells[1].Value = false;
                }
            }
            dataGridView1.RefreshEdit();
        }

        /// <summary>
        /// Clears only ticked rows whose name lacks "INFINITE".
        /// </summary>
        private void UncheckVanillaFunctionsToolStripMenuItem_Click(object sender, EventArgs e) {
            foreach (DataGridViewRow row in dataGridView1.Rows) {
                if (!row.Cells[0].Value.ToString().Contains("INFINITE") && Convert.ToBoolean(row.Cells[1].Value)) {
                    row.Cells[1].Value = false;
                }
            }
            dataGridView1.RefreshEdit();
        }

        /// <summary>
        /// Clears only ticked rows whose name contains "INFINITE".
        /// </summary>
        private void UncheckInfiniteFunctionsToolStripMenuItem_Click(object sender, EventArgs e) {
            foreach (DataGridViewRow row in dataGridView1.Rows) {
                if (row.Cells[0].Value.ToString().Contains("INFINITE") && Convert.ToBoolean(row.Cells[1].Value)) {
                    row.Cells[1].Value = false;
                }
            }
            dataGridView1.RefreshEdit();
        }

        /// <summary>
        /// Only whole selected rows count, so rows are chosen by their headers. Removing rows
        /// raises no CellValueChanged, which is why Config.Update is called here, once, with the
        /// rows that remain. The new-row placeholder is skipped because it cannot be removed.
        /// </summary>
        private void DeleteSelectedRowsToolStripMenuItem_Click(object sender, EventArgs e) {
            if (dataGridView1.SelectedRows.Count > 0) {
                foreach (DataGridViewRow row in dataGridView1.SelectedRows) {
                    if (row != null && !row.IsNewRow) {
                        dataGridView1.Rows.Remove(row);
                    }
                }
                Config.Update(dataGridView1.Rows);
            }
            else {
                MessageBox.Show("Please select a row");
            }
        }
    }
}
