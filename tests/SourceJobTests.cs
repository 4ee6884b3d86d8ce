using System.Windows.Forms;
using DVDVideoSoft.AppFx;
using DVDVideoSoft.Controls;
using Xunit;

namespace Free3DVideoMaker.Tests
{
    public class SourceJobTests
    {
        [Fact]
        public void OpeningASourceIntoEachSlotSetsTheRangeSelectors()
        {
            string left, right;
            // The left source has 40 frames (0 to 39) and the right 30 (0 to 29).
            using (Main main = TestSupport.OpenBoth(TestSupport.NewFolder(), 40, 30, out left, out right))
            {
                VDWrapper engine = TestSupport.Get<VDWrapper>(main, "videoEngine");
                Assert.True(engine.IsBothMediaFilesOpened());
                Assert.Equal(right, engine.GetSecondMediaFileName());
                RangeSelector firstSource = TestSupport.Get<RangeSelector>(main, "firstRangeSelector");
                Assert.Equal(39, firstSource.Maximum);
                // Opening a source selects its whole range.
                Assert.Equal(39, firstSource.RangeTo);
                Assert.Equal(29, TestSupport.Get<RangeSelector>(main, "secondRangeSelector").RangeTo);
                Assert.True(TestSupport.Get<bool>(main, "isHintShown"));
                // Each slot's path is stored under its own setting.
                Assert.Equal(left, SettingsManager.GetInstance().GetProperty(SettingsKeysFx.LAST_OPENED, ""));
                Assert.Equal(right, SettingsManager.GetInstance().GetProperty(SettingsKeysFx.LAST_OPENED2, ""));

                // The compressor the user chose stays when the same left video is opened again.
                TestSupport.Set(main, "compressorOptions", new VDInterop.VDInteropDefs.MediaCompressorOptions { name = "Other" });
                // Opening the same left file again must not reset the compressor set just above.
                TestSupport.AnswerDialog(() => TestSupport.Get<Button>(main, "openFirstButton").PerformClick(), d => TestSupport.ChooseFile(d, left));
                Assert.Equal("Other", TestSupport.Get<VDInterop.VDInteropDefs.MediaCompressorOptions>(main, "compressorOptions").name);
                main.Close();
            }
        }


        [Fact]
        public void ARefusedFileLeavesTheSlotClosedAndACancelledChoiceChangesNothing()
        {
            string folder = TestSupport.NewFolder();
            string bad = System.IO.Path.Combine(folder, "movie.avi");
            // The file is text in a file named .avi, so opening it fails.
            System.IO.File.WriteAllText(bad, "RIFF....AVI LIST");
            using (Main main = TestSupport.ShowMain(folder))
            {
                VDWrapper engine = TestSupport.Get<VDWrapper>(main, "videoEngine");
                string caption = null;
                // Choosing the file inside the open dialog raises a message box, hence the nested
                // answer.
                TestSupport.AnswerDialog(() => TestSupport.Get<Button>(main, "openFirstButton").PerformClick(),
                    d => TestSupport.AnswerDialog(() => TestSupport.ChooseFile(d, bad), box => { caption = box.Text; box.Close(); }));
                Assert.Equal(main.Text, caption);
                Assert.False(engine.IsFirstMediaFileOpened());

                // Closing the dialog without a choice leaves both slots closed.
                TestSupport.AnswerDialog(() => TestSupport.Get<Button>(main, "openSecondButton").PerformClick(), d => d.Close());
                Assert.False(engine.IsAnyMediaFilesOpened());
                main.Close();
            }
        }

        [Fact]
        public void FrameSyncOpensTheOneSourceInBothSlotsFiveFramesOn()
        {
            string folder = TestSupport.NewFolder();
            string left = TestSupport.WriteY4m(folder, "left.y4m", 16, 8, 40);
            using (Main main = TestSupport.ShowMain(folder))
            {
                TestSupport.AnswerDialog(() => TestSupport.Get<Button>(main, "openFirstButton").PerformClick(), d => TestSupport.ChooseFile(d, left));
                // Sync opens the left file in the second slot as well, starting 5 frames on. The
                // second open button is disabled while sync is on.
                TestSupport.Get<CheckBox>(main, "syncCheckBox").Checked = true;
                VDWrapper engine = TestSupport.Get<VDWrapper>(main, "videoEngine");
                Assert.Equal(left, engine.GetSecondMediaFileName());
                Assert.Equal(5, TestSupport.Get<FrameInterval>(main, "secondInterval").StartFrame);
                Assert.Equal(5, TestSupport.Get<RangeSelector>(main, "secondRangeSelector").RangeFrom);
                Assert.False(TestSupport.Get<Button>(main, "openSecondButton").Enabled);
                main.Close();
            }
        }

        [Fact]
        public void SwapMovesEachSourceToTheOtherSideOnlyWithBothOpen()
        {
            string folder = TestSupport.NewFolder();
            string left, right;
            using (Main main = TestSupport.OpenBoth(folder, 40, 30, out left, out right))
            {
                VDWrapper engine = TestSupport.Get<VDWrapper>(main, "videoEngine");
                TestSupport.Get<Button>(main, "swapSourcesButton").PerformClick();
                Assert.True(TestSupport.Get<bool>(main, "areSourcesSwapped"));
                Assert.True(engine.IsSwap3DVideoSources());
                // Swapping moves the ranges too: the 40-frame source now sets the second
                // selector's maximum of 39.
                Assert.Equal(39, TestSupport.Get<RangeSelector>(main, "secondRangeSelector").Maximum);
                Assert.Equal(29, TestSupport.Get<RangeSelector>(main, "firstRangeSelector").Maximum);
                TestSupport.Get<Button>(main, "swapSourcesButton").PerformClick();
                Assert.False(engine.IsSwap3DVideoSources());

                // With only one source open, SwapSources leaves the flag unset.
                engine.CloseSecondMediaFile();
                TestSupport.Call(main, "SwapSources");
                Assert.False(TestSupport.Get<bool>(main, "areSourcesSwapped"));
                main.Close();
            }
        }

        [Fact]
        public void TheChosenAnaglyphMethodGoesToTheEngine()
        {
            using (Main main = TestSupport.ShowMain(TestSupport.NewFolder()))
            {
                ComboBox methods = TestSupport.Get<ComboBox>(main, "anaglyphMethodComboBox");
                methods.SelectedIndex = 2;
                // The engine receives the item's Id, not its index in the list.
                Assert.Equal(((AnaglyphMethod)methods.Items[2]).Id, TestSupport.Get<VDWrapper>(main, "videoEngine").GetCurrentAnaglyphMethod());
                main.Close();
            }
        }

        [Fact]
        public void MovingRangeEndsAndThePositionSetsIntervalsAndFrames()
        {
            string folder = TestSupport.NewFolder();
            string left, right;
            using (Main main = TestSupport.OpenBoth(folder, 40, 30, out left, out right))
            {
                VDWrapper engine = TestSupport.Get<VDWrapper>(main, "videoEngine");
                RangeSelector firstSource = TestSupport.Get<RangeSelector>(main, "firstRangeSelector");
                // The left range becomes 5 to 20 (16 frames) and the right becomes 3 to 29 (27
                // frames).
                firstSource.RangeFrom = 5;
                firstSource.RangeTo = 20;
                TestSupport.Get<RangeSelector>(main, "secondRangeSelector").RangeFrom = 3;
                FrameInterval first = TestSupport.Get<FrameInterval>(main, "firstInterval");
                Assert.Equal(5, first.StartFrame);
                Assert.Equal(20, first.EndFrame);
                Assert.Equal(3, TestSupport.Get<FrameInterval>(main, "secondInterval").StartFrame);
                engine.RequestInputVideoFrameFromFirstSrc(30);
                // A request past the range end is clamped to 20.
                Assert.Equal(20, engine.GetCurrentInputVideoFrameFromFirstSrc());

                RangeSelector position = TestSupport.Get<RangeSelector>(main, "positionTrackBar");
                // The position bar spans the shorter range, 16 frames, so 0 to 15.
                Assert.Equal(15, position.Maximum);
                position.Position = 4;
                // Position 4 maps to the left range start plus 4: 5 + 4 = 9. The left selector
                // follows it.
                Assert.Equal(9, engine.GetCurrentInputVideoFrameFromFirstSrc());
                Assert.Equal(9, firstSource.Position);
                main.Close();
            }
        }

        [Fact]
        public void TheFramesMenuLaysOutCopiesAndShowsFileInformation()
        {
            string folder = TestSupport.NewFolder();
            string left, right;
            using (Main main = TestSupport.OpenBoth(folder, 40, 30, out left, out right))
            {
                PictureBox firstBox = TestSupport.Get<PictureBox>(main, "firstFramePictureBox");
                PictureBox outputBox = TestSupport.Get<PictureBox>(main, "outputFramePictureBox");
                PictureBox secondBox = TestSupport.Get<PictureBox>(main, "secondFramePictureBox");
                TableLayoutPanel table = TestSupport.Get<TableLayoutPanel>(main, "framesTableLayoutPanel");
                TestSupport.Get<ToolStripMenuItem>(main, "showOutputFrameMenuItem").PerformClick();
                // Lets the table lay out before the boxes are measured.
                Application.DoEvents();
                Assert.False(firstBox.Visible || secondBox.Visible);
                AssertSideBySide(table, outputBox);
                TestSupport.Get<ToolStripMenuItem>(main, "showSecondInputAndOutputMenuItem").PerformClick();
                Application.DoEvents();
                Assert.False(firstBox.Visible);
                AssertSideBySide(table, outputBox, secondBox);

                // Keeping the aspect ratio undocks the box so its size can differ from the cell's.
                TestSupport.Get<ToolStripMenuItem>(main, "keepAspectRatioMenuItem").PerformClick();
                Assert.True(TestSupport.Get<bool>(main, "keepFrameAspectRatio"));
                Assert.Equal(DockStyle.None, outputBox.Dock);
                TestSupport.Get<ToolStripMenuItem>(main, "showFrameBordersMenuItem").PerformClick();
                Assert.Equal(BorderStyle.None, outputBox.BorderStyle);

                TestSupport.Get<ToolStripMenuItem>(main, "copyFirstInputFrameMenuItem").PerformClick();
                TestSupport.Get<ToolStripMenuItem>(main, "copyOutputFrameMenuItem").PerformClick();
                TestSupport.Get<ToolStripMenuItem>(main, "copyScreenshotsMenuItem").PerformClick();
                Assert.True(Clipboard.ContainsImage());

                string shownName = null;
                TestSupport.AnswerDialog(() => TestSupport.Get<ToolStripMenuItem>(main, "secondSourceInformationMenuItem").PerformClick(),
                    d => { shownName = ((FileInformationForm)d).InformationListView.Items[0].SubItems[1].Text; d.Close(); });
                Assert.Equal(right, shownName);
                main.Close();
            }
        }

        /// <summary>
        /// The frames lie inside the table side by side in that order, each as wide as its share.
        /// </summary>
        private static void AssertSideBySide(TableLayoutPanel table, params PictureBox[] boxes)
        {
            // Integer division plus rounding in the table layout is why each width, margins
            // included, may be off by 1.
            int share = table.ClientSize.Width / boxes.Length;
            for (int i = 0; i < boxes.Length; i++)
            {
                Assert.True(boxes[i].Visible);
                Assert.True(boxes[i].Left >= 0 && boxes[i].Top >= 0 && boxes[i].Right <= table.ClientSize.Width && boxes[i].Bottom <= table.ClientSize.Height);
                Assert.InRange(boxes[i].Width + boxes[i].Margin.Horizontal, share - 1, share + 1);
                if (i > 0)
                    Assert.True(boxes[i - 1].Right <= boxes[i].Left);
            }
        }

        [Fact]
        public void ResizingTheWindowRelaysTheFrames()
        {
            string folder = TestSupport.NewFolder();
            string left, right;
            using (Main main = TestSupport.OpenBoth(folder, 40, 30, out left, out right))
            {
                PictureBox output = TestSupport.Get<PictureBox>(main, "outputFramePictureBox");
                int width = output.Width;
                main.Width += 300;
                // Lets the layout run after the resize before the width is read.
                Application.DoEvents();
                Assert.True(output.Width > width);
                main.Close();
            }
        }
    }
}
