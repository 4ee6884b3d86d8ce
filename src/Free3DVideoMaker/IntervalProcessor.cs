namespace Free3DVideoMaker
{
    /// <summary>
    /// Keeps the whole frame range of each source and works out the ranges that make the output:
    /// both eyes give as many frames as the shorter chosen range holds.
    /// </summary>
    public class IntervalProcessor
    {
        private readonly FrameInterval intervalFromFirstSource = new FrameInterval();
        private readonly FrameInterval intervalFromSecondSource = new FrameInterval();

        public FrameInterval IntervalFromFirstSource
        {
            get { return intervalFromFirstSource; }
        }

        public FrameInterval IntervalFromSecondSource
        {
            get { return intervalFromSecondSource; }
        }

        public void InitIntervalFromFirstSource(long firstFrame, long lastFrame)
        {
            intervalFromFirstSource.StartFrame = firstFrame;
            intervalFromFirstSource.EndFrame = lastFrame;
        }

        public void InitIntervalFromSecondSource(long firstFrame, long lastFrame)
        {
            intervalFromSecondSource.StartFrame = firstFrame;
            intervalFromSecondSource.EndFrame = lastFrame;
        }

        public long CorrectStartFrameFromFirstSource(long frameNumber)
        {
            return CorrectFrame(intervalFromFirstSource, frameNumber);
        }

        public long CorrectEndFrameFromFirstSource(long frameNumber)
        {
            return CorrectFrame(intervalFromFirstSource, frameNumber);
        }

        public long CorrectStartFrameFromSecondSource(long frameNumber)
        {
            return CorrectFrame(intervalFromSecondSource, frameNumber);
        }

        public long CorrectEndFrameFromSecondSource(long frameNumber)
        {
            return CorrectFrame(intervalFromSecondSource, frameNumber);
        }

        /// <summary>
        /// The part of the first source's chosen range that goes to the output, in its own frame
        /// numbers; null unless both ranges are valid.
        /// </summary>
        public FrameInterval GetResultIntervalForFirstSource(FrameInterval firstInterval, FrameInterval secondInterval)
        {
            return GetResultInterval(firstInterval, GetResultFramesCount(firstInterval, secondInterval));
        }

        public FrameInterval GetResultIntervalForSecondSource(FrameInterval firstInterval, FrameInterval secondInterval)
        {
            return GetResultInterval(secondInterval, GetResultFramesCount(firstInterval, secondInterval));
        }

        /// <summary>
        /// The output's own frames, numbered from 0: as many as the shorter range, or as the one
        /// valid range; null when neither is valid.
        /// </summary>
        public FrameInterval GetResultIntervalToDisplay(FrameInterval firstInterval, FrameInterval secondInterval)
        {
            long count = GetResultFramesCount(firstInterval, secondInterval);
            if (count == 0)
                count = firstInterval.FramesCount > 0 ? firstInterval.FramesCount : secondInterval.FramesCount;
            return count > 0 ? new FrameInterval(0, count - 1) : null;
        }

        private static long CorrectFrame(FrameInterval sourceInterval, long frameNumber)
        {
            return sourceInterval.IsValidInterval() ? sourceInterval.AdjustFrame(frameNumber) : frameNumber;
        }

        private static long GetResultFramesCount(FrameInterval firstInterval, FrameInterval secondInterval)
        {
            if (!firstInterval.IsValidInterval() || !secondInterval.IsValidInterval())
                return 0;
            return firstInterval.FramesCount < secondInterval.FramesCount ? firstInterval.FramesCount : secondInterval.FramesCount;
        }

        private static FrameInterval GetResultInterval(FrameInterval interval, long framesCount)
        {
            return framesCount > 0 ? new FrameInterval(interval.StartFrame, interval.StartFrame + framesCount - 1) : null;
        }
    }
}
