/*
 * Runs the dialog as a user would: it loads the shared values, four fields are edited, OK is
 * clicked, and the standard slab is then run with whatever the dialog handed over.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SlabReinforcementTool.Example;
using Tekla.Structures.Dialog;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using Xunit;

namespace SlabReinforcementTool.Tests
{
    public class DialogTests
    {
        private static IEnumerable<Control> All(Control parent) => parent.Controls.Cast<Control>().SelectMany(c => All(c).Prepend(c));

        [Fact]
        public void HandsTheValuesToTheNextRunOnOkAndLeavesAnEmptiedFieldToItsDefault()
        {
            // Values is static and shared by every test, so it is emptied first; Size is seeded so
            // that emptying its field must remove it, which leaves the bars at the default 12.
            PluginFormBase.Values.Clear();
            PluginFormBase.Values["Size"] = "16";
            using (UserInterface dialog = new UserInterface())
            {
                // Show raises the load that copies Values into the tagged fields, so it has to
                // come before the edits, or the loaded values would overwrite them.
                dialog.Show();
                List<Control> controls = All(dialog).ToList();
                controls.Single(c => (string)c.Tag == "Size").Text = "";
                controls.Single(c => (string)c.Tag == "Spacing").Text = "500";
                ((ComboBox)controls.Single(c => (string)c.Tag == "DepthLocation")).SelectedIndex = 1;
                ((ComboBox)controls.Single(c => (string)c.Tag == "StartHook")).SelectedIndex = 3;
                controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
                Assert.False(dialog.Visible);
            }

            Assert.True(Program.Run(JobTests.Slab.Split('|'), PluginFormBase.Values));
            RebarGroup group = Model.Objects.OfType<RebarGroup>().Single();
            Point start = (Point)((Polygon)group.Polygons[0]).Points[0];
            // 492.25 is the 500 asked for, evened out to 8 equal spaces over the 3938 mm between
            // the outer bars at Y 31 and 3969; Z -157 and X 25 are the lower layer's values for
            // DepthLocation 1.
            Assert.Equal(new object[] { "12", 492.25, -157.0, 25.0, "HOOK_180_DEGREES" },
                         new object[] { group.Size, group.Spacings[0], start.Z, start.X, group.StartHook.ToString() });
        }
    }
}
