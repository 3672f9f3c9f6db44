/*
 * Copies the editor's settings between the config folder and a backup folder in the user's
 * Documents directory, and reads single settings out of the loaded JSON. Save writes Main and each
 * profile named in Main["profiles"] to config, then copies those fresh files into the backup.
 * RestoreConfig copies the backup back when Main's restoreBackup flag is set. Get resolves a
 * setting relative to ActivePath in Main or in one of the Profiles documents.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
namespace Fiery_Essential_Config_Editor_2
{
    public partial class Config
    {
        internal static void RestoreConfig()
        {
            if (Main.Value<bool>("restoreBackup") && Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"/Fiery Essential configuration backup"))
            {
                // All current profile files are deleted first, so profiles absent from the backup
                // do not survive the restore.
                File.Delete(@"config/mainConfig.json");
                foreach (var profile in Directory.GetFiles(@"config/profiles")) File.Delete(profile);
                File.Copy(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"/Fiery Essential configuration backup/" + @"mainConfig.json", @"config/mainConfig.json");
                // Each backup profile keeps its file name, taken as the last separator-delimited
                // segment of the path GetFiles returns.
                foreach (var profile in Directory.GetFiles(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"/Fiery Essential configuration backup/profiles")) File.Copy(profile, @"config/profiles/" + profile.Split(Path.DirectorySeparatorChar).Last());
            }
        }
        internal static void Save()
        {
            try
            {
                // An exception from any write here goes to the outer catch, so later profiles are
                // skipped, but the backup step below still runs.
                using (StreamWriter streamWriter = new StreamWriter(@"config/mainConfig.json")) streamWriter.Write(JsonConvert.SerializeObject(Main));
                foreach (string profile in Main["profiles"])
                {
                    try
                    {
                        if (!File.Exists(@"config/profiles/" + profile + ".json")) 
                            File.CreateText(@"config/profiles/" + profile + ".json").Close();
                    } catch (Exception ex) { MessageBox.Show(ex.Message); }
                    using (StreamWriter streamWriter = new StreamWriter(@"config/profiles/" + profile + ".json")) streamWriter.Write(JsonConvert.SerializeObject(Profiles[profile]));
                }
            }
            catch (Exception ex) { MessageBox.Show(ex.Message); }
            // The backup copies the files just written, so it must come after the writes above.
            // Existing backup files are deleted first because File.Copy without the overwrite flag
            // throws when the target exists.
            try
            {
                if (!Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"/Fiery Essential configuration backup")) Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"/Fiery Essential configuration backup");
                if (!Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"/Fiery Essential configuration backup/profiles")) Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"/Fiery Essential configuration backup/profiles");
                if (File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"/Fiery Essential configuration backup/" + @"mainConfig.json")) File.Delete(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"/Fiery Essential configuration backup/" + @"mainConfig.json");
                File.Copy(@"config/mainConfig.json", Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"/Fiery Essential configuration backup/" + @"mainConfig.json");
                foreach (string profile in Main["profiles"])
                {
                    // Errors are shown per profile, so one failed copy does not stop the remaining
                    // profiles from being backed up.
                    try
                    {
                        if (File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"/Fiery Essential configuration backup/profiles/" + profile + ".json")) File.Delete(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"/Fiery Essential configuration backup/profiles/" + profile + ".json");
                        File.Copy(@"config/profiles/" + profile + ".json", Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"/Fiery Essential configuration backup/profiles/" + profile + ".json");
                    }
                    catch (Exception ex) { MessageBox.Show(ex.Message); }
                }
            }
            catch (Exception ex) { MessageBox.Show(ex.Message); }
        }
        internal static T Get<T>(string _setting)
        {
            var path = ActivePath; JToken element = new JProperty("");
            // With ActivePath "main.general" and _setting "window.width", path becomes
            // "main.general.window" and the key looked up is "width".
            if (_setting.Contains(".")) //if setting is namespaced -> setting is in path segment
            {
                var path_parts = _setting.Split('.');
                _setting = path_parts.Last();
                foreach (var pathPart in path_parts.Take(path_parts.Length - 1)) path += "." + pathPart;
            }
            if (ActivePathArray[0] == "main")
            {
                path = Regex.Replace(path, "^main", "");
                element = Main.SelectToken(path);
            }
            else if (ActivePathArray[0] == "profiles")
            {
                // When ActivePathArray[1] is "p1", the path "profiles.p1.units.territory 2" loses
                // its territory suffix and prefix, leaving "units" to select inside that profile's
                // document.
                path = Regex.Replace(path, @"\.territory [0-9]+$", "");
                path = path.Replace("profiles." + ActivePathArray[1] + ".", "");
                element = Profiles[ActivePathArray[1]].SelectToken(path);
            }
            // If the element holds the key, its value is read as text and converted, so "true"
            // becomes a bool; a JArray request takes the array under the key instead. Otherwise
            // the element itself is converted to T.
            if (typeof(T) != typeof(JArray) && element.GetType() != typeof(JArray) && element[_setting] != null) return (T)Convert.ChangeType(element.Value<string>(_setting), typeof(T));
            if (typeof(T) == typeof(JArray) && element.GetType() != typeof(JArray) && element[_setting] != null) return (T)Convert.ChangeType(element.Value<JArray>(_setting), typeof(T));
            return element.ToObject<T>();
        }
    }
}
