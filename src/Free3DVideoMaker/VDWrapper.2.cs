using System.Runtime.CompilerServices;
using Free3DVideoMaker.Win32Interop;

namespace Free3DVideoMaker
{
	public partial class VDWrapper
	{
		/// <summary>
		/// Loads both native libraries and binds every entry point from them, filling the fields
		/// the wrapper calls later. On return both handles are nonzero; if either load fails, an
		/// exception is thrown before any binding happens.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RunLibraryInitSequence()
		{
			uint errorCode = 0u;
			InitialHandle = Win32SysUtils.LoadLibrary(ResourceHolder.Strings.GetString(22270));
			if (InitialHandle.ToInt64() == 0L)
			{
				// The native error code is read at once, before HandleLoadFailure runs, because
				// any Win32 call made during cleanup could overwrite the last-error value and the
				// exception would then report the wrong cause.
				errorCode = (uint)GetLastNativeError();
				HandleLoadFailure();
				// The native error code goes to VDException as the first argument. The 22 in the
				// second argument is the same for both load failures, so only the error code and
				// the message string tell them apart.
				throw new VDException((ulong)errorCode, 22UL, ResourceHolder.Strings.GetString(22298));
			}
			// The second library is loaded only after the first one has loaded. A failure here
			// means the first handle is already open when HandleLoadFailure runs.
			SecondaryHandle = Win32SysUtils.LoadLibrary(ResourceHolder.Strings.GetString(22360));
			if (SecondaryHandle.ToInt64() == 0L)
			{
				errorCode = (uint)GetLastNativeError();
				// This calls the same cleanup as the first failure, even though the first library
				// has already loaded at this point.
				HandleLoadFailure();
				throw new VDException((ulong)errorCode, 22UL, ResourceHolder.Strings.GetString(22390));
			}

			// Binding starts only after both loads have succeeded, so every Init and Bind call
			// below gets a nonzero handle. Each call takes a field and the handle of the library
			// it is bound from.
			InitInputFilterProc(primaryInputFilterProc, InitialHandle);
			InitInputFilterProc(secondaryInputFilterProc, SecondaryHandle);
			InitOutputFilterProc(primaryOutputFilterProc, InitialHandle);
			InitOutputFilterProc(secondaryOutputFilterProc, SecondaryHandle);
			InitConfigProc(primaryConfigProc, InitialHandle);
			InitConfigProc(secondaryConfigProc, SecondaryHandle);
			InitPreviewProc(primaryPreviewProc, InitialHandle);
			InitPreviewProc(secondaryPreviewProc, SecondaryHandle);
			InitRenderProc(primaryRenderProc, InitialHandle);
			InitRenderProc(secondaryRenderProc, SecondaryHandle);
			InitEncodeProc(primaryEncodeProc, InitialHandle);
			// From here on, several kinds are bound from one library only. Encode, seek,
			// scale-free entries such as uint producer, string, load, save and compressor come
			// from the first handle, and decode and crop come from the second. Moving a call to
			// the other handle changes which library serves it.
			InitDecodeProc(secondaryDecodeProc, SecondaryHandle);
			InitSeekProc(primarySeekProc, InitialHandle);
			InitCropProc(secondaryCropProc, SecondaryHandle);
			InitScaleProc(primaryScaleProc, InitialHandle);
			InitScaleProc(secondaryScaleProc, SecondaryHandle);
			InitFadeProc(primaryFadeProc, InitialHandle);
			InitFadeProc(secondaryFadeProc, SecondaryHandle);
			InitTransitionProc(primaryTransitionProc, InitialHandle);
			InitTransitionProc(secondaryTransitionProc, SecondaryHandle);
			InitMaskProc(primaryMaskProc, InitialHandle);
			InitMaskProc(secondaryMaskProc, SecondaryHandle);
			InitBlendProc(primaryBlendProc, InitialHandle);
			InitBlendProc(secondaryBlendProc, SecondaryHandle);
			InitOverlayProc(primaryOverlayProc, InitialHandle);
			InitOverlayProc(secondaryOverlayProc, SecondaryHandle);
			InitTextProc(primaryTextProc, InitialHandle);
			InitTextProc(secondaryTextProc, SecondaryHandle);
			InitAudioProc(primaryAudioProc, InitialHandle);
			InitAudioProc(secondaryAudioProc, SecondaryHandle);
			InitFilterIdProc(primaryFilterIdProc, InitialHandle);
			InitFilterIdProc(secondaryFilterIdProc, SecondaryHandle);
			InitFilterCountProc(primaryFilterCountProc, InitialHandle);
			InitFilterCountProc(secondaryFilterCountProc, SecondaryHandle);
			InitFilterGroupProc(primaryFilterGroupProc, InitialHandle);
			InitFilterGroupProc(secondaryFilterGroupProc, SecondaryHandle);
			InitFilterOptionsProc(primaryFilterOptionsProc, InitialHandle);
			InitFilterOptionsProc(secondaryFilterOptionsProc, SecondaryHandle);
			// This block up to the Import calls binds only from the first library, with no
			// counterpart field for the second.
			InitUintProducerProc(primaryUintProducerProc, InitialHandle);
			InitStringProc(primaryStringProc, InitialHandle);
			InitLoadProc(primaryLoadProc, InitialHandle);
			InitSaveProc(primarySaveProc, InitialHandle);
			InitExportProc(primaryExportProc, InitialHandle);
			InitCompressorProc(primaryCompressorProc, InitialHandle);
			InitImportProc(primaryImportProc, InitialHandle);
			InitImportProc(secondaryImportProc, SecondaryHandle);
			InitPlayerProc(primaryPlayerProc, InitialHandle);
			InitPlayerProc(secondaryPlayerProc, SecondaryHandle);
			InitGetterProc(primaryGetterProc, InitialHandle);
			InitGetterProc(secondaryGetterProc, SecondaryHandle);
			InitMonitorProc(primaryMonitorProc, InitialHandle);
			InitMonitorProc(secondaryMonitorProc, SecondaryHandle);
			InitSizeProc(primarySizeProc, InitialHandle);
			InitCountProc(primaryCountProc, InitialHandle);
			InitWindowSizeProc(primaryWindowSizeProc, InitialHandle);
			InitWindowSizeProc(secondaryWindowSizeProc, SecondaryHandle);
			InitWindowBoundsProc(primaryWindowBoundsProc, InitialHandle);
			InitResizeProc(primaryResizeProc, InitialHandle);
			InitResizeProc(secondaryResizeProc, SecondaryHandle);
			InitViewResizeProc(primaryViewResizeProc, InitialHandle);
			InitPreviewVisibilityProc(primaryPreviewVisibilityProc, InitialHandle);
			InitPreviewVisibilityProc(secondaryPreviewVisibilityProc, SecondaryHandle);
			InitControlVisibilityProc(primaryControlVisibilityProc, InitialHandle);
			InitStateProc(primaryStateProc, InitialHandle);
			InitStateProc(secondaryStateProc, SecondaryHandle);
			InitProgressProc(primaryProgressProc, InitialHandle);
			InitPositionProc(primaryPositionProc, InitialHandle);
			InitLengthProc(primaryLengthProc, InitialHandle);
			InitLengthProc(secondaryLengthProc, SecondaryHandle);
			InitFrameRateProc(primaryFrameRateProc, InitialHandle);
			InitFrameCountProc(primaryFrameCountProc, InitialHandle);
			InitWidthProc(primaryWidthProc, InitialHandle);
			InitWidthProc(secondaryWidthProc, SecondaryHandle);
			InitHeightProc(primaryHeightProc, InitialHandle);
			InitKeepProc(primaryKeepProc, InitialHandle);
			InitKeepProc(secondaryKeepProc, SecondaryHandle);
			InitRetainProc(primaryRetainProc, InitialHandle);
			InitSeekFrameProc(primarySeekFrameProc, InitialHandle);
			InitSeekFrameProc(secondarySeekFrameProc, SecondaryHandle);
			InitUpdateFrameProc(primaryUpdateFrameProc, InitialHandle);
			InitUpdateFrameProc(secondaryUpdateFrameProc, SecondaryHandle);
			InitStepFrameProc(primaryStepFrameProc, InitialHandle);
			InitRefreshFrameProc(primaryRefreshFrameProc, InitialHandle);
			InitDisplayProc(primaryDisplayProc, InitialHandle);
			InitDisplayProc(secondaryDisplayProc, SecondaryHandle);
			InitCaptureProc(primaryCaptureProc, InitialHandle);
			InitFrameRangeProc(primaryFrameRangeProc, InitialHandle);
			InitFrameRangeProc(secondaryFrameRangeProc, SecondaryHandle);
			InitDisposeProc(primaryDisposeProc, InitialHandle);
			InitDisposeProc(secondaryDisposeProc, SecondaryHandle);
			// The Bind calls follow all the Init calls. Startup and shutdown are bound for both
			// libraries, while play, pause, resume, swap buffers, capture, method lookup and flush
			// are bound only from the first library.
			BindStartup(primaryStartupBinding, InitialHandle);
			BindStartup(secondaryStartupBinding, SecondaryHandle);
			BindShutdown(primaryShutdownBinding, InitialHandle);
			BindShutdown(secondaryShutdownBinding, SecondaryHandle);
			BindConfigure(primaryConfigureBinding, InitialHandle);
			BindConfigure(secondaryConfigureBinding, SecondaryHandle);
			BindOpenMedia(primaryOpenMediaBinding, InitialHandle);
			BindOpenMedia(secondaryOpenMediaBinding, SecondaryHandle);
			BindRender(primaryRenderBinding, InitialHandle);
			BindRender(secondaryRenderBinding, SecondaryHandle);
			BindEncode(primaryEncodeBinding, InitialHandle);
			BindEncode(secondaryEncodeBinding, SecondaryHandle);
			BindDecode(primaryDecodeBinding, InitialHandle);
			BindDecode(secondaryDecodeBinding, SecondaryHandle);
			BindSeek(primarySeekBinding, InitialHandle);
			BindSeek(secondarySeekBinding, SecondaryHandle);
			BindPlay(primaryPlayBinding, InitialHandle);
			BindSwapBuffers(primarySwapBuffersBinding, InitialHandle);
			BindPause(primaryPauseBinding, InitialHandle);
			BindResume(primaryResumeBinding, InitialHandle);
			BindCapture(primaryCaptureBinding, InitialHandle);
			BindLookupMethod(primaryLookupMethodBinding, InitialHandle);
			BindExport(primaryExportBinding, InitialHandle);
			BindExport(secondaryExportBinding, SecondaryHandle);
			BindFlush(primaryFlushBinding, InitialHandle);
		}
	}
}
