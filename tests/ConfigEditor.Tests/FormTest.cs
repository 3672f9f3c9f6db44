using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Xunit;
using Fiery_Essential_Config_Editor_2;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace ConfigEditor.Tests
{
    /// <summary>
    /// Each test runs in its own working folder with no backup in the home folder, and drives the
    /// real Form1 through its tree, grid and menus.
    /// </summary>
    public abstract class FormTest : IDisposable
    {
        /// <summary>The backup folder that Config.Save writes under the home folder.</summary>
        protected static readonly string Backup = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "/Fiery Essential configuration backup";
        protected readonly string Work = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        protected Form1 Editor;
        protected TreeView Tree;
        protected DataGridView Grid;
        protected readonly List<string> Messages = new List<string>();

        protected FormTest()
        {
            if (Directory.Exists(Backup)) Directory.Delete(Backup, true);
            Directory.CreateDirectory(Work);
            Directory.SetCurrentDirectory(Work);
        }

        /// <summary>Copies Data/NAME into the working folder.</summary>
        protected void Seed(string name)
        {
            string from = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", name);
            foreach (string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
            {
                string to = Path.Combine(Work, file.Substring(from.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(to));
                File.Copy(file, to);
            }
        }

        /// <summary>Starts the program the way Program does: a new Form1, shown.</summary>
        protected void Start()
        {
            Editor = new Form1();
            Editor.Show();
            Tree = Field<TreeView>("treeView1");
            Grid = Field<DataGridView>("dataGridView1");
        }

        protected T Field<T>(string name) =>
            (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Editor);

        /// <summary>Selects the tree node found by its keys from the root.</summary>
        protected void Open(params string[] keys)
        {
            TreeNodeCollection nodes = Tree.Nodes;
            TreeNode node = null;
            foreach (string key in keys)
            {
                node = nodes[key];
                nodes = node.Nodes;
            }
            Tree.SelectedNode = node;
        }

        /// <summary>
        /// Clicks a button cell: the mouse goes down on it, the grid's own CellContentClick runs,
        /// then the mouse goes up.
        /// </summary>
        protected void Click(int column, int row)
        {
            Rectangle cell = Grid.GetCellDisplayRectangle(column, row, false);
            MouseEventArgs mouse = new MouseEventArgs(MouseButtons.Left, 1, cell.X + cell.Width / 2, cell.Y + cell.Height / 2, 0);
            Raise(Grid, "OnMouseDown", mouse);
            Raise(Grid, "OnCellContentClick", new DataGridViewCellEventArgs(column, row));
            Raise(Grid, "OnMouseUp", mouse);
        }

        /// <summary>Raises an event through the control's own protected On... method.</summary>
        protected static void Raise(Control control, string method, EventArgs e) =>
            control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null)
                .Invoke(control, new object[] { e });

        /// <summary>
        /// Answers the next dialog of this form type (Mono's DialogForm or MessageBoxForm): a timer
        /// started before the click finds it among the open forms and acts on it.
        /// </summary>
        protected void Answer(string formType, Action<Form> answer)
        {
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == formType && f.Visible);
                if (dialog == null) return;
                timer.Stop();
                answer(dialog);
            };
            timer.Start();
        }

        /// <summary>Presses the dialog's button with this text.</summary>
        protected static void Press(Form dialog, string text) =>
            dialog.Controls.OfType<Button>().Single(b => b.Text == text).PerformClick();

        /// <summary>Answers the next message box by pressing its button; its text goes into Messages.</summary>
        protected void Reply(string button) =>
            Answer("MessageBoxForm", dialog =>
            {
                Messages.Add((string)dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog));
                Press(dialog, button);
            });

        /// <summary>Compares by value: Assert.Equal compares JTokens only as nested collections.</summary>
        protected static void AssertJson(string expected, JToken actual) =>
            Assert.True(JToken.DeepEquals(JToken.Parse(expected), actual), "Expected " + expected + ", got " + actual);

        protected static JObject Read(string path) => JObject.Parse(File.ReadAllText(path));
        protected static JObject MainFile => Read("config/mainConfig.json");
        protected static JObject ProfileFile(string name) => Read("config/profiles/" + name + ".json");

        public void Dispose()
        {
            Editor?.Dispose();
            Directory.SetCurrentDirectory(Path.GetTempPath());
        }
    }
}
