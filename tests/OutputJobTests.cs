using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DVDVideoSoft.AppFx;
using Xunit;

namespace Free3DVideoMaker.Tests
{
    public class OutputJobTests
    {

        /// <summary>
        /// Pumps messages because the action is reset on the UI thread. There is no timeout, so a
        /// conversion that never ends hangs the test.
        /// </summary>
        private static void WaitForConversion(Main main)
        {
            while (TestSupport.Get<Defs.ActionType>(main, "currentAction") != Defs.ActionType.None)
                Application.DoEvents();
        }

        /// <summary>
        /// Puts a script named xdg-open first on PATH that writes its argument to record, and gives
        /// back what PATH was.
        /// </summary>
        private static string RecordXdgOpen(string folder, string record)
        {
            string script = Path.Combine(folder, "xdg-open");
            // echo adds a newline, which is why the recorded text is compared with the path plus
            // "\n".
            File.WriteAllText(script, "#!/bin/sh\necho \"$1\" > '" + record + "'\n");
            // Waits for chmod so the script can run before it is put on PATH. This only works
            // where sh and chmod exist.
            using (Process chmod = Process.Start("chmod", "+x '" + script + "'"))
                chmod.WaitForExit();
            string systemPath = Environment.GetEnvironmentVariable("PATH");
            // Putting the folder first makes this script win over any xdg-open already on PATH.
            Environment.SetEnvironmentVariable("PATH", folder + Path.PathSeparator + systemPath);
            return systemPath;
        }

        [Fact]
        public void TheOutputPathComesFromTheBoxOrTheSaveDialogAndEnablesPlay()
        {
            string folder = TestSupport.NewFolder();
            using (Main main = TestSupport.ShowMain(folder))
            {
                TextBox path = TestSupport.Get<TextBox>(main, "outputPathTextBox");
                Button play = TestSupport.Get<Button>(main, "playOutputButton");
                // Play is enabled only for a path that exists. A path to a file not yet written
                // disables it again further down.
                string existing = TestSupport.WriteY4m(folder, "old.y4m", 8, 4, 1);
                path.Text = existing;
                Assert.Equal(existing, TestSupport.Get<string>(main, "outputFilePath"));
                Assert.True(play.Enabled);
                string opened = Path.Combine(folder, "opened.txt");
                string systemPath = RecordXdgOpen(folder, opened);
                try
                {
                    play.PerformClick();
                    // The script runs in another process, so this polls for up to 10 s (200 × 50
                    // ms). It waits for non-empty content because the file can exist before echo
                    // has written to it.
                    for (int wait = 0; wait < 200 && (!File.Exists(opened) || File.ReadAllText(opened).Length == 0); wait++)
                        Thread.Sleep(50);
                }
                finally
                {
                    // Restored in finally so later tests never run with the test folder on PATH.
                    Environment.SetEnvironmentVariable("PATH", systemPath);
                }
                Assert.Equal(existing + "\n", File.ReadAllText(opened));
                path.Text = Path.Combine(folder, "new.y4m");
                Assert.False(play.Enabled);

                string chosen = Path.Combine(folder, "chosen.y4m");
                // AnswerDialog performs the click and handles the save dialog it opens.
                TestSupport.AnswerDialog(() => TestSupport.Get<Button>(main, "browseOutputButton").PerformClick(), d => TestSupport.ChooseFile(d, chosen));
                Assert.Equal(chosen, path.Text);
                Assert.Equal(chosen, TestSupport.Get<string>(main, "outputFilePath"));
                main.Close();
            }
        }

        [Fact]
        public void ConvertWritesOneFrameForEachFrameOfTheChosenRange()
        {
            string folder = TestSupport.NewFolder();
            string left, right;
            using (Main main = TestSupport.OpenBoth(folder, 40, 30, out left, out right))
            {
                // Left frames 20 to 39 make 20 frames, and the right source's 30 frames are
                // longer. The shorter length gives 20 output frames.
                TestSupport.Get<DVDVideoSoft.Controls.RangeSelector>(main, "firstRangeSelector").RangeFrom = 20;
                // The made subfolder is not created by the test.
                string output = Path.Combine(folder, "made", "out.y4m");
                TestSupport.Get<TextBox>(main, "outputPathTextBox").Text = output;
                Button convert = TestSupport.Get<Button>(main, "convertButton");
                convert.PerformClick();
                WaitForConversion(main);

                byte[] written = File.ReadAllBytes(output);
                // The stream header ends at the first newline.
                int header = System.Array.IndexOf(written, (byte)'\n') + 1;
                Assert.StartsWith("YUV4MPEG2 W16 H8", Encoding.ASCII.GetString(written, 0, header));
                // Each frame is the 6-byte "FRAME\n" marker plus 4:2:0 planes of 16 × 8 × 3 / 2 =
                // 192 bytes. For 20 frames that is 20 × 198 = 3960 bytes.
                Assert.Equal(20 * (6 + 16 * 8 * 3 / 2), written.Length - header);
                // The first sample after the first frame marker must equal 20, the left range
                // start set above.
                Assert.Equal(20, written[header + 6]);
                // After a conversion the button text, progress bar and open buttons return to
                // their idle state.
                Assert.Equal("Convert", convert.Text);
                Assert.False(TestSupport.Get<ProgressBar>(main, "progressBar").Visible);
                Assert.True(TestSupport.Get<Button>(main, "openFirstButton").Enabled);

                // A source's own path as the output is refused and the source stays as it was.
                byte[] source = File.ReadAllBytes(right);
                TestSupport.Get<TextBox>(main, "outputPathTextBox").Text = right;
                // The refusal comes as a message box, which is closed here.
                TestSupport.AnswerDialog(() => { convert.PerformClick(); WaitForConversion(main); }, box => box.Close());
                Assert.Equal(source, File.ReadAllBytes(right));
                main.Close();
            }
        }

        [Fact]
        public void OptionsAreAppliedOnOkOnlyAndKeptForTheNextStart()
        {
            string folder = TestSupport.NewFolder();
            string left = TestSupport.WriteY4m(folder, "left.y4m", 16, 8, 10);
            using (Main main = TestSupport.ShowMain(folder))
            {
                Button options = TestSupport.Get<Button>(main, "optionsButton");
                TestSupport.AnswerDialog(() => options.PerformClick(), d =>
                {
                    OptionsForm form = (OptionsForm)d;
                    Assert.Equal("YUV4MPEG2", form.CompressorsList[0].name);
                    form.ShowImageFrameBorders = false;
                    // Cancel must leave the setting untouched: borders are still shown.
                    form.CancelButton.PerformClick();
                });
                Assert.True(TestSupport.Get<bool>(main, "showFrameBorders"));

                TestSupport.AnswerDialog(() => options.PerformClick(), d =>
                {
                    OptionsForm form = (OptionsForm)d;
                    form.ShowImageFrameBorders = false;
                    form.UsePreviousMainWindowPosition = true;
                    form.OpenLastInputFilesAtStarting = true;
                    // OK applies all three options at once.
                    form.AcceptButton.PerformClick();
                });
                Assert.False(TestSupport.Get<bool>(main, "showFrameBorders"));
                Assert.Equal(BorderStyle.None, TestSupport.Get<PictureBox>(main, "firstFramePictureBox").BorderStyle);
                TestSupport.AnswerDialog(() => TestSupport.Get<Button>(main, "openFirstButton").PerformClick(), d => TestSupport.ChooseFile(d, left));
                // The window is moved after the options are set, so the position is saved when it
                // closes.
                main.Location = new System.Drawing.Point(40, 30);
                main.Close();
            }

            // A second window in the same folder reads back the stored options: borders off, the
            // saved position, and the left file opened again.
            using (Main again = TestSupport.ShowMain(folder))
            {
                Assert.False(TestSupport.Get<bool>(again, "showFrameBorders"));
                Assert.Equal(new System.Drawing.Point(40, 30), again.Location);
                Assert.Equal(left, TestSupport.Get<VDWrapper>(again, "videoEngine").GetFirstMediaFileName());
                again.Close();
            }
        }

        [Fact]
        public void TheOptionsUpdateCheckAndLanguageReachTheMainWindow()
        {
            using (Main main = TestSupport.ShowMain(TestSupport.NewFolder()))
            {
                string answer = null;
                string culture = null;
                LocalizationManager localization = TestSupport.Get<LocalizationManager>(main, "locMgr");
                // Records the culture at the moment the change is raised.
                localization.CultureChanged += delegate { culture = localization.CurrentCulture; };
                TestSupport.AnswerDialog(() => TestSupport.Get<Button>(main, "optionsButton").PerformClick(), d =>
                {
                    Button update = (Button)TestSupport.Find(d, c => c is Button && c.Text == "Check for updates");
                    // The update check answers in a message box whose caption is the main window's
                    // text.
                    TestSupport.AnswerDialog(() => update.PerformClick(), box => { answer = box.Text; box.Close(); });
                    // The language box is the 5-item combo that is not the compressor list, which
                    // starts with YUV4MPEG2.
                    ComboBox languages = (ComboBox)TestSupport.Find(d, c => c is ComboBox && ((ComboBox)c).Items.Count == 5 && ((ComboBox)c).Items[0].ToString() != "YUV4MPEG2");
                    languages.SelectedIndex = 1;
                    // Setting SelectedIndex in code does not raise SelectionChangeCommitted, so
                    // the handler is called as a user choice would trigger it.
                    TestSupport.Call(languages, "OnSelectionChangeCommitted", System.EventArgs.Empty);
                    ((Form)d).CancelButton.PerformClick();
                });
                Assert.Equal(main.Text, answer);
                // Index 1 gives de-DE even though the dialog is cancelled, so the language applies
                // at once rather than on OK.
                Assert.Equal("de-DE", culture);
                main.Close();
            }
        }

        [Fact]
        public void F1ShowsTheHelp()
        {
            using (Main main = TestSupport.ShowMain(TestSupport.NewFolder()))
            {
                // Raises help as pressing F1 would.
                TestSupport.Call(main, "OnHelpRequested", new HelpEventArgs(System.Drawing.Point.Empty));
                Assert.NotNull(main.CurrentHelpForm);
                main.Close();
            }
        }

        [Fact]
        public void AConversionStopsOnASecondPressAndWhenTheWindowCloses()
        {
            string folder = TestSupport.NewFolder();
            // 640 × 480 over 200 frames keeps the conversion running long enough for the second
            // press to land mid-way.
            string big = TestSupport.WriteY4m(folder, "big.y4m", 640, 480, 200);
            // Not in using: the window is closed while busy, then disposed, before the folder is
            // deleted.
            Main main = TestSupport.ShowMain(folder);
            VDWrapper engine = TestSupport.Get<VDWrapper>(main, "videoEngine");
            TestSupport.AnswerDialog(() => TestSupport.Get<Button>(main, "openFirstButton").PerformClick(), d => TestSupport.ChooseFile(d, big));
            TestSupport.AnswerDialog(() => TestSupport.Get<Button>(main, "openSecondButton").PerformClick(), d => TestSupport.ChooseFile(d, big));
            string output = Path.Combine(folder, "out.y4m");
            TestSupport.Get<TextBox>(main, "outputPathTextBox").Text = output;
            Button convert = TestSupport.Get<Button>(main, "convertButton");

            convert.PerformClick();
            // Spins until the engine is busy, so the next press stops a running conversion instead
            // of starting one.
            while (!engine.IsBusy())
                System.Threading.Thread.Sleep(1);
            convert.PerformClick();
            WaitForConversion(main);
            // A stopped conversion leaves no output file behind.
            Assert.False(File.Exists(output));

            convert.PerformClick();
            while (!engine.IsBusy())
                System.Threading.Thread.Sleep(1);
            // Closing mid-conversion must stop the engine and also leave no output.
            main.Close();
            Assert.False(engine.IsStarted());
            Assert.False(File.Exists(output));
            main.Dispose();
            Directory.Delete(folder, true);
        }
    }
}
