/*
 * Manages the two source videos of the main window: it opens and closes each input through the
 * video engine, fits each source's selected frame range to the file's bounds, and keeps frame
 * sizes, border styles and previews in step after each change. Every method returns early while
 * the engine is not started. The open and close methods take an updateControls flag, so
 * ReopenFiles can close both sources without touching the UI and let the opens do the refresh.
 * Layout changes run RefreshFrameTable, then ResetFrameSizes, then RepaintPreviews(true), in that
 * order.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using DVDVideoSoft.AppFx;
using DVDVideoSoft.AppFxApi;
using DVDVideoSoft.Controls;
using DVDVideoSoft.DialogForms;
using DVDVideoSoft.Utils;

using Free3DVideoMaker.Defs;
using static Free3DVideoMaker.VDInterop.VDInteropDefs;

namespace Free3DVideoMaker
{
    public partial class Main : DvsMain
    {
        /// <summary>
        /// Toggles centring of the preview images and re-lays out all frames; it has no effect
        /// while the engine is stopped or the aspect ratio is not kept.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetAlignCenterImages(bool alignCenter)
        {
            if (!videoEngine.IsStarted())
            {
                return;
            }
            // Centre alignment only matters while the aspect ratio is kept; ResetFrameSizes passes it to
            // the engine only when both are true.
            if (!keepFrameAspectRatio)
            {
                return;
            }
            // Setting the same value again is a no-op, so repeated calls cause no extra table
            // refresh or repaint.
            if (alignCenterImages == alignCenter)
            {
                return;
            }
            alignCenterImages = alignCenter;
            RefreshFrameTable();
            ResetFrameSizes();
            RepaintPreviews(true);
        }

        /// <summary>
        /// Turns frame borders on or off and re-lays out the previews; nothing happens if the
        /// engine is stopped or the value is unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetShowFrameBorders(bool active)
        {
            if (!videoEngine.IsStarted())
            {
                return;
            }
            if (showFrameBorders == active)
            {
                return;
            }
            showFrameBorders = active;
            // The border styles depend on whether both sources are open and whether they are
            // swapped, not only on the new flag.
            MainFormHelper.UpdateVideoFramesBorderStyles(
                videoEngine,
                firstFramePictureBox,
                secondFramePictureBox,
                outputFramePictureBox,
                videoEngine.IsFirstMediaFileOpened() && videoEngine.IsSecondMediaFileOpened(),
                active,
                areSourcesSwapped);
            RefreshFrameTable();
            ResetFrameSizes();
            RepaintPreviews(true);
        }

        /// <summary>
        /// Pushes the current preview box sizes to the engine for each open source; during a media
        /// file conversion the sizes are left alone.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ResetFrameSizes()
        {
            if (!videoEngine.IsStarted())
            {
                return;
            }
            if (ActionType.MediaFileConversion == GetCurrentAction())
            {
                return;
            }
            if (videoEngine.IsFirstMediaFileOpened())
            {
                // The centring flag sent to the engine is keepFrameAspectRatio &&
                // alignCenterImages, so centring is off whenever the aspect ratio is not kept.
                videoEngine.ResetInputVideoFrameSizeFromFirstSrc(firstFramePictureBox.Size, keepFrameAspectRatio && alignCenterImages);
                // The output frame size is reset only when the first source is open; with only the
                // second source open, the output size is not touched.
                videoEngine.ResetOutputVideoFrameSize(outputFramePictureBox.Size, keepFrameAspectRatio && alignCenterImages);
            }
            if (videoEngine.IsSecondMediaFileOpened())
            {
                videoEngine.ResetInputVideoFrameSizeFromSecondSrc(secondFramePictureBox.Size, keepFrameAspectRatio && alignCenterImages);
            }
        }

        /// <summary>
        /// Reapplies border styles from the current showFrameBorders and swap state without
        /// changing any flag; the open and close methods call it after the set of open sources
        /// changes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RefreshFrameBorders()
        {
            if (!videoEngine.IsStarted())
            {
                return;
            }
            MainFormHelper.UpdateVideoFramesBorderStyles(
                videoEngine,
                firstFramePictureBox,
                secondFramePictureBox,
                outputFramePictureBox,
                videoEngine.IsFirstMediaFileOpened() && videoEngine.IsSecondMediaFileOpened(),
                showFrameBorders,
                areSourcesSwapped);
            RefreshFrameTable();
            ResetFrameSizes();
            RepaintPreviews(true);
        }

        /// <summary>
        /// Returns true at once if a first source is already open, without looking at path, so
        /// callers must close it first to switch files. Returns false for an empty or missing path
        /// or when the engine throws; an error is shown in a message box instead of being rethrown.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool OpenFirstFile(String path, bool updateControls)
        {
            bool result = false;
            if (!videoEngine.IsStarted())
            {
                return false;
            }
            if (videoEngine.IsFirstMediaFileOpened())
            {
                return true;
            }
            if (String.IsNullOrEmpty(path))
            {
                return false;
            }
            if (!File.Exists(path))
            {
                return false;
            }
            try
            {
                bool resetCompressor = false;
                UInt64 firstWindowHandle = (UInt64)firstFramePictureBox.Handle.ToInt64();
                UInt64 outputWindowHandle = (UInt64)outputFramePictureBox.Handle.ToInt64();
                // The first preview window is attached before the file opens; the output window is
                // attached only if the second source is already open, and otherwise OpenSecondFile
                // attaches it later.
                videoEngine.InitInputVideoFrameWindowFromFirstSrc(firstWindowHandle, firstFramePictureBox.Size);
                if (videoEngine.IsSecondMediaFileOpened())
                {
                    videoEngine.InitOutputVideoFrameWindow(outputWindowHandle, outputFramePictureBox.Size);
                }
                videoEngine.OpenFirstMediaFile(path);
                firstFileOptions = videoEngine.GetMediaFileOptionsFromFirstSrc();
                firstVideoStreamOptions = videoEngine.GetVideoStreamOptionsFromFirstSrc();
                firstAudioStreams = videoEngine.GetAudioStreamsFromFirstSrc();
                // The compressor is re-derived from the file's codec when none is chosen, when no
                // earlier first file is recorded, or when the path differs (case-insensitive).
                // Reopening the same path keeps the user's compressor.
                if (String.IsNullOrEmpty(compressorOptions.name))
                {
                    resetCompressor = true;
                }
                else if (String.IsNullOrEmpty(firstFilePath))
                {
                    resetCompressor = true;
                }
                else if (String.Compare(firstFilePath, path, true) != 0)
                {
                    resetCompressor = true;
                }
                // If the file reports no codec name, the current compressor is kept even when a
                // reset was due.
                if (resetCompressor && !String.IsNullOrEmpty(firstVideoStreamOptions.codec.name))
                {
                    compressorOptions = videoEngine.GetCompressorByName(firstVideoStreamOptions.codec.name);
                }
                intervalProcessor.InitIntervalFromFirstSource(firstFileOptions.firstVideoFramePos, firstFileOptions.lastVideoFramePos);
                bool intervalKept = false;
                // A previous range of more than one frame is kept, narrowed by Intersection with
                // the new file's bounds. If there is no such range, or Intersection returns null,
                // the range becomes the whole file, from firstVideoFramePos to lastVideoFramePos.
                if (firstInterval.IsValidInterval() && firstInterval.FramesCount > 1)
                {
                    FrameInterval inter = FrameInterval.Intersection(firstInterval, intervalProcessor.IntervalFromFirstSource);
                    if (null != inter)
                    {
                        firstInterval = inter;
                        intervalKept = true;
                    }
                }
                if (!intervalKept)
                {
                    firstInterval.StartFrame = firstFileOptions.firstVideoFramePos;
                    firstInterval.EndFrame = firstFileOptions.lastVideoFramePos;
                }
                // The first frame shown is one past firstVideoFramePos; the output preview is
                // requested only when both sources are open.
                videoEngine.RequestInputVideoFrameFromFirstSrc(firstFileOptions.firstVideoFramePos + 1);
                if (videoEngine.IsSecondMediaFileOpened())
                {
                    videoEngine.RequestOutputVideoFrame(firstFileOptions.firstVideoFramePos + 1);
                }
                SettingsManager.GetInstance().SetProperty(SettingsKeysFx.LAST_OPENED, path);
                result = true;
                // firstFilePath is updated only after a successful open, so the comparison above
                // always sees the previously opened path.
                firstFilePath = path;
                ApplyFirstSourceFrames();
                ApplySecondSourceFrames();
            }
            catch (VDException vDException)
            {
                String errMessage = VDWrapper.GetVerboseError(vDException.CustomError);
                MessageBox.Show(this, String.IsNullOrEmpty(errMessage) ? vDException.Message : errMessage, errorCaption);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, errorCaption);
            }
            // The control refresh runs even after a failed open, so the UI reflects whatever the
            // engine now holds.
            if (updateControls)
            {
                RefreshFrameTable();
                ResetFrameSizes();
                RefreshFrameBorders();
                SetupRangeSelectors();
                SetSourceControlsEnabled(true, true);
                ResetFramePosition();
                UpdateHintToolTip(true);
                UpdateControlStates();
            }
            return result;
        }

        /// <summary>
        /// Stops playback before closing the first source in the engine, then clears that source's
        /// frame bounds. firstFilePath is left set, so reopening the same file keeps the chosen
        /// compressor.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CloseFirstFile(bool updateControls)
        {
            if (!videoEngine.IsStarted())
            {
                return;
            }
            if (!videoEngine.IsFirstMediaFileOpened())
            {
                return;
            }
            SetPlaybackState(false);
            videoEngine.CloseFirstMediaFile();
            // The sources are no longer swapped once one of them is gone. The selected range
            // itself is kept so a later open can reuse it.
            areSourcesSwapped = false;
            intervalProcessor.IntervalFromFirstSource.Clear();
            if (updateControls)
            {
                SetSourceControlsEnabled(false, false);
                RefreshFrameBorders();
                SetupRangeSelectors();
                UpdateControlStates();
            }
        }

        /// <summary>
        /// Opens the right-hand source in the same way as OpenFirstFile: it returns true if one is
        /// already open, and false for an empty or missing path or an engine error. It leaves the
        /// compressor alone and records the path in lastSecondInputFile.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool OpenSecondFile(String path, bool updateControls)
        {
            bool result = false;
            if (!videoEngine.IsStarted())
            {
                return false;
            }
            if (videoEngine.IsSecondMediaFileOpened())
            {
                return true;
            }
            if (String.IsNullOrEmpty(path))
            {
                return false;
            }
            if (!File.Exists(path))
            {
                return false;
            }
            try
            {
                UInt64 secondWindowHandle = (UInt64)secondFramePictureBox.Handle.ToInt64();
                UInt64 outputWindowHandle = (UInt64)outputFramePictureBox.Handle.ToInt64();
                // The output window is attached here only when the first source is already open,
                // which mirrors the check in OpenFirstFile.
                videoEngine.InitInputVideoFrameWindowFromSecondSrc(secondWindowHandle, secondFramePictureBox.Size);
                if (videoEngine.IsFirstMediaFileOpened())
                {
                    videoEngine.InitOutputVideoFrameWindow(outputWindowHandle, outputFramePictureBox.Size);
                }
                videoEngine.OpenSecondMediaFile(path);
                secondFileOptions = videoEngine.GetMediaFileOptionsFromSecondSrc();
                secondVideoStreamOptions = videoEngine.GetVideoStreamOptionsFromSecondSrc();
                secondAudioStreams = videoEngine.GetAudioStreamsFromSecondSrc();
                intervalProcessor.InitIntervalFromSecondSource(secondFileOptions.firstVideoFramePos, secondFileOptions.lastVideoFramePos);
                bool intervalKept = false;
                if (secondInterval.IsValidInterval() && secondInterval.FramesCount > 1)
                {
                    FrameInterval inter = FrameInterval.Intersection(secondInterval, intervalProcessor.IntervalFromSecondSource);
                    if (null != inter)
                    {
                        secondInterval = inter;
                        intervalKept = true;
                    }
                }
                if (!intervalKept)
                {
                    secondInterval.StartFrame = secondFileOptions.firstVideoFramePos;
                    secondInterval.EndFrame = secondFileOptions.lastVideoFramePos;
                }
                // With frame sync on, two sources of equal length whose ranges start on the same
                // frame are pushed apart by 5 frames. Forward is tried first, then backward.
                // Example: bounds 0..100 with start 0 gives start 5; with start 98, 103 exceeds
                // 100, so the start becomes 93.
                if (isFrameSyncChecked && videoEngine.IsFirstMediaFileOpened() && intervalProcessor.IntervalFromFirstSource.FramesCount == intervalProcessor.IntervalFromSecondSource.FramesCount && firstInterval.StartFrame == secondInterval.StartFrame)
                {
                    // If neither shift fits inside the bounds (a source shorter than 6 frames,
                    // e.g. 0..3 with start 0), the start is left unchanged.
                    if (secondInterval.StartFrame + 5 <= intervalProcessor.IntervalFromSecondSource.EndFrame)
                    {
                        secondInterval.StartFrame += 5;
                    }
                    else if (secondInterval.StartFrame - 5 >= intervalProcessor.IntervalFromSecondSource.StartFrame)
                    {
                        secondInterval.StartFrame -= 5;
                    }
                }
                videoEngine.RequestInputVideoFrameFromSecondSrc(firstFileOptions.firstVideoFramePos + 1);
                if (videoEngine.IsFirstMediaFileOpened())
                {
                    videoEngine.RequestOutputVideoFrame(firstFileOptions.firstVideoFramePos + 1);
                }
                // Saved under LAST_OPENED2, separately from the first source's LAST_OPENED.
                SettingsManager.GetInstance().SetProperty(SettingsKeysFx.LAST_OPENED2, path);
                result = true;
                lastSecondInputFile = path;
                ApplyFirstSourceFrames();
                ApplySecondSourceFrames();
            }
            catch (VDException vDException)
            {
                String errMessage = VDWrapper.GetVerboseError(vDException.CustomError);
                MessageBox.Show(this, String.IsNullOrEmpty(errMessage) ? vDException.Message : errMessage, errorCaption);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, errorCaption);
            }
            if (updateControls)
            {
                RefreshFrameTable();
                ResetFrameSizes();
                RefreshFrameBorders();
                SetupRangeSelectors();
                SetSourceControlsEnabled(true, true);
                ResetFramePosition();
                UpdateControlStates();
            }
            return result;
        }

        /// <summary>
        /// Stops playback, closes the second source in the engine, clears its frame bounds and
        /// forgets its path. Unlike CloseFirstFile, it empties the stored path.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CloseSecondFile(bool updateControls)
        {
            if (!videoEngine.IsStarted())
            {
                return;
            }
            if (!videoEngine.IsSecondMediaFileOpened())
            {
                return;
            }
            SetPlaybackState(false);
            videoEngine.CloseSecondMediaFile();
            areSourcesSwapped = false;
            intervalProcessor.IntervalFromSecondSource.Clear();
            lastSecondInputFile = "";
            if (updateControls)
            {
                SetSourceControlsEnabled(false, false);
                RefreshFrameBorders();
                SetupRangeSelectors();
                UpdateControlStates();
            }
        }

        /// <summary>
        /// Replaces both sources. Each is first closed without UI updates so the "already open"
        /// checks in the open methods do not cut the reopen short, and each open then refreshes the
        /// controls.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ReopenFiles(String firstPath, String secondPath)
        {
            if (!videoEngine.IsStarted())
            {
                return;
            }
            CloseFirstFile(false);
            CloseSecondFile(false);
            OpenFirstFile(firstPath, true);
            if (isFrameSyncChecked)
            {
                // With frame sync on, the first file is loaded into both slots, so secondPath is
                // ignored; equal lengths are then the case where the 5-frame offset in
                // OpenSecondFile can apply.
                OpenSecondFile(firstPath, true);
            }
            else
            {
                OpenSecondFile(secondPath, true);
            }
        }

        /// <summary>
        /// While sync is on, ReopenFiles loads the second slot from the first path, so a separately
        /// chosen right-hand file is not used.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void UpdateOpenSecondButton()
        {
            // The right video's open button is usable only while frame sync is off.
            openSecondButton.Enabled = !isFrameSyncChecked;
        }
    }
}
