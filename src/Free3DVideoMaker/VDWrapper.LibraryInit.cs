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
			InitStartServerProc(startServerDelegate1, InitialHandle);
			InitStartServerProc(startServerDelegate2, SecondaryHandle);
			InitStopServerProc(stopServerDelegate1, InitialHandle);
			InitStopServerProc(stopServerDelegate2, SecondaryHandle);
			InitIsStartedProc(isStartedDelegate1, InitialHandle);
			InitIsStartedProc(isStartedDelegate2, SecondaryHandle);
			InitIsBusyProc(isBusyDelegate1, InitialHandle);
			InitIsBusyProc(isBusyDelegate2, SecondaryHandle);
			InitGetLastErrorProc(getLastErrorDelegate1, InitialHandle);
			InitGetLastErrorProc(getLastErrorDelegate2, SecondaryHandle);
			InitGetPrimaryServerKeyProc(getPrimaryServerKeyDelegate, InitialHandle);
			// From here on, several kinds are bound from one library only. The primary key
			// getter, the slave key binder, the engine callback and the compressor procedures come
			// from the first handle, and the slave key getter and the primary key binder come from
			// the second. Moving a call to the other handle changes which library serves it.
			InitGetSlaveServerKeyProc(getSlaveServerKeyDelegate, SecondaryHandle);
			InitBindSlaveServerKeyProc(bindSlaveServerKeyDelegate, InitialHandle);
			InitBindPrimaryServerKeyProc(bindPrimaryServerKeyDelegate, SecondaryHandle);
			InitCropProc(cropProcedure1, InitialHandle);
			InitCropProc(cropProcedure2, SecondaryHandle);
			InitClearProc(clearDelegate1, InitialHandle);
			InitClearProc(clearDelegate2, SecondaryHandle);
			InitCountFiltersProc(countFiltersDelegate1, InitialHandle);
			InitCountFiltersProc(countFiltersDelegate2, SecondaryHandle);
			InitGetFilterProc(getFilterDelegate1, InitialHandle);
			InitGetFilterProc(getFilterDelegate2, SecondaryHandle);
			InitGetFilterOptionsCountProc(getFilterOptionsCountDelegate1, InitialHandle);
			InitGetFilterOptionsCountProc(getFilterOptionsCountDelegate2, SecondaryHandle);
			InitGetFilterOptionsProc(getFilterOptionsDelegate1, InitialHandle);
			InitGetFilterOptionsProc(getFilterOptionsDelegate2, SecondaryHandle);
			InitGetFilterParametersCountProc(getFilterParametersCountDelegate1, InitialHandle);
			InitGetFilterParametersCountProc(getFilterParametersCountDelegate2, SecondaryHandle);
			InitGetFilterParameterProc(getFilterParameterDelegate1, InitialHandle);
			InitGetFilterParameterProc(getFilterParameterDelegate2, SecondaryHandle);
			InitEnableFilterProc(enableFilterDelegate1, InitialHandle);
			InitEnableFilterProc(enableFilterDelegate2, SecondaryHandle);
			InitFilterCountProc(filterCountFunc1, InitialHandle);
			InitFilterCountProc(filterCountFunc2, SecondaryHandle);
			InitMoveFilterProc(moveFilterDelegate1, InitialHandle);
			InitMoveFilterProc(moveFilterDelegate2, SecondaryHandle);
			InitSetFilterOptionsProc(filterOptionsSetter1, InitialHandle);
			InitSetFilterOptionsProc(filterOptionsSetter2, SecondaryHandle);
			// This block up to the IsMediaFileOpened calls binds only from the first library, with no
			// counterpart field for the second.
			InitEngineCallbackProc(engineCallback, InitialHandle);
			InitGetCompressorsCountProc(getCompressorsCountDelegate, InitialHandle);
			InitGetMediaCompressorProc(getMediaCompressorDelegate, InitialHandle);
			InitGetCompressorOptionsProc(getCompressorOptionsDelegate, InitialHandle);
			InitGetCurrentCompressorProc(getCurrentCompressorDelegate, InitialHandle);
			InitSetCurrentCompressorProc(setCurrentCompressorDelegate, InitialHandle);
			InitIsMediaFileOpenedProc(isMediaFileOpenedDelegate1, InitialHandle);
			InitIsMediaFileOpenedProc(isMediaFileOpenedDelegate2, SecondaryHandle);
			InitOpenFileProc(openFileDelegate1, InitialHandle);
			InitOpenFileProc(openFileDelegate2, SecondaryHandle);
			InitCloseFileProc(closeFileDelegate1, InitialHandle);
			InitCloseFileProc(closeFileDelegate2, SecondaryHandle);
			InitGetFileNameProc(getFileNameDelegate1, InitialHandle);
			InitGetFileNameProc(getFileNameDelegate2, SecondaryHandle);
			InitConvertFileProc(convertFileDelegate, InitialHandle);
			InitStopConversionProc(stopConversionDelegate, InitialHandle);
			InitSetInputFrameWindowProc(setInputFrameWindowDelegate1, InitialHandle);
			InitSetInputFrameWindowProc(setInputFrameWindowDelegate2, SecondaryHandle);
			InitSetOutputFrameWindowProc(setOutputFrameWindowDelegate, InitialHandle);
			InitResetInputFrameSizeProc(resetInputFrameSizeDelegate1, InitialHandle);
			InitResetInputFrameSizeProc(resetInputFrameSizeDelegate2, SecondaryHandle);
			InitResetOutputFrameSizeProc(resetOutputFrameSizeDelegate, InitialHandle);
			InitShowInputFrameProc(showInputFrameDelegate1, InitialHandle);
			InitShowInputFrameProc(showInputFrameDelegate2, SecondaryHandle);
			InitShowOutputFrameProc(showOutputFrameDelegate, InitialHandle);
			InitRepaintInputFrameProc(repaintInputFrameDelegate1, InitialHandle);
			InitRepaintInputFrameProc(repaintInputFrameDelegate2, SecondaryHandle);
			InitRepaintOutputFrameProc(repaintOutputFrameDelegate, InitialHandle);
			InitEqualizeProc(equalizeProcedure, InitialHandle);
			InitForceRepaintInputFrameProc(forceRepaintInputFrameDelegate1, InitialHandle);
			InitForceRepaintInputFrameProc(forceRepaintInputFrameDelegate2, SecondaryHandle);
			InitForceRepaintOutputFrameProc(forceRepaintOutputFrameDelegate, InitialHandle);
			InitFrameCountProc(frameCountGetter, InitialHandle);
			InitCopyInputFrameProc(copyInputFrameDelegate1, InitialHandle);
			InitCopyInputFrameProc(copyInputFrameDelegate2, SecondaryHandle);
			InitCopyOutputFrameProc(copyOutputFrameDelegate, InitialHandle);
			InitKeepInputAspectRatioProc(keepInputAspectRatioDelegate1, InitialHandle);
			InitKeepInputAspectRatioProc(keepInputAspectRatioDelegate2, SecondaryHandle);
			InitKeepOutputAspectRatioProc(keepOutputAspectRatioDelegate, InitialHandle);
			InitRequestInputFrameProc(requestInputFrameDelegate1, InitialHandle);
			InitRequestInputFrameProc(requestInputFrameDelegate2, SecondaryHandle);
			InitRequestInputFrameExProc(requestInputFrameExDelegate1, InitialHandle);
			InitRequestInputFrameExProc(requestInputFrameExDelegate2, SecondaryHandle);
			InitRequestOutputFrameProc(requestOutputFrameDelegate, InitialHandle);
			InitRequestOutputFrameExProc(requestOutputFrameExDelegate, InitialHandle);
			InitGetCurrentInputFrameProc(getCurrentInputFrameDelegate1, InitialHandle);
			InitGetCurrentInputFrameProc(getCurrentInputFrameDelegate2, SecondaryHandle);
			InitGetCurrentOutputFrameProc(getCurrentOutputFrameDelegate, InitialHandle);
			InitFrameRangeProc(frameRangeSetter1, InitialHandle);
			InitFrameRangeProc(frameRangeSetter2, SecondaryHandle);
			InitGetCurrentFrameProc(getCurrentFrameDelegate1, InitialHandle);
			InitGetCurrentFrameProc(getCurrentFrameDelegate2, SecondaryHandle);
			// The Bind calls follow all the Init calls. The frame, size, media file and stream
			// procedures are bound for both libraries, while the swap state, anaglyph method and
			// flush procedures are bound only from the first library.
			BindGetLastFrame(getLastFrameDelegate1, InitialHandle);
			BindGetLastFrame(getLastFrameDelegate2, SecondaryHandle);
			BindGetFramesCount(getFramesCountDelegate1, InitialHandle);
			BindGetFramesCount(getFramesCountDelegate2, SecondaryHandle);
			BindGetSize(getSizeDelegate1, InitialHandle);
			BindGetSize(getSizeDelegate2, SecondaryHandle);
			BindGetMediaFileOptions(getMediaFileOptionsDelegate1, InitialHandle);
			BindGetMediaFileOptions(getMediaFileOptionsDelegate2, SecondaryHandle);
			BindGetVideoStreamsCount(getVideoStreamsCountDelegate1, InitialHandle);
			BindGetVideoStreamsCount(getVideoStreamsCountDelegate2, SecondaryHandle);
			BindGetVideoStreamOptions(getVideoStreamOptionsDelegate1, InitialHandle);
			BindGetVideoStreamOptions(getVideoStreamOptionsDelegate2, SecondaryHandle);
			BindGetAudioStreamsCount(getAudioStreamsCountDelegate1, InitialHandle);
			BindGetAudioStreamsCount(getAudioStreamsCountDelegate2, SecondaryHandle);
			BindGetAudioStreamOptions(getAudioStreamOptionsDelegate1, InitialHandle);
			BindGetAudioStreamOptions(getAudioStreamOptionsDelegate2, SecondaryHandle);
			BindGetSwapState(getSwapStateDelegate, InitialHandle);
			BindSetSwapState(setSwapStateDelegate, InitialHandle);
			BindGetMethodId(getMethodIdDelegate, InitialHandle);
			BindSelectMethod(methodSelector, InitialHandle);
			BindGetMethodsCount(getMethodsCountDelegate, InitialHandle);
			BindLookupMethod(lookupMethodDelegate, InitialHandle);
			BindExport(exportProcedure1, InitialHandle);
			BindExport(exportProcedure2, SecondaryHandle);
			BindFlush(flushProcedure, InitialHandle);
		}
	}
}
