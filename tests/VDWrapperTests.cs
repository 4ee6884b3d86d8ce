using System;
using System.IO;
using Free3DVideoMaker.VDInterop;
using Xunit;

namespace Free3DVideoMaker.Tests
{
    public class VDWrapperTests : IDisposable
    {
        private readonly VDWrapper engine = new VDWrapper();
        private readonly string folder = TestSupport.NewFolder();

        public void Dispose()
        {
            // xUnit builds a fresh instance for each test and disposes it afterwards, so the
            // engine is stopped even when an assertion fails.
            engine.Stop();
        }

        [Fact]
        public void StartBindsBothServersAndStopReleasesThem()
        {
            Assert.False(engine.IsStarted());
            engine.Start();
            Assert.True(engine.IsStarted());
            Assert.False(engine.IsBusy());
            Assert.Equal(5, engine.GetListOfAnaglyphMethods().Count);
            Assert.Equal("YUV4MPEG2", engine.GetListOfCompressors()[0].name);
            engine.Stop();
            Assert.False(engine.IsStarted());
            // Restarting after a stop must bind the servers again.
            engine.Start();
            Assert.True(engine.IsStarted());
        }

        [Fact]
        public void AYuv4mpegSourceOpensInEachSlotWithItsOwnHeader()
        {
            engine.Start();
            string first = TestSupport.WriteY4m(folder, "left.y4m", 32, 16, 12, "30000:1001");
            string second = TestSupport.WriteY4m(folder, "right.y4m", 8, 4, 3);
            engine.OpenFirstMediaFile(first);
            engine.OpenSecondMediaFile(second);
            Assert.True(engine.IsBothMediaFilesOpened());

            VDInteropDefs.MediaFileOptions options = engine.GetMediaFileOptionsFromFirstSrc();
            Assert.Equal(0, options.firstVideoFramePos);
            // Twelve frames give positions 0 to 11.
            Assert.Equal(11, options.lastVideoFramePos);
            VDInteropDefs.VideoStreamOptions video = engine.GetVideoStreamOptionsFromFirstSrc();
            Assert.Equal(32, video.width);
            Assert.Equal(16, video.height);
            // A rate of 30000:1001 is about 29.97, so it is compared to 2 decimals.
            Assert.Equal(29.97, video.frameRate, 2);
            Assert.Equal(2, engine.GetMediaFileOptionsFromSecondSrc().lastVideoFramePos);
            Assert.Equal(8, engine.GetVideoStreamOptionsFromSecondSrc().width);
            Assert.Empty(engine.GetAudioStreamsFromSecondSrc());
            Assert.Equal(second, engine.GetSecondMediaFileName());

            engine.CloseFirstMediaFile();
            // Closing one slot leaves the other open.
            Assert.False(engine.IsFirstMediaFileOpened());
            Assert.True(engine.IsSecondMediaFileOpened());
        }

        [Fact]
        public void AFileThatIsNoYuv4mpegIsRefusedAndStaysClosed()
        {
            engine.Start();
            string path = Path.Combine(folder, "movie.avi");
            File.WriteAllText(path, "RIFF....AVI LIST");
            VDException refused = Assert.Throws<VDException>(() => engine.OpenFirstMediaFile(path));
            Assert.Equal(4UL, refused.CustomError);
            Assert.NotNull(VDWrapper.GetVerboseError(refused.CustomError));
            Assert.False(engine.IsFirstMediaFileOpened());

            VDException missing = Assert.Throws<VDException>(() => engine.OpenSecondMediaFile(Path.Combine(folder, "none.y4m")));
            Assert.Equal(3UL, missing.CustomError);
            Assert.Equal(2UL, missing.SystemError);
        }

        [Fact]
        public void RangeSwapAndMethodShowInTheEnginesNextAnswers()
        {
            engine.Start();
            engine.OpenFirstMediaFile(TestSupport.WriteY4m(folder, "left.y4m", 8, 4, 20));
            engine.DefineStartAndEndFrameNumbersForFirstSrc(4, 9);
            engine.RequestInputVideoFrameFromFirstSrc(15);
            // Frame 15 lies beyond the defined range of 4 to 9, so the engine answers with the
            // range's end, 9.
            Assert.Equal(9, engine.GetCurrentInputVideoFrameFromFirstSrc());
            engine.RequestInputVideoFrameExFromFirstSrc(true, true, 1);
            // The extended request is checked against the start of the defined range, 4, not
            // against frame 0.
            Assert.Equal(4, engine.GetCurrentInputVideoFrameFromFirstSrc());
            // Twenty frames occupy positions 0 to 19, so an end of 20 lies past the last frame and
            // is refused with error 7.
            Assert.Equal(7UL, Assert.Throws<VDException>(() => engine.DefineStartAndEndFrameNumbersForFirstSrc(5, 20)).CustomError);

            engine.SetIsSwap3DVideoSources(true);
            Assert.True(engine.IsSwap3DVideoSources());
            engine.SetCurrentAnaglyphMethod(3);
            Assert.Equal(3, engine.GetCurrentAnaglyphMethod());
            Assert.Throws<VDException>(() => engine.SetCurrentAnaglyphMethod(42));
            // A refused method leaves the previous choice in place.
            Assert.Equal(3, engine.GetCurrentAnaglyphMethod());
        }

        [Fact]
        public void TheOutputNeedsBothSources()
        {
            engine.Start();
            engine.OpenFirstMediaFile(TestSupport.WriteY4m(folder, "left.y4m", 8, 4, 5));
            // An output frame needs both sources, so with only the first open it fails with error
            // 5.
            Assert.Equal(5UL, Assert.Throws<VDException>(() => engine.RequestOutputVideoFrame(1)).CustomError);
            engine.OpenSecondMediaFile(TestSupport.WriteY4m(folder, "right.y4m", 8, 4, 5));
            engine.RequestOutputVideoFrame(1);
            engine.ForceRepaintOutputVideoFrame();
        }
    }
}
