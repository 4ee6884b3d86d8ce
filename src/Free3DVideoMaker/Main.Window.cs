using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using DVDVideoSoft.AppFx;
using DVDVideoSoft.Controls;
using DVDVideoSoft.Utils;
using Free3DVideoMaker.Defs;
using Free3DVideoMaker.VDInterop;
using Startup;
using ResM = DVDVideoSoft.Resources.ResourcesManager;

namespace Free3DVideoMaker
{
    public partial class Main : DvsMain
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button spareButton;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Label statusLabel;
        private System.Windows.Forms.Button optionsButton;
        private System.Windows.Forms.ComboBox anaglyphMethodComboBox;
        private System.Windows.Forms.Label outputCaptionLabel;
        private System.Windows.Forms.Label anaglyphMethodLabel;
        private System.Windows.Forms.Label firstSeparatorLabel;
        private System.Windows.Forms.Label secondSeparatorLabel;
        private System.Windows.Forms.Button browseOutputButton;
        private System.Windows.Forms.Button swapSourcesButton;
        private System.Windows.Forms.TextBox outputPathTextBox;
        private System.Windows.Forms.Button convertButton;
        private System.Windows.Forms.Button openSecondButton;
        private System.Windows.Forms.Button openFirstButton;
        private System.Windows.Forms.Panel rangePanel;
        private System.Windows.Forms.Label firstRangeLabel;
        private System.Windows.Forms.Label secondRangeLabel;
        private DVDVideoSoft.Controls.RangeSelector firstRangeSelector;
        private DVDVideoSoft.Controls.RangeSelector secondRangeSelector;
        private System.Windows.Forms.TableLayoutPanel framesTableLayoutPanel;
        private System.Windows.Forms.ContextMenuStrip framesContextMenu;
        private System.Windows.Forms.ToolStripMenuItem keepAspectRatioMenuItem;
        private System.Windows.Forms.ToolStripMenuItem alignCenterImagesMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showFrameBordersMenuItem;
        private System.Windows.Forms.ToolStripSeparator menuSeparator1;
        private System.Windows.Forms.ToolStripMenuItem firstSourceInformationMenuItem;
        private System.Windows.Forms.ToolStripMenuItem secondSourceInformationMenuItem;
        private System.Windows.Forms.ToolStripMenuItem outputInformationMenuItem;
        private System.Windows.Forms.ToolStripSeparator menuSeparator2;
        private System.Windows.Forms.ToolStripMenuItem showAllFramesMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showOutputFrameMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showFirstInputFrameMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showSecondInputFrameMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showFirstInputAndOutputMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showSecondInputAndOutputMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showFirstAndSecondInputMenuItem;
        private System.Windows.Forms.ToolStripSeparator menuSeparator3;
        private System.Windows.Forms.ToolStripMenuItem copyFirstInputFrameMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copySecondInputFrameMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyOutputFrameMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyScreenshotsMenuItem;
        private System.Windows.Forms.PictureBox secondFramePictureBox;
        private System.Windows.Forms.PictureBox firstFramePictureBox;
        private System.Windows.Forms.PictureBox outputFramePictureBox;
        private System.ComponentModel.BackgroundWorker conversionWorker;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.CheckBox syncCheckBox;
        private System.Windows.Forms.ToolStripSeparator menuSeparator4;
        private System.Windows.Forms.Button playOutputButton;
        private System.ComponentModel.BackgroundWorker previewWorker;
        private DVDVideoSoft.Controls.RangeSelector positionTrackBar;

        private readonly VDWrapper videoEngine;
        private readonly IntervalProcessor intervalProcessor;
        private FrameInterval firstInterval;
        private FrameInterval secondInterval;
        private VDInteropDefs.MediaFileOptions firstFileOptions;
        private VDInteropDefs.MediaFileOptions secondFileOptions;
        private VDInteropDefs.VideoStreamOptions firstVideoStreamOptions;
        private VDInteropDefs.VideoStreamOptions secondVideoStreamOptions;
        private List<VDInteropDefs.AudioStreamOptions> firstAudioStreams;
        private List<VDInteropDefs.AudioStreamOptions> secondAudioStreams;
        private VDInteropDefs.MediaCompressorOptions compressorOptions;
        private string firstFilePath;
        private string lastSecondInputFile;
        /// <summary>
        /// The output file's path (the path text box).
        /// </summary>
        private string outputFilePath;
        /// <summary>
        /// Keep the frames' aspect ratio.
        /// </summary>
        private bool keepFrameAspectRatio;
        private bool alignCenterImages;
        /// <summary>
        /// Show frame borders.
        /// </summary>
        private bool showFrameBorders;
        /// <summary>
        /// The sources are swapped: the first source shows on the second side.
        /// </summary>
        private bool areSourcesSwapped;
        private bool isFrameSyncChecked;
        private VideoFramesDisplayMethodType framesDisplayMethod;
        private bool usePreviousMainWindowPosition;
        private bool openLastInputFilesAtStart;
        /// <summary>
        /// Options were changed during a conversion and are applied when it ends.
        /// </summary>
        private bool settingsChanged;
        private ActionType currentAction;
        private readonly object syncLock;
        private ToolTip hintToolTip;
        private bool isHintShown;
        private string errorCaption;
        private readonly LocalizationManager locMgr;
        private Splash splash;
        /// <summary>
        /// The open dialog was shown for the second slot.
        /// </summary>
        private bool isOpeningSecondSource;

        public Main()
        {
            syncLock = new object();
            currentAction = ActionType.None;
            videoEngine = new VDWrapper();
            intervalProcessor = new IntervalProcessor();
            firstInterval = new FrameInterval();
            secondInterval = new FrameInterval();
            firstAudioStreams = new List<VDInteropDefs.AudioStreamOptions>();
            secondAudioStreams = new List<VDInteropDefs.AudioStreamOptions>();
            firstFilePath = "";
            lastSecondInputFile = "";
            outputFilePath = "";
            showFrameBorders = true;
            framesDisplayMethod = VideoFramesDisplayMethodType.DisplayAll;
            locMgr = new LocalizationManager();
            InitializeControls();
            // Read after InitializeControls, so error boxes carry the window's designed title.
            errorCaption = Text;
            // Registered only after the controls exist, so the localization manager sees all of
            // them.
            locMgr.Add(this);
        }

        public void SetSplash(Splash splash)
        {
            this.splash = splash;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// currentAction is read under syncLock because the closing and completion handlers also
        /// change it under the lock.
        /// </summary>
        private ActionType GetCurrentAction()
        {
            lock (syncLock)
            {
                return currentAction;
            }
        }

        /// <summary>
        /// Reads the options, starts the engine and fills the anaglyph methods from it. When the
        /// engine cannot start, the window says so and stays open with its engine-bound controls
        /// disabled.
        /// </summary>
        private void OnMainLoad(object sender, EventArgs e)
        {
            SettingsManager settings = SettingsManager.GetInstance();
            keepFrameAspectRatio = settings.GetProperty(SettingsKeysFx.KEEP_ASPECT_RATIO, false);
            alignCenterImages = settings.GetProperty(SettingsKeysFx.ALIGN_CENTER_IMAGES, false);
            showFrameBorders = settings.GetProperty(SettingsKeysFx.SHOW_FRAME_BORDERS, true);
            usePreviousMainWindowPosition = settings.GetProperty(SettingsKeysFx.USE_PREVIOUS_WINDOW_POSITION, false);
            openLastInputFilesAtStart = settings.GetProperty(SettingsKeysFx.OPEN_LAST_FILES_AT_START, false);
            // The saved bounds start from the current ones, so each missing key keeps that edge or
            // size.
            if (usePreviousMainWindowPosition)
            {
                Rectangle bounds = new Rectangle(
                    settings.GetProperty(SettingsKeysFx.MAIN_WINDOW_LEFT, Left),
                    settings.GetProperty(SettingsKeysFx.MAIN_WINDOW_TOP, Top),
                    settings.GetProperty(SettingsKeysFx.MAIN_WINDOW_WIDTH, Width),
                    settings.GetProperty(SettingsKeysFx.MAIN_WINDOW_HEIGHT, Height));
                // Saved bounds are used only if they overlap the working area of the screen they
                // fall on or nearest to. Otherwise the window opens at its default place.
                if (Screen.FromRectangle(bounds).WorkingArea.IntersectsWith(bounds))
                {
                    // Manual is needed, or StartPosition would move the window away from the
                    // restored bounds.
                    StartPosition = FormStartPosition.Manual;
                    Bounds = bounds;
                }
            }
            keepAspectRatioMenuItem.Checked = keepFrameAspectRatio;
            alignCenterImagesMenuItem.Checked = alignCenterImages;
            showFrameBordersMenuItem.Checked = showFrameBorders;

            try
            {
                videoEngine.Start();
                MainFormHelper.UpdateVideoDubKeepAspectRatio(videoEngine, keepFrameAspectRatio);
                string compressorName = settings.GetProperty(SettingsKeysFx.COMPRESSOR_NAME, "");
                // An empty saved name keeps the default compressor options.
                if (!String.IsNullOrEmpty(compressorName))
                    compressorOptions = videoEngine.GetCompressorByName(compressorName);
                // The engine's current method becomes the selected combo item. With no id match,
                // nothing is selected.
                int currentMethod = videoEngine.GetCurrentAnaglyphMethod();
                foreach (AnaglyphMethod method in videoEngine.GetListOfAnaglyphMethods())
                {
                    anaglyphMethodComboBox.Items.Add(method);
                    if (method.Id == currentMethod)
                        anaglyphMethodComboBox.SelectedItem = method;
                }
            }
            catch (Exception ex)
            {
                // An engine error is shown with the verbose text for its code, and with the
                // exception message when that text is empty or the error is of another type.
                VDException vDException = ex as VDException;
                String errMessage = vDException != null ? VDWrapper.GetVerboseError(vDException.CustomError) : null;
                MessageBox.Show(this, String.IsNullOrEmpty(errMessage) ? ex.Message : errMessage, errorCaption);
            }

            // The combo box stays off when the engine did not start.
            anaglyphMethodComboBox.Enabled = videoEngine.IsStarted();
            // No source is open yet, so the ranges and the position start disabled.
            SetSourceControlsEnabled(false, false);
            RefreshFrameBorders();
            UpdateOpenSecondButton();
            // These steps run even after a failed start, so the window stays usable with the
            // engine-bound parts disabled.
            UpdateControlStates();
            if (openLastInputFilesAtStart)
            {
                ReopenFiles(settings.GetProperty(SettingsKeysFx.LAST_OPENED, ""), settings.GetProperty(SettingsKeysFx.LAST_OPENED2, ""));
            }
        }

        private void OnMainShown(object sender, EventArgs e)
        {
            if (splash != null)
            {
                splash.Close();
                splash = null;
            }
        }

        /// <summary>
        /// Stops a running conversion first, then keeps the options and the window's place and
        /// stops the engine.
        /// </summary>
        private void OnFormClosed(object sender, FormClosedEventArgs e)
        {
            bool stopConversion = false;
            // The action becomes ApplicationClosing under the lock. OnConversionCompleted, if it
            // still runs, then leaves the closing window untouched.
            lock (syncLock)
            {
                if (currentAction == ActionType.MediaFileConversion)
                    stopConversion = true;
                currentAction = ActionType.ApplicationClosing;
            }
            // Preview playback is only asked to stop here; it ends at its next step.
            SetPlaybackState(false);
            if (stopConversion)
            {
                videoEngine.StopMediaFileConversion();
                // Polls every 10 ms until the engine is idle. Only then are the options saved and
                // the engine stopped.
                while (videoEngine.IsBusy())
                    Thread.Sleep(10);
            }

            SettingsManager settings = SettingsManager.GetInstance();
            settings.SetProperty(SettingsKeysFx.KEEP_ASPECT_RATIO, keepFrameAspectRatio);
            settings.SetProperty(SettingsKeysFx.ALIGN_CENTER_IMAGES, alignCenterImages);
            settings.SetProperty(SettingsKeysFx.SHOW_FRAME_BORDERS, showFrameBorders);
            settings.SetProperty(SettingsKeysFx.USE_PREVIOUS_WINDOW_POSITION, usePreviousMainWindowPosition);
            settings.SetProperty(SettingsKeysFx.OPEN_LAST_FILES_AT_START, openLastInputFilesAtStart);
            settings.SetProperty(SettingsKeysFx.COMPRESSOR_NAME, compressorOptions.name);
            // When maximized or minimized, the normal-state bounds are saved, so the next start
            // restores a normal window.
            Rectangle bounds = WindowState == FormWindowState.Normal ? Bounds : RestoreBounds;
            settings.SetProperty(SettingsKeysFx.MAIN_WINDOW_LEFT, bounds.Left);
            settings.SetProperty(SettingsKeysFx.MAIN_WINDOW_TOP, bounds.Top);
            settings.SetProperty(SettingsKeysFx.MAIN_WINDOW_WIDTH, bounds.Width);
            settings.SetProperty(SettingsKeysFx.MAIN_WINDOW_HEIGHT, bounds.Height);

            locMgr.Remove(this);
            videoEngine.Stop();
        }

        private void OnMainResize(object sender, EventArgs e)
        {
            RefreshFrameTable();
            ResetFrameSizes();
        }

        /// <summary>
        /// The previews are forced to redraw only when the resize ends, not on every step of it.
        /// </summary>
        private void OnMainResizeEnd(object sender, EventArgs e)
        {
            RefreshFrameTable();
            ResetFrameSizes();
            RepaintPreviews(true);
        }

        private void OnMainPaint(object sender, PaintEventArgs e)
        {
            RepaintPreviews(false);
        }

        private void OnMainActivated(object sender, EventArgs e)
        {
            RefreshFrameTable();
            ResetFrameSizes();
            RepaintPreviews(true);
        }

        private void OnHelpRequested(object sender, HelpEventArgs hlpevent)
        {
            ShowHelp(Application.ProductName);
            hlpevent.Handled = true;
        }

        /// <summary>
        /// Opens a source into the second slot.
        /// </summary>
        private void OnOpenSecondClicked(object sender, EventArgs e)
        {
            // Read by OnOpenFileDialogFileOk to pick the slot.
            isOpeningSecondSource = true;
            openFileDialog.ShowDialog(this);
        }

        /// <summary>
        /// Opens a source into the first slot.
        /// </summary>
        private void OnOpenFirstClicked(object sender, EventArgs e)
        {
            isOpeningSecondSource = false;
            openFileDialog.ShowDialog(this);
        }

        /// <summary>
        /// Opens the chosen file in the slot the dialog was shown for, in place of the file it
        /// held. With frame sync on, a file for the first slot goes into both.
        /// </summary>
        private void OnOpenFileDialogFileOk(object sender, CancelEventArgs e)
        {
            string path = openFileDialog.FileName;
            if (isOpeningSecondSource)
            {
                // The slot's current file is closed before the new one is opened into it.
                CloseSecondFile(false);
                OpenSecondFile(path, true);
            }
            else if (isFrameSyncChecked)
            {
                // With sync on, the same file is opened into both slots.
                ReopenFiles(path, path);
            }
            else
            {
                CloseFirstFile(false);
                OpenFirstFile(path, true);
            }
        }

        private void OnSecondRangeFromChanged(out string rangeText)
        {
            ApplyRangeChange(secondRangeSelector, true, out rangeText);
        }

        private void OnSecondRangeToChanged(out string rangeText)
        {
            ApplyRangeChange(secondRangeSelector, false, out rangeText);
        }

        private void OnFirstRangeToChanged(out string rangeText)
        {
            ApplyRangeChange(firstRangeSelector, false, out rangeText);
        }

        /// <summary>
        /// The model of OnFirstRangeFromChanged for the other ends: the moved end goes into the interval of
        /// the source the selector shows (firstRangeSelector shows the first source unless the
        /// sources are swapped), and the engine gets the new frames when the interval is valid.
        /// </summary>
        private void ApplyRangeChange(RangeSelector selector, bool isRangeFrom, out string rangeText)
        {
            int frame = isRangeFrom ? selector.RangeFrom : selector.RangeTo;
            rangeText = frame.ToString();

            // Without a running engine only the range text changes.
            if (!videoEngine.IsStarted())
                return;

            UpdateHintToolTip(false);

            // != on two bools is exclusive or. The first selector drives the first source unless
            // the sources are swapped; the second selector drives it only when they are.
            bool isFirstSource = (selector == firstRangeSelector) != areSourcesSwapped;
            FrameInterval interval = isFirstSource ? firstInterval : secondInterval;
            if (isRangeFrom)
                interval.StartFrame = frame;
            else
                interval.EndFrame = frame;

            // An interval whose ends are not valid is kept, but it is not sent to the engine until
            // it is valid again.
            if (interval.IsValidInterval())
            {
                if (isFirstSource)
                    ApplyFirstSourceFrames();
                else
                    ApplySecondSourceFrames();
            }

            // Pulls the selector's position back inside its new range.
            if (selector.Position < selector.RangeFrom)
                selector.Position = selector.RangeFrom;
            if (selector.Position > selector.RangeTo)
                selector.Position = selector.RangeTo;

            RefreshVideoFrames(areSourcesSwapped, areSourcesSwapped);
        }

        /// <summary>
        /// Applies the ranges of the output to the engine and converts; runs on conversionWorker.
        /// </summary>
        private void OnConversionWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            ConversionJob job = (ConversionJob)e.Argument;
            FrameInterval firstResultInterval = intervalProcessor.GetResultIntervalForFirstSource(firstInterval, secondInterval);
            FrameInterval secondResultInterval = intervalProcessor.GetResultIntervalForSecondSource(firstInterval, secondInterval);
            // Frame numbers go to the engine only when both result intervals exist. Otherwise it
            // keeps the ones it already had.
            if (firstResultInterval != null && secondResultInterval != null)
            {
                videoEngine.DefineStartAndEndFrameNumbersForFirstSrc(firstResultInterval.StartFrame, firstResultInterval.EndFrame);
                videoEngine.DefineStartAndEndFrameNumbersForSecondSrc(secondResultInterval.StartFrame, secondResultInterval.EndFrame);
            }
            // An unnamed compressor leaves the engine's current compressor in place.
            if (!String.IsNullOrEmpty(compressorOptions.name))
                videoEngine.SetCurrentCompressor(compressorOptions.id);
            // ReportProgress hands each percentage to OnConversionProgressChanged on the UI
            // thread.
            videoEngine.ConvertMediaFile(job.OutputFilePath, percent => conversionWorker.ReportProgress(percent));
        }

        private void OnConversionProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // The bar value is clamped because ProgressBar throws for values outside
            // Minimum..Maximum. The label still shows the raw percentage.
            progressBar.Value = Math.Max(progressBar.Minimum, Math.Min(progressBar.Maximum, e.ProgressPercentage));
            statusLabel.Text = String.Format(CultureInfo.CurrentCulture, "{0} {1}%", ResM.GetString(ResIDs.ID_STR_VIEWING), e.ProgressPercentage);
        }

        /// <summary>
        /// Restores the controls and the preview frames, and applies options changed meanwhile.
        /// </summary>
        private void OnConversionCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Once OnFormClosed has set ApplicationClosing, nothing below runs on the closing
            // window.
            lock (syncLock)
            {
                if (currentAction == ActionType.ApplicationClosing)
                    return;
                currentAction = ActionType.None;
            }

            ComponentResourceManager resources = new ComponentResourceManager(typeof(Main));
            // The button's text is read back from the form's resources, under a key built from a
            // ResourceHolder string.
            convertButton.Text = resources.GetString(ResourceHolder.Strings.GetString(4954) + ".Text");
            progressBar.Visible = false;
            // 100% is shown only when the conversion ended without an error.
            statusLabel.Text = e.Error == null ? String.Format(CultureInfo.CurrentCulture, "{0} 100%", ResM.GetString(ResIDs.ID_STR_VIEWING)) : "";

            // After a conversion the preview frames are created again, and both sources' frames
            // are reapplied.
            MainFormHelper.CreateVideoFrames(videoEngine, areSourcesSwapped, firstFramePictureBox, secondFramePictureBox, outputFramePictureBox);
            ApplyFirstSourceFrames();
            ApplySecondSourceFrames();
            // An aspect ratio option changed during the conversion reaches the engine only now.
            if (settingsChanged)
            {
                settingsChanged = false;
                MainFormHelper.UpdateVideoDubKeepAspectRatio(videoEngine, keepFrameAspectRatio);
            }
            RefreshFrameBorders();
            UpdateControlStates();
            RefreshVideoFrames(true, true);

            VDException vDException = e.Error as VDException;
            // An engine error with custom code 10 shows no message; any other error does.
            if (e.Error != null && (vDException == null || vDException.CustomError != 10))
            {
                String errMessage = vDException != null ? VDWrapper.GetVerboseError(vDException.CustomError) : null;
                MessageBox.Show(this, String.IsNullOrEmpty(errMessage) ? e.Error.Message : errMessage, errorCaption);
            }
        }

        /// <summary>
        /// Plays the chosen range: moves the position one frame at a time at the first source's
        /// frame rate until the end or until playback is stopped.
        /// </summary>
        private void OnPreviewWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            // A rate of zero or less falls back to 25. The sleep is 1000 / rate milliseconds,
            // truncated: 25 gives 40 ms and 29.97 gives 33 ms.
            double frameRate = firstVideoStreamOptions.frameRate > 0 ? firstVideoStreamOptions.frameRate : 25;
            bool playing = true;
            while (playing && !previewWorker.CancellationPending)
            {
                Thread.Sleep((int)(1000 / frameRate));
                // Invoke blocks until the UI thread has run the check, so playing is already set
                // when the loop tests it. Playback ends at the track bar's maximum, when the
                // engine stops or no file is open, or on cancel.
                Invoke((MethodInvoker)delegate
                {
                    if (previewWorker.CancellationPending || !videoEngine.IsStarted() || !videoEngine.IsAnyMediaFilesOpened() || positionTrackBar.Position >= positionTrackBar.Maximum)
                        playing = false;
                    else
                        positionTrackBar.Position++;
                });
            }
        }

        private void SetPlaybackState(bool play)
        {
            // Starts the worker only when it is idle and cancels it only when it is busy.
            // CancelAsync only asks, so the worker ends after its current step.
            if (play && !previewWorker.IsBusy)
                previewWorker.RunWorkerAsync();
            else if (!play && previewWorker.IsBusy)
                previewWorker.CancelAsync();
        }

        private void OnCheckForUpdates(object sender, EventArgs e)
        {
            UpdateCheckResult result = UpdateService.CheckForUpdates(Application.ProductName, GetType().Assembly.GetName().Version);
            string message = result.IsUpdateAvailable
                ? String.Format(CultureInfo.CurrentCulture, "Version {0} is available; this is version {1}.", result.LatestVersion, result.CurrentVersion)
                : String.Format(CultureInfo.CurrentCulture, "Version {0} is the latest version.", result.CurrentVersion);
            // sender is used as the owner window, so it must be one.
            MessageBox.Show((IWin32Window)sender, message, Text);
        }

        private void OnCultureChanged(object sender, EventArgs e)
        {
            // sender must be the OptionsForm that raised the event.
            locMgr.ChangeCulture(((OptionsForm)sender).SelectedCulture);
        }

        /// <summary>
        /// The range selectors and the position track bar work only while a source is open.
        /// </summary>
        private void SetSourceControlsEnabled(bool rangesEnabled, bool positionEnabled)
        {
            // The requested states hold only while the engine runs with a file open.
            bool isAnyOpened = videoEngine.IsStarted() && videoEngine.IsAnyMediaFilesOpened();
            firstRangeSelector.Enabled = rangesEnabled && isAnyOpened;
            secondRangeSelector.Enabled = rangesEnabled && isAnyOpened;
            positionTrackBar.Enabled = positionEnabled && isAnyOpened;
        }

        /// <summary>
        /// Fits the position track bar to the output's frames and asks for the frames at its
        /// position.
        /// </summary>
        private void RefreshVideoFrames(bool exactFrame, bool forceUpdate)
        {
            if (!videoEngine.IsStarted())
                return;

            // The track bar runs from 0 to EndFrame of the displayed result interval, or from 0 to
            // 0 when there is none. A position past the new end is pulled back to it.
            FrameInterval shown = intervalProcessor.GetResultIntervalToDisplay(firstInterval, secondInterval);
            positionTrackBar.Minimum = 0;
            positionTrackBar.Maximum = shown != null ? (int)shown.EndFrame : 0;
            if (positionTrackBar.Position > positionTrackBar.Maximum)
                positionTrackBar.Position = positionTrackBar.Maximum;

            int position = positionTrackBar.Position;
            // The position is an offset: with the first interval starting at frame 100 and
            // position 5, frame 105 is requested.
            RequestVideoFramesAt(exactFrame, forceUpdate, firstInterval.StartFrame + position);
            UpdatePositionIndicator(position);
            RepaintPreviews(forceUpdate);
        }

        /// <summary>
        /// Moves the position marker of each source's range selector to the frame at that offset
        /// from its range's start.
        /// </summary>
        private void UpdatePositionIndicator(int position)
        {
            // When the sources are swapped, the first source's marker is on secondRangeSelector,
            // and the other way round.
            RangeSelector firstSourceSelector = areSourcesSwapped ? secondRangeSelector : firstRangeSelector;
            RangeSelector secondSourceSelector = areSourcesSwapped ? firstRangeSelector : secondRangeSelector;
            // Each marker moves only while its interval is valid. For example, a start of 200 with
            // position 5 gives frame 205, passed through AdjustFrame.
            if (firstInterval.IsValidInterval())
                firstSourceSelector.Position = (int)firstInterval.AdjustFrame(firstInterval.StartFrame + position);
            if (secondInterval.IsValidInterval())
                secondSourceSelector.Position = (int)secondInterval.AdjustFrame(secondInterval.StartFrame + position);
        }

        private void SetFramePosition(long position)
        {
            // The long position is cast to int for the track bar.
            positionTrackBar.Position = (int)position;
            RefreshVideoFrames(false, false);
        }
    }
}
