using Xunit;

namespace Free3DVideoMaker.Tests
{
    public class FrameIntervalTests
    {
        [Fact]
        public void ValidityFollowsTheEnds()
        {
            // A new interval has both ends at -1, the same state Clear gives, so it is invalid and
            // counts no frames.
            FrameInterval interval = new FrameInterval();
            Assert.False(interval.IsValidInterval());
            Assert.Equal(0, interval.FramesCount);
            interval.StartFrame = 3;
            interval.EndFrame = 7;
            Assert.True(interval.IsValidInterval());
            // Both ends are included: frames 3 to 7 count as 5.
            Assert.Equal(5, interval.FramesCount);
            // A start past the end makes the interval invalid, and Contains then fails even for
            // the start frame.
            interval.StartFrame = 8;
            Assert.False(interval.IsValidInterval());
            Assert.False(interval.Contains(8));
            interval.Clear();
            Assert.Equal(-1, interval.StartFrame);
        }

        [Fact]
        public void IntersectionIsTheSharedFramesOrNull()
        {
            FrameInterval shared = FrameInterval.Intersection(new FrameInterval(0, 10), new FrameInterval(5, 20));
            Assert.Equal(5, shared.StartFrame);
            Assert.Equal(10, shared.EndFrame);
            // Ranges that only touch (ending at 4, starting at 5) share no frame and give null, as
            // an invalid input does.
            Assert.Null(FrameInterval.Intersection(new FrameInterval(0, 4), new FrameInterval(5, 20)));
            Assert.Null(FrameInterval.Intersection(new FrameInterval(), new FrameInterval(5, 20)));
        }

        [Fact]
        public void AdjustFrameBringsAFrameIntoTheInterval()
        {
            FrameInterval interval = new FrameInterval(10, 20);
            // Frames outside the interval are clamped to the nearer end.
            Assert.Equal(10, interval.AdjustFrame(3));
            Assert.Equal(15, interval.AdjustFrame(15));
            Assert.Equal(20, interval.AdjustFrame(99));
            Assert.True(interval.Contains(20));
            Assert.False(interval.Contains(21));
        }
    }
}
