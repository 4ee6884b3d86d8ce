using Xunit;

namespace Free3DVideoMaker.Tests
{
    public class IntervalProcessorTests
    {
        [Fact]
        public void ResultIntervalsTakeTheShorterRangeFromEachStart()
        {
            IntervalProcessor processor = new IntervalProcessor();
            FrameInterval first = new FrameInterval(10, 29);
            FrameInterval second = new FrameInterval(5, 12);
            // The first range spans 20 frames and the second 8, so each result keeps its own start
            // and runs 8 frames: 10 to 17 and 5 to 12.
            FrameInterval firstResult = processor.GetResultIntervalForFirstSource(first, second);
            FrameInterval secondResult = processor.GetResultIntervalForSecondSource(first, second);
            Assert.Equal(10, firstResult.StartFrame);
            Assert.Equal(17, firstResult.EndFrame);
            Assert.Equal(5, secondResult.StartFrame);
            Assert.Equal(12, secondResult.EndFrame);
            // The display interval is the same length counted from 0, so 0 to 7.
            FrameInterval shown = processor.GetResultIntervalToDisplay(first, second);
            Assert.Equal(0, shown.StartFrame);
            Assert.Equal(7, shown.EndFrame);
        }

        [Fact]
        public void WithOneValidRangeOnlyTheDisplayIntervalExists()
        {
            IntervalProcessor processor = new IntervalProcessor();
            FrameInterval first = new FrameInterval(10, 29);
            // With one range invalid, neither source gets a result, yet the display still covers
            // the valid range: 0 to 19 for its 20 frames.
            Assert.Null(processor.GetResultIntervalForFirstSource(first, new FrameInterval()));
            Assert.Equal(19, processor.GetResultIntervalToDisplay(first, new FrameInterval()).EndFrame);
            Assert.Null(processor.GetResultIntervalToDisplay(new FrameInterval(), new FrameInterval()));
        }

        [Fact]
        public void FramesAreCorrectedIntoTheirSourcesRange()
        {
            IntervalProcessor processor = new IntervalProcessor();
            processor.InitIntervalFromFirstSource(0, 99);
            processor.InitIntervalFromSecondSource(0, 49);
            // Frames are clamped into the range the source was initialised with.
            Assert.Equal(0, processor.CorrectStartFrameFromFirstSource(-5));
            Assert.Equal(99, processor.CorrectEndFrameFromFirstSource(150));
            Assert.Equal(49, processor.CorrectEndFrameFromSecondSource(60));
            processor.IntervalFromSecondSource.Clear();
            // Once the second range is cleared, frames pass through unchanged.
            Assert.Equal(60, processor.CorrectEndFrameFromSecondSource(60));
        }
    }
}
