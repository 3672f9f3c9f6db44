using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ConfigEditor.Tests
{
    public class StartTests : FormTest
    {
        [Fact]
        public void StartShowsTheTreeAndMirrorsTheFilesIntoTheBackup()
        {
            Seed("start");
            Start();

            Assert.Equal(new[] { "Main", "Profiles" }, Tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.Equal(new[] { "creative", "vanilla" }, Tree.Nodes["profiles"].Nodes.Cast<TreeNode>().Select(n => n.Text));
            foreach (string file in new[] { "mainConfig.json", "profiles/vanilla.json", "profiles/creative.json" })
                Assert.Equal(File.ReadAllText("config/" + file), File.ReadAllText(Path.Combine(Backup, file)));
        }
    }
}
