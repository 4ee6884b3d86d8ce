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
			InitInputFilterProc(startServerDelegate1, InitialHandle);
			InitInputFilterProc(startServerDelegate2, SecondaryHandle);
			InitOutputFilterProc(stopServerDelegate1, InitialHandle);
			InitOutputFilterProc(stopServerDelegate2, SecondaryHandle);
			InitConfigProc(isStartedDelegate1, InitialHandle);
			InitConfigProc(isStartedDelegate2, SecondaryHandle);
			InitPreviewProc(isBusyDelegate1, InitialHandle);
			InitPreviewProc(isBusyDelegate2, SecondaryHandle);
			InitRenderProc(getLastErrorDelegate1, InitialHandle);
			InitRenderProc(getLastErrorDelegate2, SecondaryHandle);
			InitEncodeProc(getPrimaryServerKeyDelegate, InitialHandle);
			// From here on, several kinds are bound from one library only. Encode, seek,
			// scale-free entries such as uint producer, string, load, save and compressor come
			// from the first handle, and decode and crop come from the second. Moving a call to
			// the other handle changes which library serves it.
			InitDecodeProc(getSlaveServerKeyDelegate, SecondaryHandle);
			InitSeekProc(bindSlaveServerKeyDelegate, InitialHandle);
			InitCropProc(bindPrimaryServerKeyDelegate, SecondaryHandle);
			InitScaleProc(cropProcedure1, InitialHandle);
			InitScaleProc(cropProcedure2, SecondaryHandle);
			InitFadeProc(clearDelegate1, InitialHandle);
			InitFadeProc(clearDelegate2, SecondaryHandle);
			InitTransitionProc(countFiltersDelegate1, InitialHandle);
			InitTransitionProc(countFiltersDelegate2, SecondaryHandle);
			InitMaskProc(getFilterDelegate1, InitialHandle);
			InitMaskProc(getFilterDelegate2, SecondaryHandle);
			InitBlendProc(getFilterOptionsCountDelegate1, InitialHandle);
			InitBlendProc(getFilterOptionsCountDelegate2, SecondaryHandle);
			InitOverlayProc(getFilterOptionsDelegate1, InitialHandle);
			InitOverlayProc(getFilterOptionsDelegate2, SecondaryHandle);
			InitTextProc(getFilterParametersCountDelegate1, InitialHandle);
			InitTextProc(getFilterParametersCountDelegate2, SecondaryHandle);
			InitAudioProc(getFilterParameterDelegate1, InitialHandle);
			InitAudioProc(getFilterParameterDelegate2, SecondaryHandle);
			InitFilterIdProc(enableFilterDelegate1, InitialHandle);
			InitFilterIdProc(enableFilterDelegate2, SecondaryHandle);
			InitFilterCountProc(filterCountFunc1, InitialHandle);
			InitFilterCountProc(filterCountFunc2, SecondaryHandle);
			InitFilterGroupProc(moveFilterDelegate1, InitialHandle);
			InitFilterGroupProc(moveFilterDelegate2, SecondaryHandle);
			InitFilterOptionsProc(filterOptionsSetter1, InitialHandle);
			InitFilterOptionsProc(filterOptionsSetter2, SecondaryHandle);
			// This block up to the Import calls binds only from the first library, with no
			// counterpart field for the second.
			InitUintProducerProc(engineCallback, InitialHandle);
			InitStringProc(getCompressorsCountDelegate, InitialHandle);
			InitLoadProc(getMediaCompressorDelegate, InitialHandle);
			InitSaveProc(getCompressorOptionsDelegate, InitialHandle);
			InitExportProc(getCurrentCompressorDelegate, InitialHandle);
			InitCompressorProc(setCurrentCompressorDelegate, InitialHandle);
			InitImportProc(isMediaFileOpenedDelegate1, InitialHandle);
			InitImportProc(isMediaFileOpenedDelegate2, SecondaryHandle);
			InitPlayerProc(openFileDelegate1, InitialHandle);
			InitPlayerProc(openFileDelegate2, SecondaryHandle);
			InitGetterProc(closeFileDelegate1, InitialHandle);
			InitGetterProc(closeFileDelegate2, SecondaryHandle);
			InitMonitorProc(getFileNameDelegate1, InitialHandle);
			InitMonitorProc(getFileNameDelegate2, SecondaryHandle);
			InitSizeProc(convertFileDelegate, InitialHandle);
			InitCountProc(stopConversionDelegate, InitialHandle);
			InitWindowSizeProc(setInputFrameWindowDelegate1, InitialHandle);
			InitWindowSizeProc(setInputFrameWindowDelegate2, SecondaryHandle);
			InitWindowBoundsProc(setOutputFrameWindowDelegate, InitialHandle);
			InitResizeProc(resetInputFrameSizeDelegate1, InitialHandle);
			InitResizeProc(resetInputFrameSizeDelegate2, SecondaryHandle);
			InitViewResizeProc(resetOutputFrameSizeDelegate, InitialHandle);
			InitPreviewVisibilityProc(showInputFrameDelegate1, InitialHandle);
			InitPreviewVisibilityProc(showInputFrameDelegate2, SecondaryHandle);
			InitControlVisibilityProc(showOutputFrameDelegate, InitialHandle);
			InitStateProc(repaintInputFrameDelegate1, InitialHandle);
			InitStateProc(repaintInputFrameDelegate2, SecondaryHandle);
			InitProgressProc(repaintOutputFrameDelegate, InitialHandle);
			InitPositionProc(equalizeProcedure, InitialHandle);
			InitLengthProc(forceRepaintInputFrameDelegate1, InitialHandle);
			InitLengthProc(forceRepaintInputFrameDelegate2, SecondaryHandle);
			InitFrameRateProc(forceRepaintOutputFrameDelegate, InitialHandle);
			InitFrameCountProc(frameCountGetter, InitialHandle);
			InitWidthProc(copyInputFrameDelegate1, InitialHandle);
			InitWidthProc(copyInputFrameDelegate2, SecondaryHandle);
			InitHeightProc(copyOutputFrameDelegate, InitialHandle);
			InitKeepProc(keepInputAspectRatioDelegate1, InitialHandle);
			InitKeepProc(keepInputAspectRatioDelegate2, SecondaryHandle);
			InitRetainProc(keepOutputAspectRatioDelegate, InitialHandle);
			InitSeekFrameProc(requestInputFrameDelegate1, InitialHandle);
			InitSeekFrameProc(requestInputFrameDelegate2, SecondaryHandle);
			InitUpdateFrameProc(requestInputFrameExDelegate1, InitialHandle);
			InitUpdateFrameProc(requestInputFrameExDelegate2, SecondaryHandle);
			InitStepFrameProc(requestOutputFrameDelegate, InitialHandle);
			InitRefreshFrameProc(requestOutputFrameExDelegate, InitialHandle);
			InitDisplayProc(getCurrentInputFrameDelegate1, InitialHandle);
			InitDisplayProc(getCurrentInputFrameDelegate2, SecondaryHandle);
			InitCaptureProc(getCurrentOutputFrameDelegate, InitialHandle);
			InitFrameRangeProc(frameRangeSetter1, InitialHandle);
			InitFrameRangeProc(frameRangeSetter2, SecondaryHandle);
			InitDisposeProc(getCurrentFrameDelegate1, InitialHandle);
			InitDisposeProc(getCurrentFrameDelegate2, SecondaryHandle);
			// The Bind calls follow all the Init calls. Startup and shutdown are bound for both
			// libraries, while play, pause, resume, swap buffers, capture, method lookup and flush
			// are bound only from the first library.
			BindStartup(getLastFrameDelegate1, InitialHandle);
			BindStartup(getLastFrameDelegate2, SecondaryHandle);
			BindShutdown(getFramesCountDelegate1, InitialHandle);
			BindShutdown(getFramesCountDelegate2, SecondaryHandle);
			BindConfigure(getSizeDelegate1, InitialHandle);
			BindConfigure(getSizeDelegate2, SecondaryHandle);
			BindOpenMedia(getMediaFileOptionsDelegate1, InitialHandle);
			BindOpenMedia(getMediaFileOptionsDelegate2, SecondaryHandle);
			BindRender(getVideoStreamsCountDelegate1, InitialHandle);
			BindRender(getVideoStreamsCountDelegate2, SecondaryHandle);
			BindEncode(getVideoStreamOptionsDelegate1, InitialHandle);
			BindEncode(getVideoStreamOptionsDelegate2, SecondaryHandle);
			BindDecode(getAudioStreamsCountDelegate1, InitialHandle);
			BindDecode(getAudioStreamsCountDelegate2, SecondaryHandle);
			BindSeek(getAudioStreamOptionsDelegate1, InitialHandle);
			BindSeek(getAudioStreamOptionsDelegate2, SecondaryHandle);
			BindPlay(getSwapStateDelegate, InitialHandle);
			BindSwapBuffers(setSwapStateDelegate, InitialHandle);
			BindPause(getMethodIdDelegate, InitialHandle);
			BindResume(methodSelector, InitialHandle);
			BindCapture(getMethodsCountDelegate, InitialHandle);
			BindLookupMethod(lookupMethodDelegate, InitialHandle);
			BindExport(exportProcedure1, InitialHandle);
			BindExport(exportProcedure2, SecondaryHandle);
			BindFlush(flushProcedure, InitialHandle);
		}
	}
}
