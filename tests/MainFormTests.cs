using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DVDVideoSoft.Controls;
using Xunit;

namespace Free3DVideoMaker.Tests
{
    public class MainFormTests
    {
        [Fact]
        public void EveryControlIsPlacedAndLabelledFromTheResourcesAndTheEngineStarts()
        {
            using (Main main = TestSupport.ShowMain(TestSupport.NewFolder()))
            {
                Assert.Equal(new Size(800, 600), main.ClientSize);
                // Name and Text are checked separately, so renaming a control breaks the test as
                // well as relabelling it.
                Assert.Equal("s9608", main.Name);
                Button openFirst = TestSupport.Get<Button>(main, "openFirstButton");
                Assert.Equal(new Point(12, 12), openFirst.Location);
                Assert.Equal("Open left video...", openFirst.Text);
                Assert.Equal("s5114", openFirst.Name);
                Assert.Equal("Convert", TestSupport.Get<Button>(main, "convertButton").Text);
                Assert.False(TestSupport.Get<Button>(main, "spareButton").Visible);
                Assert.Equal(RangeSelector.SliderType.RangeTrackBar, TestSupport.Get<RangeSelector>(main, "positionTrackBar").Type);
                Assert.Same(TestSupport.Get<Panel>(main, "rangePanel"), TestSupport.Get<RangeSelector>(main, "firstRangeSelector").Parent);
                // Counts only top-level controls; adding or removing one changes this number.
                Assert.Equal(19, main.Controls.Count);
                // The control's name is the failure message, so a zero-sized control can be
                // identified.
                Assert.All(main.Controls.Cast<Control>(), c => Assert.False(c.Size.IsEmpty, c.Name));

                ContextMenuStrip menu = TestSupport.Get<ContextMenuStrip>(main, "framesContextMenu");
                // Separators have no text, so they are left out before counting the 17 items.
                ToolStripItem[] items = menu.Items.Cast<ToolStripItem>().Where(i => !(i is ToolStripSeparator)).ToArray();
                Assert.Equal(17, items.Length);
                Assert.All(items, i => Assert.False(string.IsNullOrEmpty(i.Text), i.Name));
                Assert.Equal("Show frame borders", TestSupport.Get<ToolStripMenuItem>(main, "showFrameBordersMenuItem").Text);

                // The engine runs from the moment the window is shown, and closing the window
                // stops it.
                Assert.True(TestSupport.Get<VDWrapper>(main, "videoEngine").IsStarted());
                ComboBox methods = TestSupport.Get<ComboBox>(main, "anaglyphMethodComboBox");
                Assert.Equal(5, methods.Items.Count);
                // Of the 5 methods, the one with Id 1 is selected by default.
                Assert.Equal(1, ((AnaglyphMethod)methods.SelectedItem).Id);
                // Convert stays disabled while no source is open.
                Assert.False(TestSupport.Get<Button>(main, "convertButton").Enabled);
                main.Close();
                Assert.False(TestSupport.Get<VDWrapper>(main, "videoEngine").IsStarted());
            }
        }
    }
}
