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
			InitInputFilterProc(inputFilterProc1, InitialHandle);
			InitInputFilterProc(inputFilterProc2, SecondaryHandle);
			InitOutputFilterProc(getStateDelegate1, InitialHandle);
			InitOutputFilterProc(getStateDelegate2, SecondaryHandle);
			InitConfigProc(configProc1, InitialHandle);
			InitConfigProc(configProc2, SecondaryHandle);
			InitPreviewProc(isBusyDelegate1, InitialHandle);
			InitPreviewProc(isBusyDelegate2, SecondaryHandle);
			InitRenderProc(closeProcedure1, InitialHandle);
			InitRenderProc(closeProcedure2, SecondaryHandle);
			InitEncodeProc(encodeProc, InitialHandle);
			// From here on, several kinds are bound from one library only. Encode, seek,
			// scale-free entries such as uint producer, string, load, save and compressor come
			// from the first handle, and decode and crop come from the second. Moving a call to
			// the other handle changes which library serves it.
			InitDecodeProc(decodeProc, SecondaryHandle);
			InitSeekProc(bindSlaveServerKeyDelegate, InitialHandle);
			InitCropProc(bindPrimaryServerKeyDelegate, SecondaryHandle);
			InitScaleProc(cropProcedure1, InitialHandle);
			InitScaleProc(cropProcedure2, SecondaryHandle);
			InitFadeProc(clearDelegate1, InitialHandle);
			InitFadeProc(clearDelegate2, SecondaryHandle);
			InitTransitionProc(countFiltersDelegate1, InitialHandle);
			InitTransitionProc(countFiltersDelegate2, SecondaryHandle);
			InitMaskProc(getFilterCallback1, InitialHandle);
			InitMaskProc(getFilterCallback2, SecondaryHandle);
			InitBlendProc(blendProc1, InitialHandle);
			InitBlendProc(blendProc2, SecondaryHandle);
			InitOverlayProc(getFilterOptionsDelegate1, InitialHandle);
			InitOverlayProc(getFilterOptionsDelegate2, SecondaryHandle);
			InitTextProc(getFilterParametersCallback1, InitialHandle);
			InitTextProc(getFilterParametersCallback2, SecondaryHandle);
			InitAudioProc(audioProc1, InitialHandle);
			InitAudioProc(audioProc2, SecondaryHandle);
			InitFilterIdProc(enableFilterDelegate1, InitialHandle);
			InitFilterIdProc(enableFilterDelegate2, SecondaryHandle);
			InitFilterCountProc(filterCountFunc1, InitialHandle);
			InitFilterCountProc(filterCountFunc2, SecondaryHandle);
			InitFilterGroupProc(probeProcedure1, InitialHandle);
			InitFilterGroupProc(probeProcedure2, SecondaryHandle);
			InitFilterOptionsProc(filterOptionsSetter1, InitialHandle);
			InitFilterOptionsProc(filterOptionsSetter2, SecondaryHandle);
			// This block up to the Import calls binds only from the first library, with no
			// counterpart field for the second.
			InitUintProducerProc(engineCallback, InitialHandle);
			InitStringProc(getCompressorsCountDelegate, InitialHandle);
			InitLoadProc(getMediaCompressorDelegate, InitialHandle);
			InitSaveProc(getCompressorOptionsDelegate, InitialHandle);
			InitExportProc(exportProc, InitialHandle);
			InitCompressorProc(compressorIdFunc, InitialHandle);
			InitImportProc(denoiseProcedure1, InitialHandle);
			InitImportProc(denoiseProcedure2, SecondaryHandle);
			InitPlayerProc(openFileDelegate1, InitialHandle);
			InitPlayerProc(openFileDelegate2, SecondaryHandle);
			InitGetterProc(blurProcedure1, InitialHandle);
			InitGetterProc(blurProcedure2, SecondaryHandle);
			InitMonitorProc(getFileNameDelegate1, InitialHandle);
			InitMonitorProc(getFileNameDelegate2, SecondaryHandle);
			InitSizeProc(convertFileCallback, InitialHandle);
			InitCountProc(analyzeProcedure, InitialHandle);
			InitWindowSizeProc(resizeWindowCallback1, InitialHandle);
			InitWindowSizeProc(resizeWindowCallback2, SecondaryHandle);
			InitWindowBoundsProc(previewProcedure, InitialHandle);
			InitResizeProc(frameResizer1, InitialHandle);
			InitResizeProc(frameResizer2, SecondaryHandle);
			InitViewResizeProc(setSizeDelegate, InitialHandle);
			InitPreviewVisibilityProc(captionProcedure1, InitialHandle);
			InitPreviewVisibilityProc(captionProcedure2, SecondaryHandle);
			InitControlVisibilityProc(auxiliaryProcedure, InitialHandle);
			InitStateProc(stabilizeProcedure1, InitialHandle);
			InitStateProc(stabilizeProcedure2, SecondaryHandle);
			InitProgressProc(finishDelegate, InitialHandle);
			InitPositionProc(equalizeProcedure, InitialHandle);
			InitLengthProc(getStatusCallback1, InitialHandle);
			InitLengthProc(getStatusCallback2, SecondaryHandle);
			InitFrameRateProc(frameRateGetter, InitialHandle);
			InitFrameCountProc(frameCountGetter, InitialHandle);
			InitWidthProc(releaseDelegate1, InitialHandle);
			InitWidthProc(releaseDelegate2, SecondaryHandle);
			InitHeightProc(closeDelegate, InitialHandle);
			InitKeepProc(duplicateProcedure1, InitialHandle);
			InitKeepProc(duplicateProcedure2, SecondaryHandle);
			InitRetainProc(mergeProcedure, InitialHandle);
			InitSeekFrameProc(frameSeeker1, InitialHandle);
			InitSeekFrameProc(frameSeeker2, SecondaryHandle);
			InitUpdateFrameProc(concatProcedure1, InitialHandle);
			InitUpdateFrameProc(concatProcedure2, SecondaryHandle);
			InitStepFrameProc(frameStepper, InitialHandle);
			InitRefreshFrameProc(frameRefresher, InitialHandle);
			InitDisplayProc(displayProc1, InitialHandle);
			InitDisplayProc(displayProc2, SecondaryHandle);
			InitCaptureProc(captureProc, InitialHandle);
			InitFrameRangeProc(frameRangeSetter1, InitialHandle);
			InitFrameRangeProc(frameRangeSetter2, SecondaryHandle);
			InitDisposeProc(sourceProcedure1, InitialHandle);
			InitDisposeProc(sourceProcedure2, SecondaryHandle);
			// The Bind calls follow all the Init calls. Startup and shutdown are bound for both
			// libraries, while play, pause, resume, swap buffers, capture, method lookup and flush
			// are bound only from the first library.
			BindStartup(getLastFrameDelegate1, InitialHandle);
			BindStartup(getLastFrameDelegate2, SecondaryHandle);
			BindShutdown(getFramesCountDelegate1, InitialHandle);
			BindShutdown(getFramesCountDelegate2, SecondaryHandle);
			BindConfigure(configureProcedure1, InitialHandle);
			BindConfigure(configureProcedure2, SecondaryHandle);
			BindOpenMedia(openMediaCallback1, InitialHandle);
			BindOpenMedia(openMediaCallback2, SecondaryHandle);
			BindRender(getTotalCountDelegate1, InitialHandle);
			BindRender(getTotalCountDelegate2, SecondaryHandle);
			BindEncode(encodeProcedure1, InitialHandle);
			BindEncode(encodeProcedure2, SecondaryHandle);
			BindDecode(decodeProcedure1, InitialHandle);
			BindDecode(decodeProcedure2, SecondaryHandle);
			BindSeek(getAudioStreamOptionsDelegate1, InitialHandle);
			BindSeek(getAudioStreamOptionsDelegate2, SecondaryHandle);
			BindPlay(getSwapStateDelegate, InitialHandle);
			BindSwapBuffers(swapBuffersCallback, InitialHandle);
			BindPause(getMethodIdDelegate, InitialHandle);
			BindResume(methodSelector, InitialHandle);
			BindCapture(captureProcedure, InitialHandle);
			BindLookupMethod(lookupMethodCallback, InitialHandle);
			BindExport(exportProcedure1, InitialHandle);
			BindExport(exportProcedure2, SecondaryHandle);
			BindFlush(flushProcedure, InitialHandle);
		}
	}
}
