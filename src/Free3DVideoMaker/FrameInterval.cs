namespace Free3DVideoMaker
{
    /// <summary>
    /// A range of frame numbers, both ends included. A cleared interval (-1..-1) is not valid.
    /// </summary>
    public class FrameInterval
    {
        public FrameInterval()
        {
            Clear();
        }

        public FrameInterval(long startFrame, long endFrame)
        {
            StartFrame = startFrame;
            EndFrame = endFrame;
        }

        public long StartFrame { get; set; }

        public long EndFrame { get; set; }

        public long FramesCount
        {
            get { return IsValidInterval() ? EndFrame - StartFrame + 1 : 0; }
        }

        public bool IsValidInterval()
        {
            return StartFrame >= 0 && EndFrame >= StartFrame;
        }

        public bool Contains(long frameNumber)
        {
            return IsValidInterval() && frameNumber >= StartFrame && frameNumber <= EndFrame;
        }

        /// <summary>
        /// Brings a frame number into the interval: below the start gives the start, past the end
        /// gives the end.
        /// </summary>
        public long AdjustFrame(long frameNumber)
        {
            if (frameNumber < StartFrame)
                return StartFrame;
            if (frameNumber > EndFrame)
                return EndFrame;
            return frameNumber;
        }

        public void Clear()
        {
            StartFrame = -1;
            EndFrame = -1;
        }

        /// <summary>
        /// The frames both intervals hold, or null when either is not valid or they do not overlap.
        /// </summary>
        public static FrameInterval Intersection(FrameInterval first, FrameInterval second)
        {
            if (first == null || second == null || !first.IsValidInterval() || !second.IsValidInterval())
                return null;

            FrameInterval result = new FrameInterval(
                first.StartFrame > second.StartFrame ? first.StartFrame : second.StartFrame,
                first.EndFrame < second.EndFrame ? first.EndFrame : second.EndFrame);
            return result.IsValidInterval() ? result : null;
        }
    }
}
