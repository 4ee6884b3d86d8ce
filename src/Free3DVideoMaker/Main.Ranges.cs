/*
 * Keeps the two range selectors in step with the frame intervals of the two source videos, passes
 * the chosen intervals to the video engine, refreshes the preview frames and lets the user pick
 * the output file. Each method that touches the engine returns at once while videoEngine is not
 * started. The methods share firstInterval, secondInterval, intervalProcessor and
 * areSourcesSwapped. When areSourcesSwapped is set, each source's interval is shown on the other
 * source's selector and is edited through that selector's handlers. BrowseOutputFile keeps
 * outputFilePath and the output text box in step.
 */
using System.IO;
using System.Windows.Forms;
using DVDVideoSoft.Utils;
using DVDVideoSoft.AppFx;
using DVDVideoSoft.Controls;
using DVDVideoSoft.DialogForms;

namespace Free3DVideoMaker
{
    public partial class Main : DvsMain
    {
        /// <summary>
        /// Sets the bounds, range and position marker of both selectors from the current intervals.
        /// The bounds come from intervalProcessor's per-source interval and the selected range from
        /// firstInterval or secondInterval. A source that is not open, or whose interval has one
        /// frame or none, leaves its selector as it was.
        /// </summary>
        void SetupRangeSelectors()
        {
            if (!videoEngine.IsStarted())
                return;

            // With both files open, both markers are shown even if a source's interval is too
            // short to set up its selector below.
            if (videoEngine.IsFirstMediaFileOpened() && videoEngine.IsSecondMediaFileOpened())
            {
                if (!firstRangeSelector.ShowCurrentPosMarker)
                    firstRangeSelector.ShowCurrentPosMarker = true;
                if (!secondRangeSelector.ShowCurrentPosMarker)
                    secondRangeSelector.ShowCurrentPosMarker = true;
            }

            if (areSourcesSwapped)
            {
                // In swapped mode the first source's interval goes to secondRangeSelector. A
                // source of exactly one frame fails the FramesCount > 1 test, so its selector
                // keeps its earlier bounds.
                if (videoEngine.IsFirstMediaFileOpened() && intervalProcessor.IntervalFromFirstSource.FramesCount > 1)
                {
                    if (!secondRangeSelector.ShowCurrentPosMarker)
                        secondRangeSelector.ShowCurrentPosMarker = true;

                    // Handlers are detached while the bounds and range are rewritten, so these
                    // programmatic changes do not reach the selector's handlers as if the user had
                    // dragged the slider. They are re-attached after the values are set.
                    secondRangeSelector.RangeFromChanged -= new RangeSelector.RangeFromChangedDelegate(OnSecondRangeFromChanged);
                    secondRangeSelector.RangeToChanged -= new RangeSelector.RangeToChangedDelegate(OnSecondRangeToChanged);

                    // The limits are written before the range, so RangeFrom and RangeTo are set
                    // against the new Minimum and Maximum. The frame numbers are cast to int
                    // because the selector works in int.
                    secondRangeSelector.Minimum = (int)intervalProcessor.IntervalFromFirstSource.StartFrame;
                    secondRangeSelector.Maximum = (int)intervalProcessor.IntervalFromFirstSource.EndFrame;
                    secondRangeSelector.RangeFrom = (int)firstInterval.StartFrame;
                    secondRangeSelector.RangeTo = (int)firstInterval.EndFrame;

                    // Once re-attached, later user edits on this selector reach
                    // OnSecondRangeFromChanged and OnSecondRangeToChanged, which belong to this
                    // selector even though it now shows the first source's frames.
                    secondRangeSelector.RangeToChanged += new RangeSelector.RangeToChangedDelegate(OnSecondRangeToChanged);
                    secondRangeSelector.RangeFromChanged += new RangeSelector.RangeFromChangedDelegate(OnSecondRangeFromChanged);
                }

                if (videoEngine.IsSecondMediaFileOpened() && intervalProcessor.IntervalFromSecondSource.FramesCount > 1)
                {
                    if (!firstRangeSelector.ShowCurrentPosMarker)
                        firstRangeSelector.ShowCurrentPosMarker = true;

                    // Swapped counterpart of the block above: firstRangeSelector shows the second
                    // source's interval, with the same detach, set and re-attach order.
                    firstRangeSelector.RangeFromChanged -= new RangeSelector.RangeFromChangedDelegate(OnFirstRangeFromChanged);
                    firstRangeSelector.RangeToChanged -= new RangeSelector.RangeToChangedDelegate(OnFirstRangeToChanged);

                    firstRangeSelector.Minimum = (int)intervalProcessor.IntervalFromSecondSource.StartFrame;
                    firstRangeSelector.Maximum = (int)intervalProcessor.IntervalFromSecondSource.EndFrame;
                    firstRangeSelector.RangeFrom = (int)secondInterval.StartFrame;
                    firstRangeSelector.RangeTo = (int)secondInterval.EndFrame;

                    firstRangeSelector.RangeToChanged += new RangeSelector.RangeToChangedDelegate(OnFirstRangeToChanged);
                    firstRangeSelector.RangeFromChanged += new RangeSelector.RangeFromChangedDelegate(OnFirstRangeFromChanged);
                }
            }
            else
            {
                if (videoEngine.IsFirstMediaFileOpened() && intervalProcessor.IntervalFromFirstSource.FramesCount > 1)
                {
                    if (!firstRangeSelector.ShowCurrentPosMarker)
                        firstRangeSelector.ShowCurrentPosMarker = true;

                    // With the sources in order, the first source's interval drives
                    // firstRangeSelector and its handlers. The swapped branch
                    // pairs it with secondRangeSelector instead.
                    firstRangeSelector.RangeFromChanged -= new RangeSelector.RangeFromChangedDelegate(OnFirstRangeFromChanged);
                    firstRangeSelector.RangeToChanged -= new RangeSelector.RangeToChangedDelegate(OnFirstRangeToChanged);

                    firstRangeSelector.Minimum = (int)intervalProcessor.IntervalFromFirstSource.StartFrame;
                    firstRangeSelector.Maximum = (int)intervalProcessor.IntervalFromFirstSource.EndFrame;
                    firstRangeSelector.RangeFrom = (int)firstInterval.StartFrame;
                    firstRangeSelector.RangeTo = (int)firstInterval.EndFrame;

                    firstRangeSelector.RangeToChanged += new RangeSelector.RangeToChangedDelegate(OnFirstRangeToChanged);
                    firstRangeSelector.RangeFromChanged += new RangeSelector.RangeFromChangedDelegate(OnFirstRangeFromChanged);
                }

                // Mirror of the block above: the second source's interval drives
                // secondRangeSelector with its handlers.
                if (videoEngine.IsSecondMediaFileOpened() && intervalProcessor.IntervalFromSecondSource.FramesCount > 1)
                {
                    if (!secondRangeSelector.ShowCurrentPosMarker)
                        secondRangeSelector.ShowCurrentPosMarker = true;

                    secondRangeSelector.RangeFromChanged -= new RangeSelector.RangeFromChangedDelegate(OnSecondRangeFromChanged);
                    secondRangeSelector.RangeToChanged -= new RangeSelector.RangeToChangedDelegate(OnSecondRangeToChanged);

                    secondRangeSelector.Minimum = (int)intervalProcessor.IntervalFromSecondSource.StartFrame;
                    secondRangeSelector.Maximum = (int)intervalProcessor.IntervalFromSecondSource.EndFrame;
                    secondRangeSelector.RangeFrom = (int)secondInterval.StartFrame;
                    secondRangeSelector.RangeTo = (int)secondInterval.EndFrame;

                    secondRangeSelector.RangeToChanged += new RangeSelector.RangeToChangedDelegate(OnSecondRangeToChanged);
                    secondRangeSelector.RangeFromChanged += new RangeSelector.RangeFromChangedDelegate(OnSecondRangeFromChanged);
                }
            }
        }

        /// <summary>
        /// Passes firstInterval to the engine as the start and end frames of the first source. Each
        /// bound first goes through intervalProcessor's correction for that source. A closed file
        /// or an interval that fails IsValidInterval leaves the engine's frames for this source
        /// unchanged.
        /// </summary>
        void ApplyFirstSourceFrames()
        {
            if (!videoEngine.IsStarted())
                return;

            // Both conditions must hold. Otherwise the engine keeps whatever frames it was last
            // given.
            if (videoEngine.IsFirstMediaFileOpened() && firstInterval.IsValidInterval())
            {
                videoEngine.DefineStartAndEndFrameNumbersForFirstSrc(
                    intervalProcessor.CorrectStartFrameFromFirstSource(firstInterval.StartFrame),
                    intervalProcessor.CorrectEndFrameFromFirstSource(firstInterval.EndFrame));
            }
        }

        /// <summary>
        /// Mirror of ApplyFirstSourceFrames for the second source, using secondInterval and the
        /// second source's corrections.
        /// </summary>
        void ApplySecondSourceFrames()
        {
            if (!videoEngine.IsStarted())
                return;

            if (videoEngine.IsSecondMediaFileOpened() && secondInterval.IsValidInterval())
            {
                videoEngine.DefineStartAndEndFrameNumbersForSecondSrc(
                    intervalProcessor.CorrectStartFrameFromSecondSource(secondInterval.StartFrame),
                    intervalProcessor.CorrectEndFrameFromSecondSource(secondInterval.EndFrame));
            }
        }

        /// <summary>
        /// Redraws the preview frames of each open source. forceRepaint picks the engine's Force
        /// variants over the plain repaint calls.
        /// </summary>
        void RepaintPreviews(bool forceRepaint)
        {
            if (!videoEngine.IsStarted())
                return;

            // No previews are drawn while a conversion runs or while the application is closing.
            if (GetCurrentAction() == Defs.ActionType.MediaFileConversion)
                return;

            if (GetCurrentAction() == Defs.ActionType.ApplicationClosing)
                return;

            // The output frame is repainted only within the first source's branch. If only the
            // second file is open, just its input preview is refreshed.
            if (videoEngine.IsFirstMediaFileOpened())
            {
                if (forceRepaint)
                {
                    videoEngine.ForceRepaintInputVideoFrameFromFirstSrc();
                    videoEngine.ForceRepaintOutputVideoFrame();
                }
                else
                {
                    videoEngine.RepaintInputVideoFrameFromFirstSrc();
                    videoEngine.RepaintOutputVideoFrame();
                }
            }

            if (videoEngine.IsSecondMediaFileOpened())
            {
                if (forceRepaint)
                    videoEngine.ForceRepaintInputVideoFrameFromSecondSrc();
                else
                    videoEngine.RepaintInputVideoFrameFromSecondSrc();
            }
        }

        /// <summary>
        /// Returns null when the dialog is cancelled. In that case outputFilePath and the text box
        /// are left unchanged.
        /// </summary>
        string BrowseOutputFile()
        {
            // Stays null unless the user confirms the dialog.
            string sFileName = null;

            // A null or empty outputFilePath skips the folder lookup, so the dialog opens with its
            // current InitialDirectory.
            if (!string.IsNullOrEmpty(outputFilePath))
            {
                // The dialog starts in the folder of outputFilePath only if that folder still
                // exists. Otherwise its current InitialDirectory is kept.
                string sDirectory = Path.GetDirectoryName(outputFilePath);
                if (Directory.Exists(sDirectory))
                    saveFileDialog.InitialDirectory = sDirectory;
            }

            // The dialog is modal and owned by this form. A result other than OK returns null and
            // changes nothing.
            if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                sFileName = saveFileDialog.FileName;
                // The chosen file becomes outputFilePath, so the next browse opens in its folder.
                outputFilePath = saveFileDialog.FileName;
                outputPathTextBox.Text = saveFileDialog.FileName;
            }

            return sFileName;
        }
    }
}
