/*
 * Loads two native libraries in a fixed order and binds many delegate fields of this partial class
 * to them, so that later calls can go to either library. The second library is tried only after
 * the first has loaded. On either failure the native error code is captured, FreeLibraries runs,
 * and a VDException carrying that code and a resource message is thrown. Once both handles are
 * set, a run of Init calls and then a run of Bind calls pair each delegate field with one handle.
 * Many kinds have a Primary and a Secondary field, each bound to its matching handle. Output
 * frame, compressor, conversion and some other procedures have one field, bound from the first
 * library.
 */
using System;
using System.Runtime.CompilerServices;
using Free3DVideoMaker.Win32Interop;

namespace Free3DVideoMaker
{
	public partial class VDWrapper
	{
		/// <summary>
		/// NoInlining stops the JIT from folding this method into its caller, so it always runs as
		/// its own call.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RunLibraryInitSequence()
		{
			// errorCode stays 0 on the success path; it is set only in the two failure branches
			// and read only by their throws.
			uint errorCode = 0u;
			// The library name is read from the resource string table by numeric id. The result is
			// stored in PrimaryHandle before it is checked, so a failed load leaves PrimaryHandle
			// at IntPtr.Zero.
			PrimaryHandle = Win32SysUtils.LoadLibrary(ResourceHolder.Strings.GetString(22270));
			if (PrimaryHandle == IntPtr.Zero)
			{
				// The native error code is read at once, before FreeLibraries runs, because
				// any Win32 call made during cleanup could overwrite the last-error value and the
				// exception would then report the wrong cause.
				errorCode = (uint)GetLastNativeError();
				// When this cleanup runs, PrimaryHandle is still zero and this method has not yet
				// assigned SecondaryHandle.
				FreeLibraries();
				// Both failure branches pass the same 22UL value, and only the message id differs
				// (22298 here, 22390 for the second library), so the message text is what tells
				// the two cases apart.
				throw new VDException(errorCode, 22UL, ResourceHolder.Strings.GetString(22298));
			}
			// The second library is loaded only after the first one has loaded. A failure here
			// means the first handle is already open when FreeLibraries runs.
			SecondaryHandle = Win32SysUtils.LoadLibrary(ResourceHolder.Strings.GetString(22360));
			if (SecondaryHandle == IntPtr.Zero)
			{
				// Same order as the first branch: error code first, then cleanup, then throw.
				errorCode = (uint)GetLastNativeError();
				FreeLibraries();
				throw new VDException(errorCode, 22UL, ResourceHolder.Strings.GetString(22390));
			}

			// No Init or Bind call is reached unless both handles are non-zero. In every paired
			// call the Primary field goes with PrimaryHandle and the Secondary field with
			// SecondaryHandle, primary first.
			InitStartServerProc(startServerDelegatePrimary, PrimaryHandle);
			InitStartServerProc(startServerDelegateSecondary, SecondaryHandle);
			InitStopServerProc(stopServerDelegatePrimary, PrimaryHandle);
			InitStopServerProc(stopServerDelegateSecondary, SecondaryHandle);
			InitIsStartedProc(isStartedDelegatePrimary, PrimaryHandle);
			InitIsStartedProc(isStartedDelegateSecondary, SecondaryHandle);
			InitIsBusyProc(isBusyDelegatePrimary, PrimaryHandle);
			InitIsBusyProc(isBusyDelegateSecondary, SecondaryHandle);
			InitGetLastErrorProc(getLastErrorDelegatePrimary, PrimaryHandle);
			InitGetLastErrorProc(getLastErrorDelegateSecondary, SecondaryHandle);
			// Every kind up to here is paired, and the primary key getter is the first binding
			// with a single field.
			InitGetPrimaryServerKeyProc(getPrimaryServerKeyDelegate, PrimaryHandle);
			// From here on, several kinds are bound from one library only. The primary key
			// getter, the slave key binder, the engine callback and the compressor procedures come
			// from the first handle, and the slave key getter and the primary key binder come from
			// the second. Moving a call to the other handle changes which library serves it.
			InitGetSlaveServerKeyProc(getSlaveServerKeyDelegate, SecondaryHandle);
			InitBindSlaveServerKeyProc(bindSlaveServerKeyDelegate, PrimaryHandle);
			InitBindPrimaryServerKeyProc(bindPrimaryServerKeyDelegate, SecondaryHandle);
			// From crop through the filter options setter, every kind is paired again, with one
			// field per library.
			InitCropProc(cropProcedurePrimary, PrimaryHandle);
			InitCropProc(cropProcedureSecondary, SecondaryHandle);
			InitClearProc(clearDelegatePrimary, PrimaryHandle);
			InitClearProc(clearDelegateSecondary, SecondaryHandle);
			InitCountFiltersProc(countFiltersDelegatePrimary, PrimaryHandle);
			InitCountFiltersProc(countFiltersDelegateSecondary, SecondaryHandle);
			InitGetFilterProc(getFilterDelegatePrimary, PrimaryHandle);
			InitGetFilterProc(getFilterDelegateSecondary, SecondaryHandle);
			InitGetFilterOptionsCountProc(getFilterOptionsCountDelegatePrimary, PrimaryHandle);
			InitGetFilterOptionsCountProc(getFilterOptionsCountDelegateSecondary, SecondaryHandle);
			InitGetFilterOptionsProc(getFilterOptionsDelegatePrimary, PrimaryHandle);
			InitGetFilterOptionsProc(getFilterOptionsDelegateSecondary, SecondaryHandle);
			InitGetFilterParametersCountProc(getFilterParametersCountDelegatePrimary, PrimaryHandle);
			InitGetFilterParametersCountProc(getFilterParametersCountDelegateSecondary, SecondaryHandle);
			InitGetFilterParameterProc(getFilterParameterDelegatePrimary, PrimaryHandle);
			InitGetFilterParameterProc(getFilterParameterDelegateSecondary, SecondaryHandle);
			InitEnableFilterProc(enableFilterDelegatePrimary, PrimaryHandle);
			InitEnableFilterProc(enableFilterDelegateSecondary, SecondaryHandle);
			InitFilterCountProc(filterCountFuncPrimary, PrimaryHandle);
			InitFilterCountProc(filterCountFuncSecondary, SecondaryHandle);
			InitMoveFilterProc(moveFilterDelegatePrimary, PrimaryHandle);
			InitMoveFilterProc(moveFilterDelegateSecondary, SecondaryHandle);
			InitSetFilterOptionsProc(filterOptionsSetterPrimary, PrimaryHandle);
			InitSetFilterOptionsProc(filterOptionsSetterSecondary, SecondaryHandle);
			// This block up to the IsMediaFileOpened calls binds only from the first library, with no
			// counterpart field for the second.
			InitEngineCallbackProc(engineCallback, PrimaryHandle);
			InitGetCompressorsCountProc(getCompressorsCountDelegate, PrimaryHandle);
			InitGetMediaCompressorProc(getMediaCompressorDelegate, PrimaryHandle);
			InitGetCompressorOptionsProc(getCompressorOptionsDelegate, PrimaryHandle);
			InitGetCurrentCompressorProc(getCurrentCompressorDelegate, PrimaryHandle);
			InitSetCurrentCompressorProc(setCurrentCompressorDelegate, PrimaryHandle);
			// The media file, open, close and file name procedures go back to the paired pattern.
			InitIsMediaFileOpenedProc(isMediaFileOpenedDelegatePrimary, PrimaryHandle);
			InitIsMediaFileOpenedProc(isMediaFileOpenedDelegateSecondary, SecondaryHandle);
			InitOpenFileProc(openFileDelegatePrimary, PrimaryHandle);
			InitOpenFileProc(openFileDelegateSecondary, SecondaryHandle);
			InitCloseFileProc(closeFileDelegatePrimary, PrimaryHandle);
			InitCloseFileProc(closeFileDelegateSecondary, SecondaryHandle);
			InitGetFileNameProc(getFileNameDelegatePrimary, PrimaryHandle);
			InitGetFileNameProc(getFileNameDelegateSecondary, SecondaryHandle);
			// Conversion start and stop have one field each and are bound only from the first
			// library.
			InitConvertFileProc(convertFileDelegate, PrimaryHandle);
			InitStopConversionProc(stopConversionDelegate, PrimaryHandle);
			// From here through the current frame getters, the input frame procedures are bound
			// for both libraries, while each output frame counterpart has one field bound from the
			// first library. Equalize and frame count are also bound from the first library only.
			InitSetInputFrameWindowProc(setInputFrameWindowDelegatePrimary, PrimaryHandle);
			InitSetInputFrameWindowProc(setInputFrameWindowDelegateSecondary, SecondaryHandle);
			InitSetOutputFrameWindowProc(setOutputFrameWindowDelegate, PrimaryHandle);
			InitResetInputFrameSizeProc(resetInputFrameSizeDelegatePrimary, PrimaryHandle);
			InitResetInputFrameSizeProc(resetInputFrameSizeDelegateSecondary, SecondaryHandle);
			InitResetOutputFrameSizeProc(resetOutputFrameSizeDelegate, PrimaryHandle);
			InitShowInputFrameProc(showInputFrameDelegatePrimary, PrimaryHandle);
			InitShowInputFrameProc(showInputFrameDelegateSecondary, SecondaryHandle);
			InitShowOutputFrameProc(showOutputFrameDelegate, PrimaryHandle);
			InitRepaintInputFrameProc(repaintInputFrameDelegatePrimary, PrimaryHandle);
			InitRepaintInputFrameProc(repaintInputFrameDelegateSecondary, SecondaryHandle);
			InitRepaintOutputFrameProc(repaintOutputFrameDelegate, PrimaryHandle);
			InitEqualizeProc(equalizeProcedure, PrimaryHandle);
			InitForceRepaintInputFrameProc(forceRepaintInputFrameDelegatePrimary, PrimaryHandle);
			InitForceRepaintInputFrameProc(forceRepaintInputFrameDelegateSecondary, SecondaryHandle);
			InitForceRepaintOutputFrameProc(forceRepaintOutputFrameDelegate, PrimaryHandle);
			InitFrameCountProc(frameCountGetter, PrimaryHandle);
			InitCopyInputFrameProc(copyInputFrameDelegatePrimary, PrimaryHandle);
			InitCopyInputFrameProc(copyInputFrameDelegateSecondary, SecondaryHandle);
			InitCopyOutputFrameProc(copyOutputFrameDelegate, PrimaryHandle);
			InitKeepInputAspectRatioProc(keepInputAspectRatioDelegatePrimary, PrimaryHandle);
			InitKeepInputAspectRatioProc(keepInputAspectRatioDelegateSecondary, SecondaryHandle);
			InitKeepOutputAspectRatioProc(keepOutputAspectRatioDelegate, PrimaryHandle);
			InitRequestInputFrameProc(requestInputFrameDelegatePrimary, PrimaryHandle);
			InitRequestInputFrameProc(requestInputFrameDelegateSecondary, SecondaryHandle);
			InitRequestInputFrameExProc(requestInputFrameExDelegatePrimary, PrimaryHandle);
			InitRequestInputFrameExProc(requestInputFrameExDelegateSecondary, SecondaryHandle);
			InitRequestOutputFrameProc(requestOutputFrameDelegate, PrimaryHandle);
			InitRequestOutputFrameExProc(requestOutputFrameExDelegate, PrimaryHandle);
			InitGetCurrentInputFrameProc(getCurrentInputFrameDelegatePrimary, PrimaryHandle);
			InitGetCurrentInputFrameProc(getCurrentInputFrameDelegateSecondary, SecondaryHandle);
			InitGetCurrentOutputFrameProc(getCurrentOutputFrameDelegate, PrimaryHandle);
			// The frame range setter and the current frame getter are paired, unlike the frame
			// count getter bound above.
			InitFrameRangeProc(frameRangeSetterPrimary, PrimaryHandle);
			InitFrameRangeProc(frameRangeSetterSecondary, SecondaryHandle);
			InitGetCurrentFrameProc(getCurrentFrameDelegatePrimary, PrimaryHandle);
			InitGetCurrentFrameProc(getCurrentFrameDelegateSecondary, SecondaryHandle);
			// The Bind calls follow all the Init calls. The frame, size, media file and stream
			// procedures are bound for both libraries, while the swap state, anaglyph method and
			// flush procedures are bound only from the first library.
			BindGetLastFrame(getLastFrameDelegatePrimary, PrimaryHandle);
			BindGetLastFrame(getLastFrameDelegateSecondary, SecondaryHandle);
			BindGetFramesCount(getFramesCountDelegatePrimary, PrimaryHandle);
			BindGetFramesCount(getFramesCountDelegateSecondary, SecondaryHandle);
			BindGetSize(getSizeDelegatePrimary, PrimaryHandle);
			BindGetSize(getSizeDelegateSecondary, SecondaryHandle);
			BindGetMediaFileOptions(getMediaFileOptionsDelegatePrimary, PrimaryHandle);
			BindGetMediaFileOptions(getMediaFileOptionsDelegateSecondary, SecondaryHandle);
			BindGetVideoStreamsCount(getVideoStreamsCountDelegatePrimary, PrimaryHandle);
			BindGetVideoStreamsCount(getVideoStreamsCountDelegateSecondary, SecondaryHandle);
			BindGetVideoStreamOptions(getVideoStreamOptionsDelegatePrimary, PrimaryHandle);
			BindGetVideoStreamOptions(getVideoStreamOptionsDelegateSecondary, SecondaryHandle);
			BindGetAudioStreamsCount(getAudioStreamsCountDelegatePrimary, PrimaryHandle);
			BindGetAudioStreamsCount(getAudioStreamsCountDelegateSecondary, SecondaryHandle);
			BindGetAudioStreamOptions(getAudioStreamOptionsDelegatePrimary, PrimaryHandle);
			BindGetAudioStreamOptions(getAudioStreamOptionsDelegateSecondary, SecondaryHandle);
			BindGetSwapState(getSwapStateDelegate, PrimaryHandle);
			BindSetSwapState(setSwapStateDelegate, PrimaryHandle);
			BindGetMethodId(getMethodIdDelegate, PrimaryHandle);
			BindSelectMethod(methodSelector, PrimaryHandle);
			BindGetMethodsCount(getMethodsCountDelegate, PrimaryHandle);
			BindLookupMethod(lookupMethodDelegate, PrimaryHandle);
			// Export is paired for both libraries, unlike the flush procedure that follows it.
			BindExport(exportProcedurePrimary, PrimaryHandle);
			BindExport(exportProcedureSecondary, SecondaryHandle);
			// Flush is the last binding, and the method ends with no further check of the bound
			// fields.
			BindFlush(flushProcedure, PrimaryHandle);
		}
	}
}
