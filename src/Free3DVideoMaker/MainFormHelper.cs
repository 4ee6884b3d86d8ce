using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Free3DVideoMaker.Defs;

namespace Free3DVideoMaker
{
    /// <summary>
    /// The main window's work on the preview frames, the frames table and the clipboard.
    /// </summary>
    internal static class MainFormHelper
    {
        /// <summary>
        /// Binds each open source, and the output when both are open, to its picture box and shows
        /// it. Swapped sources show in each other's box.
        /// </summary>
        public static void CreateVideoFrames(VDWrapper videoEngine, bool swapSources, PictureBox firstFramePictureBox, PictureBox secondFramePictureBox, PictureBox outputFramePictureBox)
        {
            if (!videoEngine.IsStarted())
                return;

            PictureBox firstSourceBox = swapSources ? secondFramePictureBox : firstFramePictureBox;
            PictureBox secondSourceBox = swapSources ? firstFramePictureBox : secondFramePictureBox;
            if (videoEngine.IsFirstMediaFileOpened())
            {
                videoEngine.InitInputVideoFrameWindowFromFirstSrc((UInt64)firstSourceBox.Handle.ToInt64(), firstSourceBox.Size);
                videoEngine.ShowInputVideoFrameFromFirstSrc(true);
            }
            if (videoEngine.IsSecondMediaFileOpened())
            {
                videoEngine.InitInputVideoFrameWindowFromSecondSrc((UInt64)secondSourceBox.Handle.ToInt64(), secondSourceBox.Size);
                videoEngine.ShowInputVideoFrameFromSecondSrc(true);
            }
            if (videoEngine.IsBothMediaFilesOpened())
            {
                videoEngine.InitOutputVideoFrameWindow((UInt64)outputFramePictureBox.Handle.ToInt64(), outputFramePictureBox.Size);
                videoEngine.ShowOutputVideoFrame(true);
            }
        }

        public static void DestroyVideoFrames(VDWrapper videoEngine)
        {
            if (!videoEngine.IsStarted())
                return;

            if (videoEngine.IsFirstMediaFileOpened())
                videoEngine.ShowInputVideoFrameFromFirstSrc(false);
            if (videoEngine.IsSecondMediaFileOpened())
                videoEngine.ShowInputVideoFrameFromSecondSrc(false);
            videoEngine.ShowOutputVideoFrame(false);
        }

        /// <summary>
        /// Lays the frames that the display method shows out in the table, one column each, in the
        /// order first input, output, second input. With the aspect ratio kept, a frame of an open
        /// source is sized to its video's proportions inside its cell, centred or at the top left.
        /// </summary>
        public static void UpdateTableWithVideoFrames(TableLayoutPanel table, PictureBox firstFramePictureBox, PictureBox secondFramePictureBox, PictureBox outputFramePictureBox, VideoFramesDisplayMethodType displayMethod, bool keepAspectRatio, bool alignCenter, bool isFirstOpened, bool isSecondOpened, bool isAnyOpened, int firstWidth, int firstHeight, int secondWidth, int secondHeight, int outputWidth, int outputHeight)
        {
            bool showFirst = displayMethod == VideoFramesDisplayMethodType.DisplayAll || displayMethod == VideoFramesDisplayMethodType.DisplayFirstInput || displayMethod == VideoFramesDisplayMethodType.DisplayFirstInputAndOutput || displayMethod == VideoFramesDisplayMethodType.DisplayFirstInputAndSecondInput;
            bool showOutput = displayMethod == VideoFramesDisplayMethodType.DisplayAll || displayMethod == VideoFramesDisplayMethodType.DisplayOutput || displayMethod == VideoFramesDisplayMethodType.DisplayFirstInputAndOutput || displayMethod == VideoFramesDisplayMethodType.DisplaySecondInputAndOutput;
            bool showSecond = displayMethod == VideoFramesDisplayMethodType.DisplayAll || displayMethod == VideoFramesDisplayMethodType.DisplaySecondInput || displayMethod == VideoFramesDisplayMethodType.DisplaySecondInputAndOutput || displayMethod == VideoFramesDisplayMethodType.DisplayFirstInputAndSecondInput;

            List<PictureBox> shown = new List<PictureBox>();
            List<Size> videoSizes = new List<Size>();
            if (showFirst)
            {
                shown.Add(firstFramePictureBox);
                videoSizes.Add(isFirstOpened ? new Size(firstWidth, firstHeight) : Size.Empty);
            }
            if (showOutput)
            {
                shown.Add(outputFramePictureBox);
                videoSizes.Add(isFirstOpened && isSecondOpened ? new Size(outputWidth, outputHeight) : Size.Empty);
            }
            if (showSecond)
            {
                shown.Add(secondFramePictureBox);
                videoSizes.Add(isSecondOpened ? new Size(secondWidth, secondHeight) : Size.Empty);
            }

            // Each frame keeps its own column and a hidden frame's column has no width: a hidden
            // control still holds its cell in Mono's table, so the shown ones can't move into it.
            table.SuspendLayout();
            table.ColumnStyles.Clear();
            table.RowStyles.Clear();
            table.ColumnCount = 3;
            table.RowCount = 1;
            table.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            PictureBox[] columns = { firstFramePictureBox, outputFramePictureBox, secondFramePictureBox };
            bool[] showColumns = { showFirst, showOutput, showSecond };
            for (int column = 0; column < columns.Length; column++)
            {
                columns[column].Visible = showColumns[column];
                table.SetCellPosition(columns[column], new TableLayoutPanelCellPosition(column, 0));
                table.ColumnStyles.Add(showColumns[column] ? new ColumnStyle(SizeType.Percent, 100F / shown.Count) : new ColumnStyle(SizeType.Absolute, 0F));
            }

            Size cell = new Size(table.ClientSize.Width / Math.Max(1, shown.Count), table.ClientSize.Height);
            for (int column = 0; column < shown.Count; column++)
            {
                PictureBox box = shown[column];
                Size video = videoSizes[column];
                if (keepAspectRatio && isAnyOpened && video.Width > 0 && video.Height > 0)
                {
                    int width = cell.Width - box.Margin.Horizontal;
                    int height = cell.Height - box.Margin.Vertical;
                    if ((long)width * video.Height > (long)height * video.Width)
                        width = (int)((long)height * video.Width / video.Height);
                    else
                        height = (int)((long)width * video.Height / video.Width);
                    box.Dock = DockStyle.None;
                    box.Anchor = alignCenter ? AnchorStyles.None : AnchorStyles.Top | AnchorStyles.Left;
                    box.Size = new Size(Math.Max(1, width), Math.Max(1, height));
                }
                else
                {
                    box.Dock = DockStyle.Fill;
                }
            }
            table.ResumeLayout(true);
        }

        /// <summary>
        /// Frame borders on or off; the output frame is drawn sunken while both sources make it.
        /// </summary>
        public static void UpdateVideoFramesBorderStyles(VDWrapper videoEngine, PictureBox firstFramePictureBox, PictureBox secondFramePictureBox, PictureBox outputFramePictureBox, bool isBothOpened, bool showBorders, bool swapSources)
        {
            BorderStyle inputBorder = showBorders ? BorderStyle.FixedSingle : BorderStyle.None;
            firstFramePictureBox.BorderStyle = inputBorder;
            secondFramePictureBox.BorderStyle = inputBorder;
            outputFramePictureBox.BorderStyle = showBorders && isBothOpened ? BorderStyle.Fixed3D : inputBorder;
        }

        public static void UpdateVideoDubKeepAspectRatio(VDWrapper videoEngine, bool keepAspectRatio)
        {
            if (!videoEngine.IsStarted())
                return;

            videoEngine.SetKeepAspectRatioForInputVideoFrameFromFirstSrc(keepAspectRatio);
            videoEngine.SetKeepAspectRatioForInputVideoFrameFromSecondSrc(keepAspectRatio);
            videoEngine.SetKeepAspectRatioForOutputVideoFrame(keepAspectRatio);
        }

        /// <summary>
        /// Opens the file with the program the system has for it: the shell's open on Windows,
        /// xdg-open elsewhere (Mono's shell open refuses a file that is not executable).
        /// </summary>
        public static void RunVideoFile(string filePath)
        {
            bool isUnix = Environment.OSVersion.Platform == PlatformID.Unix;
            ProcessStartInfo startInfo = isUnix ? new ProcessStartInfo("xdg-open", "\"" + filePath + "\"") : new ProcessStartInfo(filePath);
            startInfo.UseShellExecute = !isUnix;
            using (Process.Start(startInfo))
            {
            }
        }

        /// <summary>
        /// Puts a picture of that part of the screen (the window) on the clipboard.
        /// </summary>
        public static void CopyApplicationScreenshotsToClipboard(int left, int top, int width, int height)
        {
            // The clipboard keeps the picture, so it is not disposed here.
            Bitmap screenshot = new Bitmap(width, height);
            using (Graphics graphics = Graphics.FromImage(screenshot))
            {
                graphics.CopyFromScreen(left, top, 0, 0, new Size(width, height));
            }
            Clipboard.SetImage(screenshot);
        }
    }
}
