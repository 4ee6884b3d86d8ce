/*
 * Keeps the main window's buttons, hint tooltip, file-information dialogs and frame previews in
 * step with the video engine's state: whether it has started, which of the two source files are
 * open, and whether the sources are swapped. The methods share form fields: the swap flag, the two
 * source intervals with the interval processor, each source's stream options, the display method
 * and the aspect-ratio flag. Most methods return early when the engine has not started. The
 * setters return when the value is unchanged; otherwise they store it, rebuild the frame table,
 * reset frame sizes and, for the aspect ratio, repaint the previews.
 */
using System.Windows.Forms;

using DVDVideoSoft.AppFx;
using DVDVideoSoft.DialogForms;

using Free3DVideoMaker.Defs;
using static Free3DVideoMaker.VDInterop.VDInteropDefs;

namespace Free3DVideoMaker
{
    public partial class Main : DvsMain
    {
        /// <summary>
        /// Works out all seven enable flags first and applies them together at the end. Browse is
        /// always enabled. Convert needs a started engine with both files open. Play needs a
        /// non-empty output path whose file exists, and a running media file conversion turns it
        /// back off.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void UpdateControlStates()
        {
            var isSwapEnabled = false;
            var isPlayEnabled = false;
            var isConvertEnabled = false;
            var isOpenFirstEnabled = true;
            // The right video's open button stays disabled while frame sync is checked. It can be
            // turned off further below but is never turned back on.
            var isOpenSecondEnabled = !isFrameSyncChecked;
            var isSyncCheckBoxEnabled = true;
            var isBrowseEnabled = true;

            if (!VDWrapper.IsStringEmpty(outputFilePath) && VDWrapper.FileExists(outputFilePath))
            {
                isPlayEnabled = true;
            }

            // With the engine stopped both open buttons are disabled, and swap and convert keep
            // their false defaults.
            if (!videoEngine.IsStarted())
            {
                isOpenFirstEnabled = false;
                isOpenSecondEnabled = false;
            }
            else if (videoEngine.IsBothMediaFilesOpened())
            {
                isConvertEnabled = true;

                // A media file conversion turns off swapping, playing the output, both open
                // buttons and the sync check box, even when both files are open.
                if (GetCurrentAction() != ActionType.MediaFileConversion)
                {
                    isSwapEnabled = true;
                }
                else
                {
                    isPlayEnabled = false;
                    isOpenFirstEnabled = false;
                    isOpenSecondEnabled = false;
                    isSyncCheckBoxEnabled = false;
                }
            }

            SetControlEnabled(swapSourcesButton, isSwapEnabled);
            SetControlEnabled(playOutputButton, isPlayEnabled);
            SetControlEnabled(openFirstButton, isOpenFirstEnabled);
            SetControlEnabled(openSecondButton, isOpenSecondEnabled);
            SetControlEnabled(convertButton, isConvertEnabled);
            SetControlEnabled(browseOutputButton, isBrowseEnabled);
            SetControlEnabled(syncCheckBox, isSyncCheckBoxEnabled);
        }

        /// <summary>
        /// Does nothing, not even hiding, unless the engine exists, has started and has the first
        /// file open. With show false, the tooltip is disposed and the field is cleared. With show
        /// true, it is shown once per isHintShown cycle: the flag is set after showing, and nothing
        /// here clears it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void UpdateHintToolTip(bool show)
        {
            if (videoEngine == null || !videoEngine.IsStarted() || !videoEngine.IsFirstMediaFileOpened())
            {
                return;
            }

            if (!show)
            {
                if (hintToolTip != null)
                {
                    DisposeComponent(hintToolTip);
                    hintToolTip = null;
                }

                return;
            }

            if (isHintShown)
            {
                return;
            }

            // An existing tooltip is reused; a new one is only created after a hide has disposed
            // it, or on the first show.
            if (hintToolTip == null)
            {
                hintToolTip = new ToolTip();
            }

            SetToolTipIsBalloon(hintToolTip, false);
            SetToolTipUseFading(hintToolTip, false);
            SetToolTipShowAlways(hintToolTip, true);
            // The tooltip is placed 15 pixels to the left of the first selector's range position
            // and 82 pixels above it. It shows for 10000 milliseconds.
            ShowToolTip(hintToolTip, StringResources.HintString, firstRangeSelector, (int)firstRangeSelector.GetRangePositions().X - 15, -82, 10000);
            isHintShown = true;
        }

        /// <summary>
        /// isFirstSource names a screen slot, not a file, so the comparison with areSourcesSwapped
        /// picks the file behind that slot. For example, slot one with swapped true gives false, so
        /// the second file's details are shown. If the chosen file is not open, the dialog still
        /// opens without its values being set.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ShowSourceInformation(bool isFirstSource)
        {
            if (!videoEngine.IsStarted())
            {
                return;
            }

            var form = new FileInformationForm();

            if (isFirstSource != areSourcesSwapped)
            {
                if (videoEngine.IsFirstMediaFileOpened())
                {
                    form.FileName = videoEngine.GetFirstMediaFileName();
                    form.VideoFrameInterval = intervalProcessor.IntervalFromFirstSource;
                    form.VideoStreamOptions = firstVideoStreamOptions;
                    // Only the first audio stream is shown; with no audio streams a default
                    // AudioStreamOptions is used.
                    form.AudioStreamOptions = GetItemCount(firstAudioStreams) > 0 ? firstAudioStreams[0] : default(AudioStreamOptions);
                }
            }
            else if (videoEngine.IsSecondMediaFileOpened())
            {
                form.FileName = videoEngine.GetSecondMediaFileName();
                form.VideoFrameInterval = intervalProcessor.IntervalFromSecondSource;
                form.VideoStreamOptions = secondVideoStreamOptions;
                form.AudioStreamOptions = GetItemCount(secondAudioStreams) > 0 ? secondAudioStreams[0] : default(AudioStreamOptions);
            }

            // The dialog is modal, so the form is disposed only after the user closes it.
            ShowFormDialog(form, this);
            DisposeComponent(form);
        }

        /// <summary>
        /// Describes the output using the first source's video and audio options. When a compressor
        /// name is set, the compressor's codec name and description replace the source codec's. The
        /// frame interval comes from the processor's display interval for both source intervals. If
        /// the first file is not open, the dialog opens empty.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ShowOutputInformation()
        {
            if (!videoEngine.IsStarted())
            {
                return;
            }

            var form = new FileInformationForm();

            if (videoEngine.IsFirstMediaFileOpened())
            {
                var videoOptions = firstVideoStreamOptions;
                var audioOptions = default(AudioStreamOptions);

                if (GetItemCount(firstAudioStreams) > 0)
                {
                    audioOptions = firstAudioStreams[0];
                }

                if (!VDWrapper.IsStringEmpty(compressorOptions.name))
                {
                    videoOptions.codec.name = compressorOptions.name;
                    videoOptions.codec.desc = compressorOptions.desc;
                }

                form.FileName = outputFilePath;
                form.VideoFrameInterval = intervalProcessor.GetResultIntervalToDisplay(firstInterval, secondInterval);
                form.VideoStreamOptions = videoOptions;
                form.AudioStreamOptions = audioOptions;
            }

            ShowFormDialog(form, this);
            DisposeComponent(form);
        }

        /// <summary>
        /// The new method is stored even when the engine has not started, although
        /// RefreshFrameTable then does nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetVideoFramesDisplayMethod(VideoFramesDisplayMethodType displayMethod)
        {
            if (framesDisplayMethod == displayMethod)
            {
                return;
            }

            framesDisplayMethod = displayMethod;
            RefreshFrameTable();
            ResetFrameSizes();
        }

        /// <summary>
        /// Runs only with both files open. The steps are: flip the swap flag, hide the hint, and
        /// rebuild the preview frames around the engine's new swap setting. Then the range
        /// selectors are set up and re-positioned.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SwapSources()
        {
            if (!videoEngine.IsStarted())
            {
                return;
            }

            if (!videoEngine.IsBothMediaFilesOpened())
            {
                return;
            }

            areSourcesSwapped = !areSourcesSwapped;
            UpdateHintToolTip(false);
            MainFormHelper.DestroyVideoFrames(videoEngine);
            videoEngine.SetIsSwap3DVideoSources(areSourcesSwapped);
            MainFormHelper.CreateVideoFrames(videoEngine, areSourcesSwapped, firstFramePictureBox, secondFramePictureBox, outputFramePictureBox);
            // Asks for the first source's current frame with exact and forced flags once the
            // frames have been recreated.
            videoEngine.RequestInputVideoFrameExFromFirstSrc(true, true, videoEngine.GetCurrentInputVideoFrameFromFirstSrc());
            SetupRangeSelectors();

            // This captures the offset on the position track bar before the two range
            // selectors are moved. Each target becomes that source's start frame plus this offset,
            // e.g. start 120 and offset 30 give 150.
            var position = positionTrackBar.Position;
            // A null result interval means the raw interval's start frame is used instead.
            var firstResultInterval = intervalProcessor.GetResultIntervalForFirstSource(firstInterval, secondInterval);
            var secondResultInterval = intervalProcessor.GetResultIntervalForSecondSource(firstInterval, secondInterval);

            // When swapped, the first file's start goes to the second selector and the second
            // file's start goes to the first, so each selector follows its screen slot.
            if (areSourcesSwapped)
            {
                if (videoEngine.IsFirstMediaFileOpened())
                {
                    secondRangeSelector.Position = (int)(firstResultInterval != null ? firstResultInterval.StartFrame : firstInterval.StartFrame) + position;
                }

                if (videoEngine.IsSecondMediaFileOpened())
                {
                    firstRangeSelector.Position = (int)(secondResultInterval != null ? secondResultInterval.StartFrame : secondInterval.StartFrame) + position;
                }
            }
            else
            {
                if (videoEngine.IsFirstMediaFileOpened())
                {
                    firstRangeSelector.Position = (int)(firstResultInterval != null ? firstResultInterval.StartFrame : firstInterval.StartFrame) + position;
                }

                if (videoEngine.IsSecondMediaFileOpened())
                {
                    secondRangeSelector.Position = (int)(secondResultInterval != null ? secondResultInterval.StartFrame : secondInterval.StartFrame) + position;
                }
            }

            // The frame is requested again after the selectors move, and then the previews are
            // repainted.
            videoEngine.RequestInputVideoFrameExFromFirstSrc(true, true, videoEngine.GetCurrentInputVideoFrameFromFirstSrc());
            RepaintPreviews(true);
        }

        /// <summary>
        /// Enables the button and then disables it if the output file is missing. Unlike
        /// UpdateControlStates, it does not check for an empty path or a running conversion.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void UpdatePlayOutputButton()
        {
            SetControlEnabled(playOutputButton, true);

            if (!VDWrapper.FileExists(outputFilePath))
            {
                SetControlEnabled(playOutputButton, false);
            }
        }

        /// <summary>
        /// Maps a position onto source frame numbers through AdjustFrame and asks the engine for
        /// them. With both files open, only the first source is asked, using the combined result
        /// interval, and nothing is requested when that interval is null. With one file open, that
        /// file's own interval must be valid.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RequestVideoFramesAt(bool exactFrame, bool forceUpdate, long frameNumber)
        {
            if (!videoEngine.IsStarted())
            {
                return;
            }

            if (!videoEngine.IsAnyMediaFilesOpened())
            {
                return;
            }

            var isFirstOpened = videoEngine.IsFirstMediaFileOpened();

            if (isFirstOpened && videoEngine.IsSecondMediaFileOpened())
            {
                var resultInterval = intervalProcessor.GetResultIntervalForFirstSource(firstInterval, secondInterval);

                if (resultInterval != null)
                {
                    videoEngine.RequestInputVideoFrameExFromFirstSrc(exactFrame, forceUpdate, resultInterval.AdjustFrame(frameNumber));
                }
            }
            else if (isFirstOpened)
            {
                if (firstInterval.IsValidInterval())
                {
                    videoEngine.RequestInputVideoFrameExFromFirstSrc(exactFrame, forceUpdate, firstInterval.AdjustFrame(frameNumber));
                }
            }
            else if (videoEngine.IsSecondMediaFileOpened())
            {
                if (secondInterval.IsValidInterval())
                {
                    videoEngine.RequestInputVideoFrameExFromSecondSrc(exactFrame, forceUpdate, secondInterval.AdjustFrame(frameNumber));
                }
            }
        }

        /// <summary>
        /// Position zero goes through SetFramePosition like any other position.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ResetFramePosition()
        {
            SetFramePosition(0L);
        }

        /// <summary>
        /// Unlike SetVideoFramesDisplayMethod, this returns before storing the value when the
        /// engine has not started, so the setting is dropped. The engine is updated through the
        /// helper before the table is rebuilt and the previews are repainted.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetKeepAspectRatio(bool keepAspectRatio)
        {
            if (!videoEngine.IsStarted())
            {
                return;
            }

            if (keepFrameAspectRatio == keepAspectRatio)
            {
                return;
            }

            keepFrameAspectRatio = keepAspectRatio;
            MainFormHelper.UpdateVideoDubKeepAspectRatio(videoEngine, keepAspectRatio);
            RefreshFrameTable();
            ResetFrameSizes();
            RepaintPreviews(true);
        }

        /// <summary>
        /// Passes which sources are open, whether either one is, and each source's width and
        /// height. The last pair of dimensions repeats the first source's width and height.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RefreshFrameTable()
        {
            if (!videoEngine.IsStarted())
            {
                return;
            }

            MainFormHelper.UpdateTableWithVideoFrames(framesTableLayoutPanel, firstFramePictureBox, secondFramePictureBox, outputFramePictureBox, framesDisplayMethod, keepFrameAspectRatio, alignCenterImages, videoEngine.IsFirstMediaFileOpened(), videoEngine.IsSecondMediaFileOpened(), videoEngine.IsFirstMediaFileOpened() || videoEngine.IsSecondMediaFileOpened(), firstVideoStreamOptions.width, firstVideoStreamOptions.height, secondVideoStreamOptions.width, secondVideoStreamOptions.height, firstVideoStreamOptions.width, firstVideoStreamOptions.height);
        }
    }
}
