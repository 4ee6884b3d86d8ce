using System.Windows.Forms;

using DVDVideoSoft.AppFx;
using DVDVideoSoft.DialogForms;

using Free3DVideoMaker.Defs;
using static Free3DVideoMaker.VDInterop.VDInteropDefs;

namespace Free3DVideoMaker
{
    public partial class Main : DvsMain
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void UpdateControlStates()
        {
            // These flags start from the state with nothing loaded. The checks below only widen or
            // narrow them, and every control is set once at the end.
            var isDualSourceEnabled = false;
            var isSwapEnabled = false;
            var isBrowseEnabled = false;
            var isPlaybackEnabled = true;
            // The sync button stays disabled while frame sync is checked. It can be turned off
            // further below but is never turned back on.
            var isSyncButtonEnabled = !isFrameSyncChecked;
            var isSyncCheckBoxEnabled = true;
            var isOutputEnabled = true;

            if (!VDWrapper.IsStringEmpty(inputFilePath) && VDWrapper.FileExists(inputFilePath))
            {
                isSwapEnabled = true;
            }

            if (!videoEngine.IsStarted())
            {
                isPlaybackEnabled = false;
                isSyncButtonEnabled = false;
            }
            else if (videoEngine.IsBothMediaFilesOpened())
            {
                isBrowseEnabled = true;

                // A media file conversion turns off swapping, playback and every sync control,
                // even when both files are open.
                if (GetCurrentAction() != ActionType.MediaFileConversion)
                {
                    isDualSourceEnabled = true;
                }
                else
                {
                    isSwapEnabled = false;
                    isPlaybackEnabled = false;
                    isSyncButtonEnabled = false;
                    isSyncCheckBoxEnabled = false;
                }
            }

            SetControlEnabled(firstActionButton, isDualSourceEnabled);
            SetControlEnabled(playInputButton, isSwapEnabled);
            SetControlEnabled(thirdActionButton, isPlaybackEnabled);
            SetControlEnabled(syncButton, isSyncButtonEnabled);
            SetControlEnabled(browseButton, isBrowseEnabled);
            SetControlEnabled(secondActionButton, isOutputEnabled);
            SetControlEnabled(syncCheckBox, isSyncCheckBoxEnabled);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void UpdateHintToolTip(bool show)
        {
            // Nothing happens, not even a dispose, until the engine is running and the first file
            // is open. That means a tooltip left over from earlier stays in place until then.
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

            // The hint is shown at most once. isHintShown is never cleared here, so later calls
            // with show set to true do nothing.
            if (isHintShown)
            {
                return;
            }

            if (hintToolTip == null)
            {
                hintToolTip = new ToolTip();
            }

            SetToolTipIsBalloon(hintToolTip, false);
            SetToolTipUseFading(hintToolTip, false);
            SetToolTipShowAlways(hintToolTip, true);
            // The tooltip is placed 15 pixels to the left of the second selector's range position
            // and 82 pixels above it. It shows for 10000 milliseconds.
            ShowToolTip(hintToolTip, StringResources.HintString, secondRangeSelector, (int)secondRangeSelector.GetRangePositions().X - 15, -82, 10000);
            isHintShown = true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ShowFileInformation(bool isFirstSource)
        {
            if (!videoEngine.IsStarted())
            {
                return;
            }

            var form = new FileInformationForm();

            // A true first-source request while swapped shows the second file, and the other way
            // round. The result is that the dialog always describes the file on the side the user
            // clicked.
            if (isFirstSource != hasPendingRangeChange)
            {
                if (videoEngine.IsFirstMediaFileOpened())
                {
                    form.FileName = videoEngine.GetFirstMediaFileName();
                    form.VideoFrameInterval = intervalProcessor.IntervalFromFirstSource;
                    form.VideoStreamOptions = firstVideoStreamOptions;
                    // A stream with no audio tracks gets default options, so the form never
                    // indexes an empty list.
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

            ShowFormDialog(form, this);
            DisposeComponent(form);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void PrepareFileInformationForm()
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

                // This only overrides the codec name and description when a compressor has been
                // chosen. videoOptions is a local copy of the first stream's options, so
                // firstVideoStreamOptions is left unchanged.
                if (!VDWrapper.IsStringEmpty(compressorOptions.name))
                {
                    videoOptions.codec.name = compressorOptions.name;
                    videoOptions.codec.desc = compressorOptions.desc;
                }

                form.FileName = inputFilePath;
                // The interval shown is the combined result of both sources, not the first
                // source's interval alone.
                form.VideoFrameInterval = intervalProcessor.GetResultIntervalToDisplay(firstInterval, secondInterval);
                form.VideoStreamOptions = videoOptions;
                form.AudioStreamOptions = audioOptions;
            }

            ShowFormDialog(form, this);
            DisposeComponent(form);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetVideoFramesDisplayMethod(VideoFramesDisplayMethodType displayMethod)
        {
            // The method returns early when the value is unchanged, so the table is not rebuilt or
            // resized for nothing.
            if (framesDisplayMethod == displayMethod)
            {
                return;
            }

            framesDisplayMethod = displayMethod;
            RefreshFrameTable();
            ResetFrameSizes();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SyncVideoFramesPosition()
        {
            if (!videoEngine.IsStarted())
            {
                return;
            }

            if (!videoEngine.IsBothMediaFilesOpened())
            {
                return;
            }

            // Each call flips the swap state, so calling this twice returns the sources to their
            // original order. Every step below reads the new value of the flag.
            hasPendingRangeChange = !hasPendingRangeChange;
            UpdateHintToolTip(false);
            // The frames are destroyed and rebuilt around the engine's swap setting, so that the
            // picture boxes are bound to the sources in their new order.
            MainFormHelper.DestroyVideoFrames(videoEngine);
            videoEngine.SetIsSwap3DVideoSources(hasPendingRangeChange);
            MainFormHelper.CreateVideoFrames(videoEngine, hasPendingRangeChange, firstFramePictureBox, secondFramePictureBox, outputFramePictureBox);
            // A frame is requested before the range selectors are rebuilt and again at the end, so
            // the preview shows the current position both before and after the positions move.
            videoEngine.RequestInputVideoFrameExFromFirstSrc(true, true, videoEngine.GetCurrentInputVideoFrameFromFirstSrc());
            SetupRangeSelectors();

            // This captures the offset within the first selector before the two dependent
            // selectors are moved. Each target becomes that source's start frame plus this offset,
            // e.g. start 120 and offset 30 give 150.
            var position = firstRangeSelector.Position;
            var firstResultInterval = intervalProcessor.GetResultIntervalForFirstSource(firstInterval, secondInterval);
            var secondResultInterval = intervalProcessor.GetResultIntervalForSecondSource(firstInterval, secondInterval);

            // When swapped, each source's start frame goes to the selector that now shows that
            // source. When not swapped, the assignments cross over.
            if (hasPendingRangeChange)
            {
                if (videoEngine.IsFirstMediaFileOpened())
                {
                    // The start from the result interval is used when one exists. Otherwise the
                    // raw interval's start is used. The cast to int narrows a long frame number.
                    firstRangeSelector2.Position = (int)(firstResultInterval != null ? firstResultInterval.StartFrame : firstInterval.StartFrame) + position;
                }

                if (videoEngine.IsSecondMediaFileOpened())
                {
                    secondRangeSelector.Position = (int)(secondResultInterval != null ? secondResultInterval.StartFrame : secondInterval.StartFrame) + position;
                }
            }
            else
            {
                if (videoEngine.IsFirstMediaFileOpened())
                {
                    secondRangeSelector.Position = (int)(firstResultInterval != null ? firstResultInterval.StartFrame : firstInterval.StartFrame) + position;
                }

                if (videoEngine.IsSecondMediaFileOpened())
                {
                    firstRangeSelector2.Position = (int)(secondResultInterval != null ? secondResultInterval.StartFrame : secondInterval.StartFrame) + position;
                }
            }

            videoEngine.RequestInputVideoFrameExFromFirstSrc(true, true, videoEngine.GetCurrentInputVideoFrameFromFirstSrc());
            RepaintPreviews(true);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void UpdateSwapFlagOption()
        {
            // The control is enabled first and then disabled for an invalid path. The end result
            // depends only on whether the path is valid.
            SetControlEnabled(playInputButton, true);

            if (!VDWrapper.FileExists(inputFilePath))
            {
                SetControlEnabled(playInputButton, false);
            }
        }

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

            // With both files open, only the first source is asked for a frame, with frameNumber
            // mapped through the combined interval. If there is no combined interval, nothing is
            // requested.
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
                // With a single source open, a frame is requested only when that source's own
                // interval is valid.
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

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ResetFramePosition()
        {
            SetFramePosition(0L);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetKeepAspectRatio(bool keepAspectRatio)
        {
            if (!videoEngine.IsStarted())
            {
                return;
            }

            // The guard compares against the current value, so repeated calls with the same value
            // cost nothing. The table is rebuilt before the sizes are reset, and the repaint comes
            // last.
            if (isOutputLocked == keepAspectRatio)
            {
                return;
            }

            isOutputLocked = keepAspectRatio;
            MainFormHelper.UpdateVideoDubKeepAspectRatio(videoEngine, keepAspectRatio);
            RefreshFrameTable();
            ResetFrameSizes();
            RepaintPreviews(true);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RefreshFrameTable()
        {
            if (!videoEngine.IsStarted())
            {
                return;
            }

            // The last pair of dimensions is taken from the first source's stream options.
            MainFormHelper.UpdateTableWithVideoFrames(framesTableLayoutPanel, firstFramePictureBox, secondFramePictureBox, outputFramePictureBox, framesDisplayMethod, isOutputLocked, alignCenterImages, videoEngine.IsFirstMediaFileOpened(), videoEngine.IsSecondMediaFileOpened(), videoEngine.IsFirstMediaFileOpened() || videoEngine.IsSecondMediaFileOpened(), firstVideoStreamOptions.width, firstVideoStreamOptions.height, secondVideoStreamOptions.width, secondVideoStreamOptions.height, firstVideoStreamOptions.width, firstVideoStreamOptions.height);
        }
    }
}
