using System.Linq;
using System.Windows.Forms;
using RennoTia.UserInterface;
using Xunit;

namespace RennoTia.Tests
{
    public class GUITests
    {
        [Fact]
        public void ButtonsCheckAndUpdateTheListedProducts()
        {
            using (TestInstall install = new TestInstall())
            {
                install.AddProduct("Scan");
                install.AddProduct("Viewer");
                GUI gui = new GUI();
                gui.Show();
                ListView list = gui.Controls.OfType<ListView>().Single();
                Button[] buttons = gui.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<Button>().ToArray();
                install.Commit("Scan", "Scan 2.0");
                install.Commit("Viewer", "Viewer 2.0");

                buttons.Single(b => b.Text == "Check for Updates").PerformClick();
                Assert.Equal(new[] { "Scan|Scan 1.0|Scan 2.0", "Viewer|Viewer 1.0|Viewer 2.0" }, Rows(list));

                list.Items[1].Checked = true;
                buttons.Single(b => b.Text == "Update Selected").PerformClick();
                Assert.Equal(new[] { "Scan|Scan 1.0|Scan 2.0", "Viewer|Viewer 2.0|Viewer 2.0" }, Rows(list));

                buttons.Single(b => b.Text == "Update All").PerformClick();
                Assert.Equal(new[] { "Scan|Scan 2.0|Scan 2.0", "Viewer|Viewer 2.0|Viewer 2.0" }, Rows(list));
                gui.Close();
            }
        }

        private static string[] Rows(ListView list)
        {
            return list.Items.Cast<ListViewItem>()
                .Select(item => string.Join("|", item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text)))
                .ToArray();
        }
    }
}
