/*
 * Loads, holds and navigates the editor's JSON configuration as shared static state. Load must run
 * first: it reads the embedded default profiles, creates config/mainConfig.json and any missing
 * profile files under config/profiles, and parses them into Main and Profiles. SetActivePath turns
 * a selected tree node's dotted name path into the active profile, village, building and building
 * part that the rest of the editor reads. UpdateMainVersion migrates Main's settings forward one
 * version step at a time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Fiery_Essential_Config_Editor_2
{
    public partial class Config
    {
        /// <summary>
        /// Parsed contents of config/mainConfig.json, including the "profiles" name list and
        /// "version"; empty until Load reads the file.
        /// </summary>
        public static JObject Main;
        public static string[] ActivePathArray;
        /// <summary>
        /// Parsed profile files keyed by profile name, filled by Load in the order of Main's
        /// "profiles" list.
        /// </summary>
        public static Dictionary<string, JObject> Profiles;
        public static JObject DefaultVanillaProfile;
        public static JObject DefaultCreativeProfile;
        /// <summary>
        /// The dotted path of the selected node; for building parts it has the extra
        /// "buildingParts" segment that the tree node path lacks.
        /// </summary>
        public static string ActivePath;
        public static string ActiveProfile;
        public static string ActiveVillage;
        public static string ActiveBuilding;
        public static string ActiveBuildingPart;
        public static Form1 form;

        /// <summary>
        /// Segment 0 is the tree root and segment 1 the profile name; every Active* field is
        /// cleared first so that no value from an earlier selection survives a shorter path.
        /// </summary>
        internal static void SetActivePath(TreeNode node)
        {
            ActivePath = GetKeyPath(node);
            ActiveBuilding = "";
            ActiveBuildingPart = "";
            ActiveVillage = "";
            ActiveProfile = "";
            ActivePathArray = ActivePath.Split('.');
            if (ActivePathArray.Count() > 1)
            {
                ActiveProfile = ActivePathArray[1];
                if (ActivePathArray.Count() > 2)
                {
                    if (ActivePathArray[2] == "tradingVillages")
                    {
                        if (ActivePathArray.Count() > 3) ActiveVillage = ActivePathArray[3];
                    }
                    else if (ActivePathArray[2] == "buildings")
                    {
                        if (ActivePathArray.Count() > 3)
                        {
                            ActiveBuilding = ActivePathArray[3];
                            if (ActivePathArray.Count() > 4)
                            {
                                // "buildingParts" goes in before the part name, the fifth segment,
                                // and nowhere else, e.g. "root.vanilla.buildings.hall.roof" becomes
                                // "root.vanilla.buildings.hall.buildingParts.roof".
                                ActivePath = string.Join(".", ActivePathArray.Take(4)) + ".buildingParts." + string.Join(".", ActivePathArray.Skip(4));
                                // This reads the array before it is split again, so index 4 is
                                // still the part name; after the new split index 4 holds
                                // "buildingParts".
                                ActiveBuildingPart = ActivePathArray[4];
                                // Splitting again keeps ActivePathArray in step with the rewritten
                                // ActivePath.
                                ActivePathArray = ActivePath.Split('.');
                            }
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Joins node names from the root down with dots, e.g. a node "hall" under "buildings"
        /// under "vanilla" under "root" gives "root.vanilla.buildings.hall".
        /// </summary>
        internal static string GetKeyPath(TreeNode node)
        {
            if (node.Parent == null)
            {
                return node.Name;
            }
            return GetKeyPath(node.Parent) + "." + node.Name;
        }

        /// <summary>
        /// Main and Profiles are replaced at the start, so calling Load again discards earlier
        /// in-memory edits.
        /// </summary>
        internal static void Load(Form1 form1)
        {
            form = form1;
            Main = new JObject();
            Profiles = new Dictionary<string, JObject>();
            try
            {
                // The shipped default profiles are embedded in the program as vanilla.json and
                // creative.json.
                using (StreamReader vanillaReader = new StreamReader(typeof(Config).Assembly.GetManifestResourceStream("vanilla.json")))
                    DefaultVanillaProfile = JsonConvert.DeserializeObject<JObject>(vanillaReader.ReadToEnd());
                using (StreamReader creativeReader = new StreamReader(typeof(Config).Assembly.GetManifestResourceStream("creative.json")))
                    DefaultCreativeProfile = JsonConvert.DeserializeObject<JObject>(creativeReader.ReadToEnd());
                if (!Directory.Exists("config/profiles")) Directory.CreateDirectory("config/profiles");
                string json;
                if (!File.Exists("config/mainConfig.json"))
                {
                    try
                    {
                        // Creates an empty file; the writer below then fills it with the default
                        // main settings.
                        File.CreateText("config/mainConfig.json").Close();
                        using (StreamWriter mainConfigWriter = new StreamWriter("config/mainConfig.json"))
                        {
                            mainConfigWriter.Write("{\"villagerNames\":true,\"profiles\":[\"vanilla\",\"creative\"],\"version\":\"0.6\",\"activeProfile\":\"vanilla\",\"welcomeEvent\":true,\"addResourceQuest\":true,\"restoreBackup\":true}");
                        }
                    }
                    catch (Exception ex)
                    {
                        // After this message the read below still runs and throws if the file is
                        // missing, which the outer catch reports.
                        MessageBox.Show(ex.Message);
                    }
                }
                using (StreamReader mainConfigReader = new StreamReader("config/mainConfig.json"))
                {
                    json = mainConfigReader.ReadToEnd();
                }
                Main = JsonConvert.DeserializeObject<JObject>(json);

                if (!File.Exists("config/profiles/creative.json"))
                {
                    try
                    {
                        File.CreateText("config/profiles/creative.json").Close();
                        using (StreamWriter creativeWriter = new StreamWriter("config/profiles/creative.json"))
                        {
                            // Writes the shipped creative defaults.
                            creativeWriter.Write(JsonConvert.SerializeObject(DefaultCreativeProfile));
                            // This changes only Main in memory; mainConfig.json on disk is not
                            // rewritten here.
                            if (!Main["profiles"].Values<string>().Contains("creative"))
                            {
                                // Rebuilds the list as JSON text with "creative" appended, e.g.
                                // ["vanilla"] becomes ["vanilla","creative"].
                                string newProfilesList = "[";
                                foreach (string profile in Main["profiles"])
                                {
                                    newProfilesList += "\"" + profile + "\",";
                                }
                                newProfilesList += "\"creative\"]";
                                Main["profiles"] = JsonConvert.DeserializeObject<JArray>(newProfilesList);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                }
                // Any listed profile without a file is created from the vanilla defaults;
                // creative.json already exists by this point.
                foreach (string profileName in Main["profiles"].Children())
                {
                    if (!File.Exists("config/profiles/" + profileName + ".json"))
                    {
                        try
                        {
                            File.CreateText("config/profiles/" + profileName + ".json").Close();
                            using (StreamWriter profileWriter = new StreamWriter("config/profiles/" + profileName + ".json"))
                            {
                                profileWriter.Write(JsonConvert.SerializeObject(DefaultVanillaProfile));
                            }
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                        }
                    }
                    using (StreamReader profileReader = new StreamReader("config/profiles/" + profileName + ".json"))
                    {
                        json = profileReader.ReadToEnd();
                    }
                    JObject profileJSON = JsonConvert.DeserializeObject<JObject>(json);
                    // A name listed twice keeps the first parsed copy.
                    if (!Profiles.ContainsKey(profileName.ToString()))
                    {
                        Profiles.Add(profileName.ToString(), profileJSON);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure not caught above stops loading at that point, so Profiles may hold
                // only the profiles read so far.
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// The checks run in order and the second reads the updated version, so "0.4" becomes "0.6"
        /// in one call; other versions are left alone.
        /// </summary>
        internal static void UpdateMainVersion()
        {
            if (Main["version"].Value<string>() == "0.4")
            {
                // Version 0.4 settings get restoreBackup set to false.
                Main["restoreBackup"] = false;
                Main["version"] = "0.5";
            }
            if (Main["version"].Value<string>() == "0.5")
            {
                // Drops settings that version 0.6 no longer keeps in the main settings.
                Main.Remove("creativeHappiness");
                Main.Remove("creativeBuildings");
                Main.Remove("fountain");
                Main["version"] = "0.6";
            }
        }
    }
}
