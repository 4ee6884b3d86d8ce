using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Runtime.CompilerServices;
using Free3DVideoMaker.VDInterop;
using Free3DVideoMaker.Win32Interop;

namespace Free3DVideoMaker
{
	/// <summary>
	/// The engine's two servers: the primary (first source and output) and the slave (second
	/// source), each in its own library. Every call goes through a holder bound by
	/// RunLibraryInitSequence; a failed call raises VDException with that server's last error.
	/// </summary>
	public partial class VDWrapper
	{
		private readonly object SyncLockA;
		private readonly object SyncLockB;
		private readonly object SyncLockC;
		private readonly object SyncLockD;
		private bool flag1;
		private bool flag2;
		private bool flag3;
		private bool flag4;
		/// <summary>
		/// Handles of the two loaded libraries. IntPtr.Zero means that library is not loaded, and
		/// IsStarted and Stop test for it before calling into the engine.
		/// </summary>
		private IntPtr PrimaryHandle;
		private IntPtr SecondaryHandle;

		/// <summary>
		/// Most holders come in pairs: Primary calls the first source's server and Secondary calls
		/// the slave's. Each pair's failures are read from that server's last error. Unpaired
		/// holders exist for one server only. Output, compressor, anaglyph method, swap and
		/// conversion calls are all checked against the primary.
		/// </summary>
		private readonly NativeProcedureHolder<StartServerDelegate> startServerDelegatePrimary;
		private readonly NativeProcedureHolder<StartServerDelegate> startServerDelegateSecondary;
		private readonly NativeProcedureHolder<StopServerDelegate> stopServerDelegatePrimary;
		private readonly NativeProcedureHolder<StopServerDelegate> stopServerDelegateSecondary;
		private readonly NativeProcedureHolder<IsStartedDelegate> isStartedDelegatePrimary;
		private readonly NativeProcedureHolder<IsStartedDelegate> isStartedDelegateSecondary;
		private readonly NativeProcedureHolder<IsBusyDelegate> isBusyDelegatePrimary;
		private readonly NativeProcedureHolder<IsBusyDelegate> isBusyDelegateSecondary;
		private readonly NativeProcedureHolder<GetLastErrorDelegate> getLastErrorDelegatePrimary;
		private readonly NativeProcedureHolder<GetLastErrorDelegate> getLastErrorDelegateSecondary;
		private readonly NativeProcedureHolder<GetPrimaryServerKeyDelegate> getPrimaryServerKeyDelegate;
		private readonly NativeProcedureHolder<GetSlaveServerKeyDelegate> getSlaveServerKeyDelegate;
		private readonly NativeProcedureHolder<BindSlaveServerKeyDelegate> bindSlaveServerKeyDelegate;
		private readonly NativeProcedureHolder<BindPrimaryServerKeyDelegate> bindPrimaryServerKeyDelegate;
		private readonly NativeProcedureHolder<CropProcedure> cropProcedurePrimary;
		private readonly NativeProcedureHolder<CropProcedure> cropProcedureSecondary;
		private readonly NativeProcedureHolder<ClearDelegate> clearDelegatePrimary;
		private readonly NativeProcedureHolder<ClearDelegate> clearDelegateSecondary;
		private readonly NativeProcedureHolder<CountFiltersDelegate> countFiltersDelegatePrimary;
		private readonly NativeProcedureHolder<CountFiltersDelegate> countFiltersDelegateSecondary;
		private readonly NativeProcedureHolder<GetFilterDelegate> getFilterDelegatePrimary;
		private readonly NativeProcedureHolder<GetFilterDelegate> getFilterDelegateSecondary;
		private readonly NativeProcedureHolder<GetFilterOptionsCountDelegate> getFilterOptionsCountDelegatePrimary;
		private readonly NativeProcedureHolder<GetFilterOptionsCountDelegate> getFilterOptionsCountDelegateSecondary;
		private readonly NativeProcedureHolder<GetFilterOptionsDelegate> getFilterOptionsDelegatePrimary;
		private readonly NativeProcedureHolder<GetFilterOptionsDelegate> getFilterOptionsDelegateSecondary;
		private readonly NativeProcedureHolder<GetFilterParametersCountDelegate> getFilterParametersCountDelegatePrimary;
		private readonly NativeProcedureHolder<GetFilterParametersCountDelegate> getFilterParametersCountDelegateSecondary;
		private readonly NativeProcedureHolder<GetFilterParameterDelegate> getFilterParameterDelegatePrimary;
		private readonly NativeProcedureHolder<GetFilterParameterDelegate> getFilterParameterDelegateSecondary;
		private readonly NativeProcedureHolder<EnableFilterDelegate> enableFilterDelegatePrimary;
		private readonly NativeProcedureHolder<EnableFilterDelegate> enableFilterDelegateSecondary;
		private readonly NativeProcedureHolder<FilterCountFunc> filterCountFuncPrimary;
		private readonly NativeProcedureHolder<FilterCountFunc> filterCountFuncSecondary;
		private readonly NativeProcedureHolder<MoveFilterDelegate> moveFilterDelegatePrimary;
		private readonly NativeProcedureHolder<MoveFilterDelegate> moveFilterDelegateSecondary;
		private readonly NativeProcedureHolder<FilterOptionsSetter> filterOptionsSetterPrimary;
		private readonly NativeProcedureHolder<FilterOptionsSetter> filterOptionsSetterSecondary;
		private readonly NativeProcedureHolder<EngineCallback> engineCallback;
		private readonly NativeProcedureHolder<GetCompressorsCountDelegate> getCompressorsCountDelegate;
		private readonly NativeProcedureHolder<GetMediaCompressorDelegate> getMediaCompressorDelegate;
		private readonly NativeProcedureHolder<GetCompressorOptionsDelegate> getCompressorOptionsDelegate;
		private readonly NativeProcedureHolder<GetCurrentCompressorDelegate> getCurrentCompressorDelegate;
		private readonly NativeProcedureHolder<SetCurrentCompressorDelegate> setCurrentCompressorDelegate;
		private readonly NativeProcedureHolder<IsMediaFileOpenedDelegate> isMediaFileOpenedDelegatePrimary;
		private readonly NativeProcedureHolder<IsMediaFileOpenedDelegate> isMediaFileOpenedDelegateSecondary;
		private readonly NativeProcedureHolder<OpenFileDelegate> openFileDelegatePrimary;
		private readonly NativeProcedureHolder<OpenFileDelegate> openFileDelegateSecondary;
		private readonly NativeProcedureHolder<CloseFileDelegate> closeFileDelegatePrimary;
		private readonly NativeProcedureHolder<CloseFileDelegate> closeFileDelegateSecondary;
		private readonly NativeProcedureHolder<GetFileNameDelegate> getFileNameDelegatePrimary;
		private readonly NativeProcedureHolder<GetFileNameDelegate> getFileNameDelegateSecondary;
		private readonly NativeProcedureHolder<ConvertFileDelegate> convertFileDelegate;
		private readonly NativeProcedureHolder<StopConversionDelegate> stopConversionDelegate;
		private readonly NativeProcedureHolder<SetInputFrameWindowDelegate> setInputFrameWindowDelegatePrimary;
		private readonly NativeProcedureHolder<SetInputFrameWindowDelegate> setInputFrameWindowDelegateSecondary;
		private readonly NativeProcedureHolder<SetOutputFrameWindowDelegate> setOutputFrameWindowDelegate;
		private readonly NativeProcedureHolder<ResetInputFrameSizeDelegate> resetInputFrameSizeDelegatePrimary;
		private readonly NativeProcedureHolder<ResetInputFrameSizeDelegate> resetInputFrameSizeDelegateSecondary;
		private readonly NativeProcedureHolder<ResetOutputFrameSizeDelegate> resetOutputFrameSizeDelegate;
		private readonly NativeProcedureHolder<ShowInputFrameDelegate> showInputFrameDelegatePrimary;
		private readonly NativeProcedureHolder<ShowInputFrameDelegate> showInputFrameDelegateSecondary;
		private readonly NativeProcedureHolder<ShowOutputFrameDelegate> showOutputFrameDelegate;
		private readonly NativeProcedureHolder<RepaintInputFrameDelegate> repaintInputFrameDelegatePrimary;
		private readonly NativeProcedureHolder<RepaintInputFrameDelegate> repaintInputFrameDelegateSecondary;
		private readonly NativeProcedureHolder<RepaintOutputFrameDelegate> repaintOutputFrameDelegate;
		private readonly NativeProcedureHolder<EqualizeProcedure> equalizeProcedure;
		private readonly NativeProcedureHolder<ForceRepaintInputFrameDelegate> forceRepaintInputFrameDelegatePrimary;
		private readonly NativeProcedureHolder<ForceRepaintInputFrameDelegate> forceRepaintInputFrameDelegateSecondary;
		private readonly NativeProcedureHolder<ForceRepaintOutputFrameDelegate> forceRepaintOutputFrameDelegate;
		private readonly NativeProcedureHolder<FrameCountGetter> frameCountGetter;
		private readonly NativeProcedureHolder<CopyInputFrameDelegate> copyInputFrameDelegatePrimary;
		private readonly NativeProcedureHolder<CopyInputFrameDelegate> copyInputFrameDelegateSecondary;
		private readonly NativeProcedureHolder<CopyOutputFrameDelegate> copyOutputFrameDelegate;
		private readonly NativeProcedureHolder<KeepInputAspectRatioDelegate> keepInputAspectRatioDelegatePrimary;
		private readonly NativeProcedureHolder<KeepInputAspectRatioDelegate> keepInputAspectRatioDelegateSecondary;
		private readonly NativeProcedureHolder<KeepOutputAspectRatioDelegate> keepOutputAspectRatioDelegate;
		private readonly NativeProcedureHolder<RequestInputFrameDelegate> requestInputFrameDelegatePrimary;
		private readonly NativeProcedureHolder<RequestInputFrameDelegate> requestInputFrameDelegateSecondary;
		private readonly NativeProcedureHolder<RequestInputFrameExDelegate> requestInputFrameExDelegatePrimary;
		private readonly NativeProcedureHolder<RequestInputFrameExDelegate> requestInputFrameExDelegateSecondary;
		private readonly NativeProcedureHolder<RequestOutputFrameDelegate> requestOutputFrameDelegate;
		private readonly NativeProcedureHolder<RequestOutputFrameExDelegate> requestOutputFrameExDelegate;
		private readonly NativeProcedureHolder<GetCurrentInputFrameDelegate> getCurrentInputFrameDelegatePrimary;
		private readonly NativeProcedureHolder<GetCurrentInputFrameDelegate> getCurrentInputFrameDelegateSecondary;
		private readonly NativeProcedureHolder<GetCurrentOutputFrameDelegate> getCurrentOutputFrameDelegate;
		private readonly NativeProcedureHolder<FrameRangeSetter> frameRangeSetterPrimary;
		private readonly NativeProcedureHolder<FrameRangeSetter> frameRangeSetterSecondary;
		private readonly NativeProcedureHolder<GetCurrentFrameDelegate> getCurrentFrameDelegatePrimary;
		private readonly NativeProcedureHolder<GetCurrentFrameDelegate> getCurrentFrameDelegateSecondary;
		private readonly NativeProcedureHolder<GetLastFrameDelegate> getLastFrameDelegatePrimary;
		private readonly NativeProcedureHolder<GetLastFrameDelegate> getLastFrameDelegateSecondary;
		private readonly NativeProcedureHolder<GetFramesCountDelegate> getFramesCountDelegatePrimary;
		private readonly NativeProcedureHolder<GetFramesCountDelegate> getFramesCountDelegateSecondary;
		private readonly NativeProcedureHolder<GetSizeDelegate> getSizeDelegatePrimary;
		private readonly NativeProcedureHolder<GetSizeDelegate> getSizeDelegateSecondary;
		private readonly NativeProcedureHolder<GetMediaFileOptionsDelegate> getMediaFileOptionsDelegatePrimary;
		private readonly NativeProcedureHolder<GetMediaFileOptionsDelegate> getMediaFileOptionsDelegateSecondary;
		private readonly NativeProcedureHolder<GetVideoStreamsCountDelegate> getVideoStreamsCountDelegatePrimary;
		private readonly NativeProcedureHolder<GetVideoStreamsCountDelegate> getVideoStreamsCountDelegateSecondary;
		private readonly NativeProcedureHolder<GetVideoStreamOptionsDelegate> getVideoStreamOptionsDelegatePrimary;
		private readonly NativeProcedureHolder<GetVideoStreamOptionsDelegate> getVideoStreamOptionsDelegateSecondary;
		private readonly NativeProcedureHolder<GetAudioStreamsCountDelegate> getAudioStreamsCountDelegatePrimary;
		private readonly NativeProcedureHolder<GetAudioStreamsCountDelegate> getAudioStreamsCountDelegateSecondary;
		private readonly NativeProcedureHolder<GetAudioStreamOptionsDelegate> getAudioStreamOptionsDelegatePrimary;
		private readonly NativeProcedureHolder<GetAudioStreamOptionsDelegate> getAudioStreamOptionsDelegateSecondary;
		private readonly NativeProcedureHolder<GetSwapStateDelegate> getSwapStateDelegate;
		private readonly NativeProcedureHolder<SetSwapStateDelegate> setSwapStateDelegate;
		private readonly NativeProcedureHolder<GetMethodIdDelegate> getMethodIdDelegate;
		private readonly NativeProcedureHolder<MethodSelector> methodSelector;
		private readonly NativeProcedureHolder<GetMethodsCountDelegate> getMethodsCountDelegate;
		private readonly NativeProcedureHolder<LookupMethodDelegate> lookupMethodDelegate;
		private readonly NativeProcedureHolder<ExportProcedure> exportProcedurePrimary;
		private readonly NativeProcedureHolder<ExportProcedure> exportProcedureSecondary;
		private readonly NativeProcedureHolder<FlushProcedure> flushProcedure;

		/// <summary>
		/// Loads both libraries, starts the primary and the slave server and binds each to the
		/// other with its key. A failure stops what was started and raises VDException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Start()
		{
			lock (SyncLockA)
			{
				// IsStarted answers false while either library is unloaded, so a repeated Start on
				// a running engine returns here without reloading anything. When both libraries
				// are loaded it queries both servers and can itself raise VDException.
				if (IsStarted())
					return;
				RunLibraryInitSequence();
				try
				{
					// The primary is started before the slave. Each result is checked against the
					// last error of the server that ran the call.
					Check(startServerDelegatePrimary, startServerDelegatePrimary.Procedure(true), true);
					Check(startServerDelegateSecondary, startServerDelegateSecondary.Procedure(false), false);
					// Each server hands out its own key and then binds the other's: the slave's
					// key goes to the primary and the primary's key to the slave. The calls
					// alternate between servers, so the error-source flag alternates with them.
					VDInteropDefs.KeyToBindWithPrimaryServer primaryKey = new VDInteropDefs.KeyToBindWithPrimaryServer();
					VDInteropDefs.KeyToBindWithSlaveServer slaveKey = new VDInteropDefs.KeyToBindWithSlaveServer();
					Check(getPrimaryServerKeyDelegate, getPrimaryServerKeyDelegate.Procedure(ref primaryKey), true);
					Check(getSlaveServerKeyDelegate, getSlaveServerKeyDelegate.Procedure(ref slaveKey), false);
					Check(bindSlaveServerKeyDelegate, bindSlaveServerKeyDelegate.Procedure(slaveKey), true);
					Check(bindPrimaryServerKeyDelegate, bindPrimaryServerKeyDelegate.Procedure(primaryKey), false);
				}
				catch (Exception)
				{
					// Monitor locks are reentrant, so Stop takes SyncLockA again on this thread
					// without blocking. It stops whatever was started and frees both libraries,
					// then throw; rethrows the original exception with its stack trace.
					Stop();
					throw;
				}
			}
		}

		/// <summary>
		/// Stops both servers, clears every holder and frees both libraries.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Stop()
		{
			// Only Start and Stop take SyncLockA; the engine calls further down take no lock.
			lock (SyncLockA)
			{
				// With nothing loaded there is nothing to stop, so a second Stop returns here.
				if (PrimaryHandle == IntPtr.Zero && SecondaryHandle == IntPtr.Zero)
					return;
				// A holder can still be unbound if loading stopped part way, so each stop
				// procedure is called only when present. Their results are not checked, and a
				// server that fails to stop does not keep the holders or libraries alive.
				if (stopServerDelegatePrimary.Procedure != null)
					stopServerDelegatePrimary.Procedure();
				if (stopServerDelegateSecondary.Procedure != null)
					stopServerDelegateSecondary.Procedure();
				// Every holder is cleared before FreeLibraries, so no bound procedure is left
				// pointing into a library that is no longer loaded. This list has to track the
				// field list above, because a holder left out here would keep its procedure after
				// Stop.
				ReleaseStartServer(startServerDelegatePrimary);
				ReleaseStartServer(startServerDelegateSecondary);
				ReleaseStopServer(stopServerDelegatePrimary);
				ReleaseStopServer(stopServerDelegateSecondary);
				ReleaseIsStarted(isStartedDelegatePrimary);
				ReleaseIsStarted(isStartedDelegateSecondary);
				ReleaseIsBusy(isBusyDelegatePrimary);
				ReleaseIsBusy(isBusyDelegateSecondary);
				ReleaseGetLastError(getLastErrorDelegatePrimary);
				ReleaseGetLastError(getLastErrorDelegateSecondary);
				ReleaseGetPrimaryServerKey(getPrimaryServerKeyDelegate);
				ReleaseGetSlaveServerKey(getSlaveServerKeyDelegate);
				ReleaseBindSlaveServerKey(bindSlaveServerKeyDelegate);
				ReleaseBindPrimaryServerKey(bindPrimaryServerKeyDelegate);
				ReleaseCrop(cropProcedurePrimary);
				ReleaseCrop(cropProcedureSecondary);
				ReleaseClear(clearDelegatePrimary);
				ReleaseClear(clearDelegateSecondary);
				ReleaseCountFilters(countFiltersDelegatePrimary);
				ReleaseCountFilters(countFiltersDelegateSecondary);
				ReleaseGetFilter(getFilterDelegatePrimary);
				ReleaseGetFilter(getFilterDelegateSecondary);
				ReleaseGetFilterOptionsCount(getFilterOptionsCountDelegatePrimary);
				ReleaseGetFilterOptionsCount(getFilterOptionsCountDelegateSecondary);
				ReleaseGetFilterOptions(getFilterOptionsDelegatePrimary);
				ReleaseGetFilterOptions(getFilterOptionsDelegateSecondary);
				ReleaseGetFilterParametersCount(getFilterParametersCountDelegatePrimary);
				ReleaseGetFilterParametersCount(getFilterParametersCountDelegateSecondary);
				ReleaseGetFilterParameter(getFilterParameterDelegatePrimary);
				ReleaseGetFilterParameter(getFilterParameterDelegateSecondary);
				ReleaseEnableFilter(enableFilterDelegatePrimary);
				ReleaseEnableFilter(enableFilterDelegateSecondary);
				ReleaseFilterCount(filterCountFuncPrimary);
				ReleaseFilterCount(filterCountFuncSecondary);
				ReleaseMoveFilter(moveFilterDelegatePrimary);
				ReleaseMoveFilter(moveFilterDelegateSecondary);
				ReleaseSetFilterOptions(filterOptionsSetterPrimary);
				ReleaseSetFilterOptions(filterOptionsSetterSecondary);
				ReleaseEngineCallback(engineCallback);
				ReleaseGetCompressorsCount(getCompressorsCountDelegate);
				ReleaseGetMediaCompressor(getMediaCompressorDelegate);
				ReleaseGetCompressorOptions(getCompressorOptionsDelegate);
				ReleaseGetCurrentCompressor(getCurrentCompressorDelegate);
				ReleaseSetCurrentCompressor(setCurrentCompressorDelegate);
				ReleaseIsMediaFileOpened(isMediaFileOpenedDelegatePrimary);
				ReleaseIsMediaFileOpened(isMediaFileOpenedDelegateSecondary);
				ReleaseOpenFile(openFileDelegatePrimary);
				ReleaseOpenFile(openFileDelegateSecondary);
				ReleaseCloseFile(closeFileDelegatePrimary);
				ReleaseCloseFile(closeFileDelegateSecondary);
				ReleaseGetFileName(getFileNameDelegatePrimary);
				ReleaseGetFileName(getFileNameDelegateSecondary);
				ReleaseConvertFile(convertFileDelegate);
				ReleaseStopConversion(stopConversionDelegate);
				ReleaseSetInputFrameWindow(setInputFrameWindowDelegatePrimary);
				ReleaseSetInputFrameWindow(setInputFrameWindowDelegateSecondary);
				ReleaseSetOutputFrameWindow(setOutputFrameWindowDelegate);
				ReleaseResetInputFrameSize(resetInputFrameSizeDelegatePrimary);
				ReleaseResetInputFrameSize(resetInputFrameSizeDelegateSecondary);
				ReleaseResetOutputFrameSize(resetOutputFrameSizeDelegate);
				ReleaseShowInputFrame(showInputFrameDelegatePrimary);
				ReleaseShowInputFrame(showInputFrameDelegateSecondary);
				ReleaseShowOutputFrame(showOutputFrameDelegate);
				ReleaseRepaintInputFrame(repaintInputFrameDelegatePrimary);
				ReleaseRepaintInputFrame(repaintInputFrameDelegateSecondary);
				ReleaseRepaintOutputFrame(repaintOutputFrameDelegate);
				ReleaseEqualize(equalizeProcedure);
				ReleaseForceRepaintInputFrame(forceRepaintInputFrameDelegatePrimary);
				ReleaseForceRepaintInputFrame(forceRepaintInputFrameDelegateSecondary);
				ReleaseForceRepaintOutputFrame(forceRepaintOutputFrameDelegate);
				ReleaseFrameCount(frameCountGetter);
				ReleaseCopyInputFrame(copyInputFrameDelegatePrimary);
				ReleaseCopyInputFrame(copyInputFrameDelegateSecondary);
				ReleaseCopyOutputFrame(copyOutputFrameDelegate);
				ReleaseKeepInputAspectRatio(keepInputAspectRatioDelegatePrimary);
				ReleaseKeepInputAspectRatio(keepInputAspectRatioDelegateSecondary);
				ReleaseKeepOutputAspectRatio(keepOutputAspectRatioDelegate);
				ReleaseRequestInputFrame(requestInputFrameDelegatePrimary);
				ReleaseRequestInputFrame(requestInputFrameDelegateSecondary);
				ReleaseRequestInputFrameEx(requestInputFrameExDelegatePrimary);
				ReleaseRequestInputFrameEx(requestInputFrameExDelegateSecondary);
				ReleaseRequestOutputFrame(requestOutputFrameDelegate);
				ReleaseRequestOutputFrameEx(requestOutputFrameExDelegate);
				ReleaseGetCurrentInputFrame(getCurrentInputFrameDelegatePrimary);
				ReleaseGetCurrentInputFrame(getCurrentInputFrameDelegateSecondary);
				ReleaseGetCurrentOutputFrame(getCurrentOutputFrameDelegate);
				ReleaseFrameRange(frameRangeSetterPrimary);
				ReleaseFrameRange(frameRangeSetterSecondary);
				ReleaseGetCurrentFrame(getCurrentFrameDelegatePrimary);
				ReleaseGetCurrentFrame(getCurrentFrameDelegateSecondary);
				ReleaseGetLastFrame(getLastFrameDelegatePrimary);
				ReleaseGetLastFrame(getLastFrameDelegateSecondary);
				ReleaseGetFramesCount(getFramesCountDelegatePrimary);
				ReleaseGetFramesCount(getFramesCountDelegateSecondary);
				ReleaseGetSize(getSizeDelegatePrimary);
				ReleaseGetSize(getSizeDelegateSecondary);
				ReleaseGetMediaFileOptions(getMediaFileOptionsDelegatePrimary);
				ReleaseGetMediaFileOptions(getMediaFileOptionsDelegateSecondary);
				ReleaseGetVideoStreamsCount(getVideoStreamsCountDelegatePrimary);
				ReleaseGetVideoStreamsCount(getVideoStreamsCountDelegateSecondary);
				ReleaseGetVideoStreamOptions(getVideoStreamOptionsDelegatePrimary);
				ReleaseGetVideoStreamOptions(getVideoStreamOptionsDelegateSecondary);
				ReleaseGetAudioStreamsCount(getAudioStreamsCountDelegatePrimary);
				ReleaseGetAudioStreamsCount(getAudioStreamsCountDelegateSecondary);
				ReleaseGetAudioStreamOptions(getAudioStreamOptionsDelegatePrimary);
				ReleaseGetAudioStreamOptions(getAudioStreamOptionsDelegateSecondary);
				ReleaseGetSwapState(getSwapStateDelegate);
				ReleaseSetSwapState(setSwapStateDelegate);
				ReleaseGetMethodId(getMethodIdDelegate);
				ReleaseSelectMethod(methodSelector);
				ReleaseGetMethodsCount(getMethodsCountDelegate);
				ReleaseLookupMethod(lookupMethodDelegate);
				ReleaseExport(exportProcedurePrimary);
				ReleaseExport(exportProcedureSecondary);
				ReleaseFlush(flushProcedure);
				FreeLibraries();
			}
		}

		/// <summary>
		/// Frees whichever library is loaded and forgets its handle.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void FreeLibraries()
		{
			// The slave library is freed before the primary.
			if (SecondaryHandle != IntPtr.Zero)
				Win32SysUtils.FreeLibrary(SecondaryHandle);
			if (PrimaryHandle != IntPtr.Zero)
				Win32SysUtils.FreeLibrary(PrimaryHandle);
			// Handles are zeroed whatever FreeLibrary returns, so from here on Stop and IsStarted
			// treat both libraries as unloaded.
			SecondaryHandle = IntPtr.Zero;
			PrimaryHandle = IntPtr.Zero;
		}

		/// <summary>
		/// The text for one of the engine's own error codes, or null for a code it has none for.
		/// </summary>
		public static string GetVerboseError(ulong customError)
		{
			// Code 0 and any code not listed give null, so callers need their own fallback text.
			switch (customError)
			{
				case 1: return "The video engine is not started.";
				case 2: return "The video engine is already started.";
				case 3: return "The file could not be opened.";
				case 4: return "The file is not a video the engine can read.";
				case 5: return "No video is open.";
				case 6: return "The video engine is busy.";
				case 7: return "The video engine was given a value it cannot use.";
				case 8: return "The second video is not bound to the first.";
				case 9: return "The output file could not be written.";
				case 10: return "The conversion was stopped.";
				case 11: return "A video is already open.";
				default: return null;
			}
		}

		/// <summary>
		/// Every engine call returns 0 for success, and any other value is a failure. The detail
		/// comes from the last error of the server chosen by fromPrimaryServer, which has to be the
		/// server that ran the call or the codes describe something else.
		/// </summary>
		private void Check<T>(NativeProcedureHolder<T> holder, uint result, bool fromPrimaryServer) where T : class
		{
			if (result == 0)
				return;
			ulong systemError = 0;
			ulong customError = 0;
			// If that server's last-error holder is unbound, both codes stay 0 and the exception
			// still carries the procedure name.
			GetLastErrorDelegate lastError = fromPrimaryServer ? getLastErrorDelegatePrimary.Procedure : getLastErrorDelegateSecondary.Procedure;
			if (lastError != null)
				lastError(ref systemError, ref customError);
			// Invariant culture keeps the message the same in every locale. For example, custom
			// error 3 with system error 2 reads "<procedure name>: 3 (2)".
			throw new VDException(systemError, customError, string.Format(CultureInfo.InvariantCulture, "{0}: {1} ({2})", holder.ProcedureName, customError, systemError));
		}

		public bool IsStarted()
		{
			// If either library is unloaded this answers false without touching the engine,
			// because the holders below would be unbound.
			if (PrimaryHandle == IntPtr.Zero || SecondaryHandle == IntPtr.Zero)
				return false;
			bool primaryStarted = false;
			bool slaveStarted = false;
			Check(isStartedDelegatePrimary, isStartedDelegatePrimary.Procedure(ref primaryStarted), true);
			Check(isStartedDelegateSecondary, isStartedDelegateSecondary.Procedure(ref slaveStarted), false);
			// Started only when both servers say so; a half-started pair counts as stopped.
			return primaryStarted && slaveStarted;
		}

		public bool IsBusy()
		{
			bool busy = false;
			// Busy state is read from the primary server only.
			Check(isBusyDelegatePrimary, isBusyDelegatePrimary.Procedure(ref busy), true);
			return busy;
		}

		public bool IsFirstMediaFileOpened()
		{
			bool opened = false;
			Check(isMediaFileOpenedDelegatePrimary, isMediaFileOpenedDelegatePrimary.Procedure(ref opened), true);
			return opened;
		}

		public bool IsSecondMediaFileOpened()
		{
			bool opened = false;
			Check(isMediaFileOpenedDelegateSecondary, isMediaFileOpenedDelegateSecondary.Procedure(ref opened), false);
			return opened;
		}

		public bool IsBothMediaFilesOpened()
		{
			// Short-circuits, so the slave is not queried when the first file is closed.
			return IsFirstMediaFileOpened() && IsSecondMediaFileOpened();
		}

		public bool IsAnyMediaFilesOpened()
		{
			// Short-circuits, so the slave is not queried when the first file is open.
			return IsFirstMediaFileOpened() || IsSecondMediaFileOpened();
		}

		public void OpenFirstMediaFile(string fileName)
		{
			// The name is passed through unchanged, and a failure is reported with the primary's
			// last error.
			Check(openFileDelegatePrimary, openFileDelegatePrimary.Procedure(fileName), true);
		}

		public void OpenSecondMediaFile(string fileName)
		{
			Check(openFileDelegateSecondary, openFileDelegateSecondary.Procedure(fileName), false);
		}

		public void CloseFirstMediaFile()
		{
			Check(closeFileDelegatePrimary, InvokeCloseFile(closeFileDelegatePrimary.Procedure), true);
		}

		public void CloseSecondMediaFile()
		{
			Check(closeFileDelegateSecondary, InvokeCloseFile(closeFileDelegateSecondary.Procedure), false);
		}

		public string GetFirstMediaFileName()
		{
			return GetMediaFileName(getFileNameDelegatePrimary, true);
		}

		public string GetSecondMediaFileName()
		{
			return GetMediaFileName(getFileNameDelegateSecondary, false);
		}

		private string GetMediaFileName(NativeProcedureHolder<GetFileNameDelegate> holder, bool fromPrimaryServer)
		{
			// Two calls are made. The first, with no buffer, asks for the length in UTF-16 units
			// including the terminating null.
			uint size = 0;
			// A failing first call is accepted if it still reported a length. With length 0 it is
			// turned into a VDException, where the 1 stands for any non-zero result.
			if (holder.Procedure(null, ref size) != 0 && size == 0)
				Check(holder, 1, fromPrimaryServer);
			ushort[] buffer = new ushort[size];
			// The second call can rewrite size, and the copy below uses the rewritten value.
			Check(holder, holder.Procedure(buffer, ref size), fromPrimaryServer);
			// The terminating null is dropped: size 5 gives four characters, and size 0 or 1 gives
			// an empty string.
			char[] chars = new char[size > 0 ? size - 1 : 0];
			for (int i = 0; i < chars.Length; i++)
				chars[i] = (char)buffer[i];
			return new string(chars);
		}

		public VDInteropDefs.MediaFileOptions GetMediaFileOptionsFromFirstSrc()
		{
			VDInteropDefs.MediaFileOptions options = new VDInteropDefs.MediaFileOptions();
			Check(getMediaFileOptionsDelegatePrimary, getMediaFileOptionsDelegatePrimary.Procedure(ref options), true);
			return options;
		}

		public VDInteropDefs.MediaFileOptions GetMediaFileOptionsFromSecondSrc()
		{
			VDInteropDefs.MediaFileOptions options = new VDInteropDefs.MediaFileOptions();
			Check(getMediaFileOptionsDelegateSecondary, getMediaFileOptionsDelegateSecondary.Procedure(ref options), false);
			return options;
		}

		/// <summary>
		/// The first video stream's options; default options when the source has none.
		/// </summary>
		public VDInteropDefs.VideoStreamOptions GetVideoStreamOptionsFromFirstSrc()
		{
			return GetVideoStreamOptions(getVideoStreamsCountDelegatePrimary, getVideoStreamOptionsDelegatePrimary, true);
		}

		public VDInteropDefs.VideoStreamOptions GetVideoStreamOptionsFromSecondSrc()
		{
			return GetVideoStreamOptions(getVideoStreamsCountDelegateSecondary, getVideoStreamOptionsDelegateSecondary, false);
		}

		private VDInteropDefs.VideoStreamOptions GetVideoStreamOptions(NativeProcedureHolder<GetVideoStreamsCountDelegate> countHolder, NativeProcedureHolder<GetVideoStreamOptionsDelegate> holder, bool fromPrimaryServer)
		{
			uint count = 0;
			VDInteropDefs.VideoStreamOptions options = new VDInteropDefs.VideoStreamOptions();
			Check(countHolder, countHolder.Procedure(ref count), fromPrimaryServer);
			// Only stream 0 is read. With no video stream, the freshly constructed options come
			// back and no error is raised.
			if (count > 0)
				Check(holder, holder.Procedure(0, ref options), fromPrimaryServer);
			return options;
		}

		public List<VDInteropDefs.AudioStreamOptions> GetAudioStreamsFromFirstSrc()
		{
			return GetAudioStreams(getAudioStreamsCountDelegatePrimary, getAudioStreamOptionsDelegatePrimary, true);
		}

		public List<VDInteropDefs.AudioStreamOptions> GetAudioStreamsFromSecondSrc()
		{
			return GetAudioStreams(getAudioStreamsCountDelegateSecondary, getAudioStreamOptionsDelegateSecondary, false);
		}

		private List<VDInteropDefs.AudioStreamOptions> GetAudioStreams(NativeProcedureHolder<GetAudioStreamsCountDelegate> countHolder, NativeProcedureHolder<GetAudioStreamOptionsDelegate> holder, bool fromPrimaryServer)
		{
			uint count = 0;
			Check(countHolder, countHolder.Procedure(ref count), fromPrimaryServer);
			List<VDInteropDefs.AudioStreamOptions> streams = new List<VDInteropDefs.AudioStreamOptions>();
			// Streams are read by index from 0 to count-1, and count 0 gives an empty list. Any
			// failure raises, so no partial list is ever returned.
			for (uint i = 0; i < count; i++)
			{
				VDInteropDefs.AudioStreamOptions options = new VDInteropDefs.AudioStreamOptions();
				Check(holder, holder.Procedure(i, ref options), fromPrimaryServer);
				streams.Add(options);
			}
			return streams;
		}

		public List<VDInteropDefs.MediaCompressorOptions> GetListOfCompressors()
		{
			uint count = 0;
			// Compressors are listed by the primary server only.
			Check(getCompressorsCountDelegate, getCompressorsCountDelegate.Procedure(ref count), true);
			List<VDInteropDefs.MediaCompressorOptions> compressors = new List<VDInteropDefs.MediaCompressorOptions>();
			for (uint i = 0; i < count; i++)
			{
				VDInteropDefs.MediaCompressorOptions compressor = new VDInteropDefs.MediaCompressorOptions();
				Check(getMediaCompressorDelegate, getMediaCompressorDelegate.Procedure(i, ref compressor), true);
				compressors.Add(compressor);
			}
			return compressors;
		}

		/// <summary>
		/// The listed compressor with that name (ignoring case), or default options when none has it.
		/// </summary>
		public VDInteropDefs.MediaCompressorOptions GetCompressorByName(string name)
		{
			// The whole list is fetched from the engine again on every call, and the first name
			// match wins.
			foreach (VDInteropDefs.MediaCompressorOptions compressor in GetListOfCompressors())
			{
				if (CompareStrings(compressor.name, name, true) == 0)
					return compressor;
			}
			// A caller can only tell a miss from a match by the returned fields.
			return default(VDInteropDefs.MediaCompressorOptions);
		}

		public void SetCurrentCompressor(ulong compressorId)
		{
			Check(setCurrentCompressorDelegate, InvokeSetCurrentCompressor(setCurrentCompressorDelegate.Procedure, compressorId), true);
		}

		public void InitInputVideoFrameWindowFromFirstSrc(ulong hwnd, Size size)
		{
			// The window handle travels as a 64-bit number, and Size supplies width then height.
			Check(setInputFrameWindowDelegatePrimary, InvokeSetInputFrameWindow(setInputFrameWindowDelegatePrimary.Procedure, hwnd, size.Width, size.Height), true);
		}

		public void InitInputVideoFrameWindowFromSecondSrc(ulong hwnd, Size size)
		{
			Check(setInputFrameWindowDelegateSecondary, InvokeSetInputFrameWindow(setInputFrameWindowDelegateSecondary.Procedure, hwnd, size.Width, size.Height), false);
		}

		public void InitOutputVideoFrameWindow(ulong hwnd, Size size)
		{
			// Output-side calls go to the primary server, which owns the output.
			Check(setOutputFrameWindowDelegate, InvokeSetOutputFrameWindow(setOutputFrameWindowDelegate.Procedure, hwnd, size.Width, size.Height), true);
		}

		public void ResetInputVideoFrameSizeFromFirstSrc(Size size, bool recalculate)
		{
			Check(resetInputFrameSizeDelegatePrimary, InvokeResetInputFrameSize(resetInputFrameSizeDelegatePrimary.Procedure, size.Width, size.Height, recalculate), true);
		}

		public void ResetInputVideoFrameSizeFromSecondSrc(Size size, bool recalculate)
		{
			Check(resetInputFrameSizeDelegateSecondary, InvokeResetInputFrameSize(resetInputFrameSizeDelegateSecondary.Procedure, size.Width, size.Height, recalculate), false);
		}

		public void ResetOutputVideoFrameSize(Size size, bool recalculate)
		{
			Check(resetOutputFrameSizeDelegate, InvokeResetOutputFrameSize(resetOutputFrameSizeDelegate.Procedure, size.Width, size.Height, recalculate), true);
		}

		public void ShowInputVideoFrameFromFirstSrc(bool show)
		{
			Check(showInputFrameDelegatePrimary, InvokeShowInputFrame(showInputFrameDelegatePrimary.Procedure, show), true);
		}

		public void ShowInputVideoFrameFromSecondSrc(bool show)
		{
			Check(showInputFrameDelegateSecondary, InvokeShowInputFrame(showInputFrameDelegateSecondary.Procedure, show), false);
		}

		public void ShowOutputVideoFrame(bool show)
		{
			Check(showOutputFrameDelegate, InvokeShowOutputFrame(showOutputFrameDelegate.Procedure, show), true);
		}

		public void SetKeepAspectRatioForInputVideoFrameFromFirstSrc(bool keep)
		{
			Check(keepInputAspectRatioDelegatePrimary, InvokeKeepInputAspectRatio(keepInputAspectRatioDelegatePrimary.Procedure, keep), true);
		}

		public void SetKeepAspectRatioForInputVideoFrameFromSecondSrc(bool keep)
		{
			Check(keepInputAspectRatioDelegateSecondary, InvokeKeepInputAspectRatio(keepInputAspectRatioDelegateSecondary.Procedure, keep), false);
		}

		public void SetKeepAspectRatioForOutputVideoFrame(bool keep)
		{
			Check(keepOutputAspectRatioDelegate, InvokeKeepOutputAspectRatio(keepOutputAspectRatioDelegate.Procedure, keep), true);
		}

		public void RequestInputVideoFrameFromFirstSrc(long frameNumber)
		{
			Check(requestInputFrameDelegatePrimary, InvokeRequestInputFrame(requestInputFrameDelegatePrimary.Procedure, frameNumber), true);
		}

		public void RequestInputVideoFrameFromSecondSrc(long frameNumber)
		{
			Check(requestInputFrameDelegateSecondary, InvokeRequestInputFrame(requestInputFrameDelegateSecondary.Procedure, frameNumber), false);
		}

		public void RequestInputVideoFrameExFromFirstSrc(bool exactFrame, bool forceUpdate, long frameNumber)
		{
			// Arguments reach the engine in the order exactFrame, forceUpdate, frameNumber.
			Check(requestInputFrameExDelegatePrimary, InvokeRequestInputFrameEx(requestInputFrameExDelegatePrimary.Procedure, exactFrame, forceUpdate, frameNumber), true);
		}

		public void RequestInputVideoFrameExFromSecondSrc(bool exactFrame, bool forceUpdate, long frameNumber)
		{
			Check(requestInputFrameExDelegateSecondary, InvokeRequestInputFrameEx(requestInputFrameExDelegateSecondary.Procedure, exactFrame, forceUpdate, frameNumber), false);
		}

		public void RequestOutputVideoFrame(long frameNumber)
		{
			Check(requestOutputFrameDelegate, InvokeRequestOutputFrame(requestOutputFrameDelegate.Procedure, frameNumber), true);
		}

		public long GetCurrentInputVideoFrameFromFirstSrc()
		{
			long frameNumber = 0;
			Check(getCurrentInputFrameDelegatePrimary, getCurrentInputFrameDelegatePrimary.Procedure(ref frameNumber), true);
			return frameNumber;
		}

		public long GetCurrentInputVideoFrameFromSecondSrc()
		{
			long frameNumber = 0;
			Check(getCurrentInputFrameDelegateSecondary, getCurrentInputFrameDelegateSecondary.Procedure(ref frameNumber), false);
			return frameNumber;
		}

		public void DefineStartAndEndFrameNumbersForFirstSrc(long startFrameNumber, long endFrameNumber)
		{
			Check(frameRangeSetterPrimary, InvokeSetFrameRange(frameRangeSetterPrimary.Procedure, startFrameNumber, endFrameNumber), true);
		}

		public void DefineStartAndEndFrameNumbersForSecondSrc(long startFrameNumber, long endFrameNumber)
		{
			Check(frameRangeSetterSecondary, InvokeSetFrameRange(frameRangeSetterSecondary.Procedure, startFrameNumber, endFrameNumber), false);
		}

		public void RepaintInputVideoFrameFromFirstSrc()
		{
			Check(repaintInputFrameDelegatePrimary, InvokeRepaintInputFrame(repaintInputFrameDelegatePrimary.Procedure), true);
		}

		public void RepaintInputVideoFrameFromSecondSrc()
		{
			Check(repaintInputFrameDelegateSecondary, InvokeRepaintInputFrame(repaintInputFrameDelegateSecondary.Procedure), false);
		}

		public void RepaintOutputVideoFrame()
		{
			Check(repaintOutputFrameDelegate, InvokeRepaintOutputFrame(repaintOutputFrameDelegate.Procedure), true);
		}

		public void ForceRepaintInputVideoFrameFromFirstSrc()
		{
			Check(forceRepaintInputFrameDelegatePrimary, InvokeForceRepaintInputFrame(forceRepaintInputFrameDelegatePrimary.Procedure), true);
		}

		public void ForceRepaintInputVideoFrameFromSecondSrc()
		{
			Check(forceRepaintInputFrameDelegateSecondary, InvokeForceRepaintInputFrame(forceRepaintInputFrameDelegateSecondary.Procedure), false);
		}

		public void ForceRepaintOutputVideoFrame()
		{
			Check(forceRepaintOutputFrameDelegate, InvokeForceRepaintOutputFrame(forceRepaintOutputFrameDelegate.Procedure), true);
		}

		public void CopyInputFrameFromFirstSrcToClipboard()
		{
			Check(copyInputFrameDelegatePrimary, InvokeCopyInputFrame(copyInputFrameDelegatePrimary.Procedure), true);
		}

		public void CopyInputFrameFromSecondSrcToClipboard()
		{
			Check(copyInputFrameDelegateSecondary, InvokeCopyInputFrame(copyInputFrameDelegateSecondary.Procedure), false);
		}

		public void CopyOutputFrameToClipboard()
		{
			Check(copyOutputFrameDelegate, InvokeCopyOutputFrame(copyOutputFrameDelegate.Procedure), true);
		}

		public List<AnaglyphMethod> GetListOfAnaglyphMethods()
		{
			uint count = 0;
			// The count and every lookup come from the primary server; count 0 gives an empty
			// list.
			Check(getMethodsCountDelegate, getMethodsCountDelegate.Procedure(ref count), true);
			List<AnaglyphMethod> methods = new List<AnaglyphMethod>();
			for (uint i = 0; i < count; i++)
			{
				int methodId = 0;
				// The engine maps each list position to a method id. AnaglyphMethod and
				// SetCurrentAnaglyphMethod work with these ids, not with positions.
				Check(lookupMethodDelegate, lookupMethodDelegate.Procedure(i, ref methodId), true);
				methods.Add(new AnaglyphMethod(methodId));
			}
			return methods;
		}

		public int GetCurrentAnaglyphMethod()
		{
			int methodId = 0;
			// Returns a method id, not a position in GetListOfAnaglyphMethods.
			Check(getMethodIdDelegate, getMethodIdDelegate.Procedure(ref methodId), true);
			return methodId;
		}

		public void SetCurrentAnaglyphMethod(int methodId)
		{
			// Takes a method id as returned by the lookup, not a list position.
			Check(methodSelector, InvokeSelectMethod(methodSelector.Procedure, methodId), true);
		}

		public bool IsSwap3DVideoSources()
		{
			int swap = 0;
			Check(getSwapStateDelegate, getSwapStateDelegate.Procedure(ref swap), true);
			// Any non-zero state counts as swapped.
			return swap != 0;
		}

		public void SetIsSwap3DVideoSources(bool swap)
		{
			Check(setSwapStateDelegate, InvokeSetSwapState(setSwapStateDelegate.Procedure, swap), true);
		}

		/// <summary>
		/// Converts the chosen ranges into the output file; returns when the conversion ends. The
		/// engine reports the percent done through progress, on this same thread.
		/// </summary>
		public void ConvertMediaFile(string outputFileName, VDInteropDefs.ConversionProgressDelegate progress)
		{
			VDInteropDefs.FileConversionCallbackOptions options = new VDInteropDefs.FileConversionCallbackOptions();
			// The native side receives progress as a function pointer built from this delegate.
			options.onProgress = progress;
			Check(convertFileDelegate, convertFileDelegate.Procedure(outputFileName, options), true);
			// Keeps the delegate reachable until the blocking call has returned, so the collector
			// cannot reclaim it while the engine can still call through it.
			GC.KeepAlive(progress);
		}

		public void StopMediaFileConversion()
		{
			// ConvertMediaFile holds its thread until the conversion ends, so this has to be
			// called from another thread or from inside the progress callback.
			Check(stopConversionDelegate, InvokeStopConversion(stopConversionDelegate.Procedure), true);
		}
	}
}
