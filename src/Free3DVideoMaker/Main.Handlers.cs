/*
 * Handles the main window's events for a tool that joins two video sources through a selectable
 * anaglyph method and converts the result to an output file. Most handlers either forward to
 * helper methods or check videoEngine.IsStarted before calling the engine. They share fields such
 * as currentAction (written under syncLock), the display settings, the two frame intervals and the
 * file paths. Starting a conversion sets the UI and currentAction first, then releases the video
 * frames, and only then hands a ConversionJob to conversionWorker. The Options dialog receives
 * copies of the settings, and they are written back only when the dialog returns OK.
 */
using Free3DVideoMaker.Defs;
using DVDVideoSoft.AppFx;
using DVDVideoSoft.Controls;
using DVDVideoSoft.DialogForms;
using DVDVideoSoft.AppFxApi;
using DVDVideoSoft.PropertyManagement;
using DVDVideoSoft.Utils;

using ResM = DVDVideoSoft.Resources.ResourcesManager;
using Free3DVideoMaker.VDInterop;
using Startup;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using System.IO;

namespace Free3DVideoMaker
{
    public partial class Main : DvsMain
    {
        private void OnSwapSourcesClicked(object sender, EventArgs e)
        {
            SwapSources();
        }

        private void OnBrowseOutputClicked(object sender, EventArgs e)
        {
            BrowseOutputFile();
        }

        private void OnPlayOutputClicked(object sender, EventArgs e)
        {
            // Only a file that already exists is played, so a path that has been typed but not yet
            // produced is ignored without any message.
            if (File.Exists(outputFilePath))
            {
                MainFormHelper.RunVideoFile(outputFilePath);
            }
        }

        private void OnConvertClicked(object sender, EventArgs e)
        {
            // Nothing happens until the engine has started.
            if (!videoEngine.IsStarted())
                return;

            // While the engine is busy the button works as a stop control and never queues a
            // second job. It stops only a running file conversion, and in any other busy state the
            // click does nothing.
            if (videoEngine.IsBusy())
            {
                if (GetCurrentAction() == ActionType.MediaFileConversion)
                    videoEngine.StopMediaFileConversion();

                return;
            }

            // The trimmed text is used here, unlike outputFilePath, which keeps the raw text. When
            // it is empty, BrowseOutputFile supplies the path, and an empty or null result ends
            // the click.
            string strFilePath = outputPathTextBox.Text.Trim();
            if (String.IsNullOrEmpty(strFilePath))
            {
                strFilePath = BrowseOutputFile();
            }

            if (String.IsNullOrEmpty(strFilePath))
            {
                return;
            }

            string strOutputFolder = Path.GetDirectoryName(strFilePath);
            // If the folder cannot be created, the exception is written to the console and the
            // click ends before any UI state changes.
            if (!Directory.Exists(strOutputFolder))
            {
                try
                {
                    Directory.CreateDirectory(strOutputFolder);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.ToString());
                    return;
                }
            }

            // The job carries only the output path, and the worker receives it as its argument.
            var job = new ConversionJob();
            job.OutputFilePath = strFilePath;

            // Before the worker starts, the UI switches to its conversion state: the button text
            // and status label change, and the progress bar is reset to 0 in continuous style.
            convertButton.Text = ResourceHolder.Strings.Get(4022);
            statusLabel.Visible = true;
            statusLabel.Text = ResM.GetString(ResIDs.ID_STR_VIEWING);

            this.progressBar.Visible = true;
            progressBar.Value = 0;
            progressBar.Style = ProgressBarStyle.Continuous;

            // The write to currentAction is taken under syncLock. It must happen before
            // UpdateControlStates so that the controls reflect the running conversion.
            lock (syncLock)
            {
                currentAction = ActionType.MediaFileConversion;
            }
            UpdateControlStates();

            // The video frames are released before the worker is launched.
            MainFormHelper.DestroyVideoFrames(videoEngine);
            conversionWorker.RunWorkerAsync(job);
        }

        private void OnOptionsClicked(object sender, EventArgs e)
        {
            // The dialog receives copies of the current settings, and they are copied back only on
            // OK.
            OptionsForm frm = new OptionsForm(this);
            frm.KeepFrameAspectRatio = keepFrameAspectRatio;
            frm.AlignCenterImages = alignCenterImages;
            frm.ShowImageFrameBorders = showFrameBorders;
            frm.UsePreviousMainWindowPosition = usePreviousMainWindowPosition;
            frm.OpenLastInputFilesAtStarting = openLastInputFilesAtStart;

            // Until the engine has started, the dialog gets an empty compressor list and a default
            // selection.
            frm.CompressorsList = videoEngine.IsStarted() ? videoEngine.GetListOfCompressors() : new List<VDInteropDefs.MediaCompressorOptions>();
            frm.SelectedCompressor = !videoEngine.IsStarted() ? default(VDInteropDefs.MediaCompressorOptions) : compressorOptions;
            frm.CheckUpdatesClicked += new EventHandler<EventArgs>(OnCheckForUpdates);
            frm.CultureChanged += OnCultureChanged;

            // The form is registered with locMgr only while it is shown. Whatever the result, it
            // is then removed and disposed.
            locMgr.Add(frm);
            if (frm.ShowModal(SettingsManager.GetInstance().PropertiesProvider) == DialogResult.OK)
            {
                keepFrameAspectRatio = frm.KeepFrameAspectRatio;
                alignCenterImages = frm.AlignCenterImages;
                showFrameBorders = frm.ShowImageFrameBorders;
                usePreviousMainWindowPosition = frm.UsePreviousMainWindowPosition;
                openLastInputFilesAtStart = frm.OpenLastInputFilesAtStarting;
                compressorOptions = frm.SelectedCompressor;

                // During a conversion the border refresh is deferred and settingsChanged is set in
                // its place.
                if (GetCurrentAction() != ActionType.MediaFileConversion)
                    RefreshFrameBorders();
                else
                    settingsChanged = true;
            }
            locMgr.Remove(frm);

            frm.Dispose();
        }

        private void OnNoOpEvent(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The anaglyph method is passed to the engine only once it has started, but previews are
        /// requested either way at the position track bar's position.
        /// </summary>
        private void OnAnaglyphMethodChanged(object sender, EventArgs e)
        {
            // The cast expects each combo item to be an AnaglyphMethod.
            AnaglyphMethod anaglyphMethod = (AnaglyphMethod)anaglyphMethodComboBox.SelectedItem;
            if (videoEngine.IsStarted())
            {
                videoEngine.SetCurrentAnaglyphMethod(anaglyphMethod.Id);
            }
            // The track bar position is passed unchanged, whereas UpdatePreviewPosition adds
            // firstInterval.StartFrame to it.
            long pos = positionTrackBar.Position;

            RequestVideoFramesAt(true, true, pos);
        }

        void UpdateControlStates(object sender, EventArgs e)
        {
            // The previous checkbox state is kept so that only a change from unchecked to checked
            // triggers a reopen.
            bool wasFrameSyncChecked = isFrameSyncChecked;
            isFrameSyncChecked = syncCheckBox.Checked;
            UpdateOpenSecondButton();

            // The checkbox state and the second-open button are updated even when the engine has
            // not started.
            if (!videoEngine.IsStarted())
                return;

            bool reopen = false;
            string filePath = null;

            // When sync is turned on while exactly one source is open, that same file is reopened
            // as both sources. With only the first open, firstFilePath is used, and with only the
            // second open, lastSecondInputFile is used. With both or neither open, nothing is
            // reopened.
            if (!wasFrameSyncChecked && isFrameSyncChecked)
            {
                if (videoEngine.IsFirstMediaFileOpened() && !videoEngine.IsSecondMediaFileOpened())
                {
                    reopen = true;
                    filePath = firstFilePath;
                }

                if (!videoEngine.IsFirstMediaFileOpened() && videoEngine.IsSecondMediaFileOpened())
                {
                    reopen = true;
                    filePath = lastSecondInputFile;
                }
            }

            if (reopen)
                ReopenFiles(filePath, filePath);
        }

        private void UpdatePlayOutputButton(object sender, EventArgs e)
        {
            UpdatePlayOutputButton();
        }

        private void OnOutputPathChanged(object sender, EventArgs e)
        {
            // This path feeds the play button, while the conversion reads the trimmed text box.
            outputFilePath = outputPathTextBox.Text;
        }

        #region MenuStrip

        private void OnKeepAspectRatioClicked(object sender, EventArgs e)
        {
            SetKeepAspectRatio(keepAspectRatioMenuItem.Checked);
        }

        private void OnAlignCenterImagesClicked(object sender, EventArgs e)
        {
            SetAlignCenterImages(alignCenterImagesMenuItem.Checked);
        }

        private void OnShowFrameBordersClicked(object sender, EventArgs e)
        {
            SetShowFrameBorders(showFrameBordersMenuItem.Checked);
        }

        private void OnFirstSourceInformationClicked(object sender, EventArgs e)
        {
            ShowSourceInformation(true);
        }

        private void OnSecondSourceInformationClicked(object sender, EventArgs e)
        {
            ShowSourceInformation(false);
        }

        private void OnOutputInformationClicked(object sender, EventArgs e)
        {
            ShowOutputInformation();
        }

        #endregion

        private void OnFramesContextMenuOpening(object sender, CancelEventArgs e)
        {
            // The menu checks are refreshed from the fields each time the menu opens, so they
            // reflect changes made in the Options dialog.
            keepAspectRatioMenuItem.Checked = keepFrameAspectRatio;
            alignCenterImagesMenuItem.Checked = alignCenterImages;
            showFrameBordersMenuItem.Checked = showFrameBorders;
        }

        private void OnShowAllFramesClicked(object sender, EventArgs e)
        {
            SetVideoFramesDisplayMethod(VideoFramesDisplayMethodType.DisplayAll);
        }

        private void OnShowOutputFrameClicked(object sender, EventArgs e)
        {
            SetVideoFramesDisplayMethod(VideoFramesDisplayMethodType.DisplayOutput);
        }

        private void OnShowFirstInputFrameClicked(object sender, EventArgs e)
        {
            SetVideoFramesDisplayMethod(VideoFramesDisplayMethodType.DisplayFirstInput);
        }

        private void OnShowSecondInputFrameClicked(object sender, EventArgs e)
        {
            SetVideoFramesDisplayMethod(VideoFramesDisplayMethodType.DisplaySecondInput);
        }

        private void OnShowFirstInputAndOutputClicked(object sender, EventArgs e)
        {
            SetVideoFramesDisplayMethod(VideoFramesDisplayMethodType.DisplayFirstInputAndOutput);
        }

        private void OnShowSecondInputAndOutputClicked(object sender, EventArgs e)
        {
            SetVideoFramesDisplayMethod(VideoFramesDisplayMethodType.DisplaySecondInputAndOutput);
        }

        private void OnShowFirstAndSecondInputClicked(object sender, EventArgs e)
        {
            SetVideoFramesDisplayMethod(VideoFramesDisplayMethodType.DisplayFirstInputAndSecondInput);
        }

        #region Tool buttons event handler

        private void OnCopyFirstInputFrameClicked(object sender, EventArgs e)
        {
            if (!videoEngine.IsStarted())
                return;
            // The copy runs only when the first source is open and otherwise does nothing.
            if (videoEngine.IsFirstMediaFileOpened())
            {
                videoEngine.CopyInputFrameFromFirstSrcToClipboard();
            }
        }

        private void OnCopySecondInputFrameClicked(object sender, EventArgs e)
        {
            if (!videoEngine.IsStarted())
                return;
            // The copy runs only when the second source is open.
            if (videoEngine.IsSecondMediaFileOpened())
            {
                videoEngine.CopyInputFrameFromSecondSrcToClipboard();
            }
        }

        private void OnCopyOutputFrameClicked(object sender, EventArgs e)
        {

            if (!videoEngine.IsStarted())
                return;
            
            // Copying the output frame depends only on the first source being open.
            if (videoEngine.IsFirstMediaFileOpened())
            {
                videoEngine.CopyOutputFrameToClipboard();
            }
        }

        private void OnCopyScreenshotsClicked(object sender, EventArgs e)
        {
            // The current window bounds are passed so that the helper can capture the
            // application's area.
            MainFormHelper.CopyApplicationScreenshotsToClipboard(this.Left, this.Top, this.Width, this.Height);
        }
        #endregion

        private void UpdatePreviewPosition()
        {
            if (!videoEngine.IsStarted())
                return;

            // The track bar position is relative to the first interval. For example, a StartFrame
            // of 100 and a position of 25 request frame 125, while the indicator receives 25.
            int position = positionTrackBar.Position;
            long frame = firstInterval.StartFrame + position;

            RequestVideoFramesAt(false, false, frame);
            UpdatePositionIndicator(position);
        }

        private void OnFirstRangeFromChanged(out string rangeText)
        {
            // The out parameter is assigned before the early return, so the caller always gets the
            // selector's text, even before the engine starts.
            rangeText = firstRangeSelector.RangeFrom.ToString();

            if (!videoEngine.IsStarted())
                return;

            UpdateHintToolTip(false);

            bool isValidInterval = false;
            try
            {
                // A non-numeric value makes long.Parse throw. The empty catch then leaves
                // isValidInterval false, so no frames are applied, but clamping and refresh still
                // run.
                long startFrame = long.Parse(rangeText);

                // areSourcesSwapped chooses which interval takes the new start frame, the
                // second source when true and the first when false. The same flag later chooses
                // which frames are applied and refreshed.
                if (areSourcesSwapped)
                {
                    // StartFrame is assigned before validation, so an invalid start stays stored
                    // in the interval.
                    secondInterval.StartFrame = startFrame;
                    isValidInterval = secondInterval.IsValidInterval();
                    if (isValidInterval)
                    {
                        intervalProcessor.IntervalFromSecondSource.Contains(startFrame);
                    }
                }
                else
                {
                    firstInterval.StartFrame = startFrame;
                    isValidInterval = firstInterval.IsValidInterval();
                    if (isValidInterval)
                    {
                        intervalProcessor.IntervalFromFirstSource.Contains(startFrame);
                    }
                }
            }
            catch (Exception) { }

            // Frames are applied only for a valid interval, and the source is chosen by the same
            // swap flag.
            if (isValidInterval)
            {
                if (areSourcesSwapped)
                    ApplySecondSourceFrames();
                else
                    ApplyFirstSourceFrames();
            }

            // Keeps the first selector's position from falling below the start of its range.
            if (firstRangeSelector.Position < firstRangeSelector.RangeFrom)
            {
                firstRangeSelector.Position = firstRangeSelector.RangeFrom;
            }

            // The refresh runs whether or not the interval was valid. Both flags are true when the
            // sources are swapped and false otherwise.
            if (areSourcesSwapped)
                RefreshVideoFrames(true, true);
            else
                RefreshVideoFrames(false, false);
        }

    }
}
