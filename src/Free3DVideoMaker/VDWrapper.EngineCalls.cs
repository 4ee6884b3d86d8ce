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
		private IntPtr InitialHandle;
		private IntPtr SecondaryHandle;

		private readonly NativeProcedureHolder<StartServerDelegate> startServerDelegate1;
		private readonly NativeProcedureHolder<StartServerDelegate> startServerDelegate2;
		private readonly NativeProcedureHolder<StopServerDelegate> stopServerDelegate1;
		private readonly NativeProcedureHolder<StopServerDelegate> stopServerDelegate2;
		private readonly NativeProcedureHolder<IsStartedDelegate> isStartedDelegate1;
		private readonly NativeProcedureHolder<IsStartedDelegate> isStartedDelegate2;
		private readonly NativeProcedureHolder<IsBusyDelegate> isBusyDelegate1;
		private readonly NativeProcedureHolder<IsBusyDelegate> isBusyDelegate2;
		private readonly NativeProcedureHolder<GetLastErrorDelegate> getLastErrorDelegate1;
		private readonly NativeProcedureHolder<GetLastErrorDelegate> getLastErrorDelegate2;
		private readonly NativeProcedureHolder<GetPrimaryServerKeyDelegate> getPrimaryServerKeyDelegate;
		private readonly NativeProcedureHolder<GetSlaveServerKeyDelegate> getSlaveServerKeyDelegate;
		private readonly NativeProcedureHolder<BindSlaveServerKeyDelegate> bindSlaveServerKeyDelegate;
		private readonly NativeProcedureHolder<BindPrimaryServerKeyDelegate> bindPrimaryServerKeyDelegate;
		private readonly NativeProcedureHolder<CropProcedure> cropProcedure1;
		private readonly NativeProcedureHolder<CropProcedure> cropProcedure2;
		private readonly NativeProcedureHolder<ClearDelegate> clearDelegate1;
		private readonly NativeProcedureHolder<ClearDelegate> clearDelegate2;
		private readonly NativeProcedureHolder<CountFiltersDelegate> countFiltersDelegate1;
		private readonly NativeProcedureHolder<CountFiltersDelegate> countFiltersDelegate2;
		private readonly NativeProcedureHolder<GetFilterDelegate> getFilterDelegate1;
		private readonly NativeProcedureHolder<GetFilterDelegate> getFilterDelegate2;
		private readonly NativeProcedureHolder<GetFilterOptionsCountDelegate> getFilterOptionsCountDelegate1;
		private readonly NativeProcedureHolder<GetFilterOptionsCountDelegate> getFilterOptionsCountDelegate2;
		private readonly NativeProcedureHolder<GetFilterOptionsDelegate> getFilterOptionsDelegate1;
		private readonly NativeProcedureHolder<GetFilterOptionsDelegate> getFilterOptionsDelegate2;
		private readonly NativeProcedureHolder<GetFilterParametersCountDelegate> getFilterParametersCountDelegate1;
		private readonly NativeProcedureHolder<GetFilterParametersCountDelegate> getFilterParametersCountDelegate2;
		private readonly NativeProcedureHolder<GetFilterParameterDelegate> getFilterParameterDelegate1;
		private readonly NativeProcedureHolder<GetFilterParameterDelegate> getFilterParameterDelegate2;
		private readonly NativeProcedureHolder<EnableFilterDelegate> enableFilterDelegate1;
		private readonly NativeProcedureHolder<EnableFilterDelegate> enableFilterDelegate2;
		private readonly NativeProcedureHolder<FilterCountFunc> filterCountFunc1;
		private readonly NativeProcedureHolder<FilterCountFunc> filterCountFunc2;
		private readonly NativeProcedureHolder<MoveFilterDelegate> moveFilterDelegate1;
		private readonly NativeProcedureHolder<MoveFilterDelegate> moveFilterDelegate2;
		private readonly NativeProcedureHolder<FilterOptionsSetter> filterOptionsSetter1;
		private readonly NativeProcedureHolder<FilterOptionsSetter> filterOptionsSetter2;
		private readonly NativeProcedureHolder<EngineCallback> engineCallback;
		private readonly NativeProcedureHolder<GetCompressorsCountDelegate> getCompressorsCountDelegate;
		private readonly NativeProcedureHolder<GetMediaCompressorDelegate> getMediaCompressorDelegate;
		private readonly NativeProcedureHolder<GetCompressorOptionsDelegate> getCompressorOptionsDelegate;
		private readonly NativeProcedureHolder<GetCurrentCompressorDelegate> getCurrentCompressorDelegate;
		private readonly NativeProcedureHolder<SetCurrentCompressorDelegate> setCurrentCompressorDelegate;
		private readonly NativeProcedureHolder<IsMediaFileOpenedDelegate> isMediaFileOpenedDelegate1;
		private readonly NativeProcedureHolder<IsMediaFileOpenedDelegate> isMediaFileOpenedDelegate2;
		private readonly NativeProcedureHolder<OpenFileDelegate> openFileDelegate1;
		private readonly NativeProcedureHolder<OpenFileDelegate> openFileDelegate2;
		private readonly NativeProcedureHolder<CloseFileDelegate> closeFileDelegate1;
		private readonly NativeProcedureHolder<CloseFileDelegate> closeFileDelegate2;
		private readonly NativeProcedureHolder<GetFileNameDelegate> getFileNameDelegate1;
		private readonly NativeProcedureHolder<GetFileNameDelegate> getFileNameDelegate2;
		private readonly NativeProcedureHolder<ConvertFileDelegate> convertFileDelegate;
		private readonly NativeProcedureHolder<StopConversionDelegate> stopConversionDelegate;
		private readonly NativeProcedureHolder<SetInputFrameWindowDelegate> setInputFrameWindowDelegate1;
		private readonly NativeProcedureHolder<SetInputFrameWindowDelegate> setInputFrameWindowDelegate2;
		private readonly NativeProcedureHolder<SetOutputFrameWindowDelegate> setOutputFrameWindowDelegate;
		private readonly NativeProcedureHolder<ResetInputFrameSizeDelegate> resetInputFrameSizeDelegate1;
		private readonly NativeProcedureHolder<ResetInputFrameSizeDelegate> resetInputFrameSizeDelegate2;
		private readonly NativeProcedureHolder<ResetOutputFrameSizeDelegate> resetOutputFrameSizeDelegate;
		private readonly NativeProcedureHolder<ShowInputFrameDelegate> showInputFrameDelegate1;
		private readonly NativeProcedureHolder<ShowInputFrameDelegate> showInputFrameDelegate2;
		private readonly NativeProcedureHolder<ShowOutputFrameDelegate> showOutputFrameDelegate;
		private readonly NativeProcedureHolder<RepaintInputFrameDelegate> repaintInputFrameDelegate1;
		private readonly NativeProcedureHolder<RepaintInputFrameDelegate> repaintInputFrameDelegate2;
		private readonly NativeProcedureHolder<RepaintOutputFrameDelegate> repaintOutputFrameDelegate;
		private readonly NativeProcedureHolder<EqualizeProcedure> equalizeProcedure;
		private readonly NativeProcedureHolder<ForceRepaintInputFrameDelegate> forceRepaintInputFrameDelegate1;
		private readonly NativeProcedureHolder<ForceRepaintInputFrameDelegate> forceRepaintInputFrameDelegate2;
		private readonly NativeProcedureHolder<ForceRepaintOutputFrameDelegate> forceRepaintOutputFrameDelegate;
		private readonly NativeProcedureHolder<FrameCountGetter> frameCountGetter;
		private readonly NativeProcedureHolder<CopyInputFrameDelegate> copyInputFrameDelegate1;
		private readonly NativeProcedureHolder<CopyInputFrameDelegate> copyInputFrameDelegate2;
		private readonly NativeProcedureHolder<CopyOutputFrameDelegate> copyOutputFrameDelegate;
		private readonly NativeProcedureHolder<KeepInputAspectRatioDelegate> keepInputAspectRatioDelegate1;
		private readonly NativeProcedureHolder<KeepInputAspectRatioDelegate> keepInputAspectRatioDelegate2;
		private readonly NativeProcedureHolder<KeepOutputAspectRatioDelegate> keepOutputAspectRatioDelegate;
		private readonly NativeProcedureHolder<RequestInputFrameDelegate> requestInputFrameDelegate1;
		private readonly NativeProcedureHolder<RequestInputFrameDelegate> requestInputFrameDelegate2;
		private readonly NativeProcedureHolder<RequestInputFrameExDelegate> requestInputFrameExDelegate1;
		private readonly NativeProcedureHolder<RequestInputFrameExDelegate> requestInputFrameExDelegate2;
		private readonly NativeProcedureHolder<RequestOutputFrameDelegate> requestOutputFrameDelegate;
		private readonly NativeProcedureHolder<RequestOutputFrameExDelegate> requestOutputFrameExDelegate;
		private readonly NativeProcedureHolder<GetCurrentInputFrameDelegate> getCurrentInputFrameDelegate1;
		private readonly NativeProcedureHolder<GetCurrentInputFrameDelegate> getCurrentInputFrameDelegate2;
		private readonly NativeProcedureHolder<GetCurrentOutputFrameDelegate> getCurrentOutputFrameDelegate;
		private readonly NativeProcedureHolder<FrameRangeSetter> frameRangeSetter1;
		private readonly NativeProcedureHolder<FrameRangeSetter> frameRangeSetter2;
		private readonly NativeProcedureHolder<GetCurrentFrameDelegate> getCurrentFrameDelegate1;
		private readonly NativeProcedureHolder<GetCurrentFrameDelegate> getCurrentFrameDelegate2;
		private readonly NativeProcedureHolder<GetLastFrameDelegate> getLastFrameDelegate1;
		private readonly NativeProcedureHolder<GetLastFrameDelegate> getLastFrameDelegate2;
		private readonly NativeProcedureHolder<GetFramesCountDelegate> getFramesCountDelegate1;
		private readonly NativeProcedureHolder<GetFramesCountDelegate> getFramesCountDelegate2;
		private readonly NativeProcedureHolder<GetSizeDelegate> getSizeDelegate1;
		private readonly NativeProcedureHolder<GetSizeDelegate> getSizeDelegate2;
		private readonly NativeProcedureHolder<GetMediaFileOptionsDelegate> getMediaFileOptionsDelegate1;
		private readonly NativeProcedureHolder<GetMediaFileOptionsDelegate> getMediaFileOptionsDelegate2;
		private readonly NativeProcedureHolder<GetVideoStreamsCountDelegate> getVideoStreamsCountDelegate1;
		private readonly NativeProcedureHolder<GetVideoStreamsCountDelegate> getVideoStreamsCountDelegate2;
		private readonly NativeProcedureHolder<GetVideoStreamOptionsDelegate> getVideoStreamOptionsDelegate1;
		private readonly NativeProcedureHolder<GetVideoStreamOptionsDelegate> getVideoStreamOptionsDelegate2;
		private readonly NativeProcedureHolder<GetAudioStreamsCountDelegate> getAudioStreamsCountDelegate1;
		private readonly NativeProcedureHolder<GetAudioStreamsCountDelegate> getAudioStreamsCountDelegate2;
		private readonly NativeProcedureHolder<GetAudioStreamOptionsDelegate> getAudioStreamOptionsDelegate1;
		private readonly NativeProcedureHolder<GetAudioStreamOptionsDelegate> getAudioStreamOptionsDelegate2;
		private readonly NativeProcedureHolder<GetSwapStateDelegate> getSwapStateDelegate;
		private readonly NativeProcedureHolder<SetSwapStateDelegate> setSwapStateDelegate;
		private readonly NativeProcedureHolder<GetMethodIdDelegate> getMethodIdDelegate;
		private readonly NativeProcedureHolder<MethodSelector> methodSelector;
		private readonly NativeProcedureHolder<GetMethodsCountDelegate> getMethodsCountDelegate;
		private readonly NativeProcedureHolder<LookupMethodDelegate> lookupMethodDelegate;
		private readonly NativeProcedureHolder<ExportProcedure> exportProcedure1;
		private readonly NativeProcedureHolder<ExportProcedure> exportProcedure2;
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
				if (IsStarted())
					return;
				RunLibraryInitSequence();
				try
				{
					Check(startServerDelegate1, startServerDelegate1.Procedure(true), true);
					Check(startServerDelegate2, startServerDelegate2.Procedure(false), false);
					VDInteropDefs.KeyToBindWithPrimaryServer primaryKey = new VDInteropDefs.KeyToBindWithPrimaryServer();
					VDInteropDefs.KeyToBindWithSlaveServer slaveKey = new VDInteropDefs.KeyToBindWithSlaveServer();
					Check(getPrimaryServerKeyDelegate, getPrimaryServerKeyDelegate.Procedure(ref primaryKey), true);
					Check(getSlaveServerKeyDelegate, getSlaveServerKeyDelegate.Procedure(ref slaveKey), false);
					Check(bindSlaveServerKeyDelegate, bindSlaveServerKeyDelegate.Procedure(slaveKey), true);
					Check(bindPrimaryServerKeyDelegate, bindPrimaryServerKeyDelegate.Procedure(primaryKey), false);
				}
				catch (Exception)
				{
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
			lock (SyncLockA)
			{
				if (InitialHandle == IntPtr.Zero && SecondaryHandle == IntPtr.Zero)
					return;
				if (stopServerDelegate1.Procedure != null)
					stopServerDelegate1.Procedure();
				if (stopServerDelegate2.Procedure != null)
					stopServerDelegate2.Procedure();
				ReleaseStartServer(startServerDelegate1);
				ReleaseStartServer(startServerDelegate2);
				ReleaseStopServer(stopServerDelegate1);
				ReleaseStopServer(stopServerDelegate2);
				ReleaseIsStarted(isStartedDelegate1);
				ReleaseIsStarted(isStartedDelegate2);
				ReleaseIsBusy(isBusyDelegate1);
				ReleaseIsBusy(isBusyDelegate2);
				ReleaseGetLastError(getLastErrorDelegate1);
				ReleaseGetLastError(getLastErrorDelegate2);
				ReleaseGetPrimaryServerKey(getPrimaryServerKeyDelegate);
				ReleaseGetSlaveServerKey(getSlaveServerKeyDelegate);
				ReleaseBindSlaveServerKey(bindSlaveServerKeyDelegate);
				ReleaseBindPrimaryServerKey(bindPrimaryServerKeyDelegate);
				ReleaseCrop(cropProcedure1);
				ReleaseCrop(cropProcedure2);
				ReleaseClear(clearDelegate1);
				ReleaseClear(clearDelegate2);
				ReleaseCountFilters(countFiltersDelegate1);
				ReleaseCountFilters(countFiltersDelegate2);
				ReleaseGetFilter(getFilterDelegate1);
				ReleaseGetFilter(getFilterDelegate2);
				ReleaseGetFilterOptionsCount(getFilterOptionsCountDelegate1);
				ReleaseGetFilterOptionsCount(getFilterOptionsCountDelegate2);
				ReleaseGetFilterOptions(getFilterOptionsDelegate1);
				ReleaseGetFilterOptions(getFilterOptionsDelegate2);
				ReleaseGetFilterParametersCount(getFilterParametersCountDelegate1);
				ReleaseGetFilterParametersCount(getFilterParametersCountDelegate2);
				ReleaseGetFilterParameter(getFilterParameterDelegate1);
				ReleaseGetFilterParameter(getFilterParameterDelegate2);
				ReleaseEnableFilter(enableFilterDelegate1);
				ReleaseEnableFilter(enableFilterDelegate2);
				ReleaseFilterCount(filterCountFunc1);
				ReleaseFilterCount(filterCountFunc2);
				ReleaseMoveFilter(moveFilterDelegate1);
				ReleaseMoveFilter(moveFilterDelegate2);
				ReleaseSetFilterOptions(filterOptionsSetter1);
				ReleaseSetFilterOptions(filterOptionsSetter2);
				ReleaseEngineCallback(engineCallback);
				ReleaseGetCompressorsCount(getCompressorsCountDelegate);
				ReleaseGetMediaCompressor(getMediaCompressorDelegate);
				ReleaseGetCompressorOptions(getCompressorOptionsDelegate);
				ReleaseGetCurrentCompressor(getCurrentCompressorDelegate);
				ReleaseSetCurrentCompressor(setCurrentCompressorDelegate);
				ReleaseIsMediaFileOpened(isMediaFileOpenedDelegate1);
				ReleaseIsMediaFileOpened(isMediaFileOpenedDelegate2);
				ReleaseOpenFile(openFileDelegate1);
				ReleaseOpenFile(openFileDelegate2);
				ReleaseCloseFile(closeFileDelegate1);
				ReleaseCloseFile(closeFileDelegate2);
				ReleaseGetFileName(getFileNameDelegate1);
				ReleaseGetFileName(getFileNameDelegate2);
				ReleaseConvertFile(convertFileDelegate);
				ReleaseStopConversion(stopConversionDelegate);
				ReleaseSetInputFrameWindow(setInputFrameWindowDelegate1);
				ReleaseSetInputFrameWindow(setInputFrameWindowDelegate2);
				ReleaseSetOutputFrameWindow(setOutputFrameWindowDelegate);
				ReleaseResetInputFrameSize(resetInputFrameSizeDelegate1);
				ReleaseResetInputFrameSize(resetInputFrameSizeDelegate2);
				ReleaseResetOutputFrameSize(resetOutputFrameSizeDelegate);
				ReleaseShowInputFrame(showInputFrameDelegate1);
				ReleaseShowInputFrame(showInputFrameDelegate2);
				ReleaseShowOutputFrame(showOutputFrameDelegate);
				ReleaseRepaintInputFrame(repaintInputFrameDelegate1);
				ReleaseRepaintInputFrame(repaintInputFrameDelegate2);
				ReleaseRepaintOutputFrame(repaintOutputFrameDelegate);
				ReleaseEqualize(equalizeProcedure);
				ReleaseForceRepaintInputFrame(forceRepaintInputFrameDelegate1);
				ReleaseForceRepaintInputFrame(forceRepaintInputFrameDelegate2);
				ReleaseForceRepaintOutputFrame(forceRepaintOutputFrameDelegate);
				ReleaseFrameCount(frameCountGetter);
				ReleaseCopyInputFrame(copyInputFrameDelegate1);
				ReleaseCopyInputFrame(copyInputFrameDelegate2);
				ReleaseCopyOutputFrame(copyOutputFrameDelegate);
				ReleaseKeepInputAspectRatio(keepInputAspectRatioDelegate1);
				ReleaseKeepInputAspectRatio(keepInputAspectRatioDelegate2);
				ReleaseKeepOutputAspectRatio(keepOutputAspectRatioDelegate);
				ReleaseRequestInputFrame(requestInputFrameDelegate1);
				ReleaseRequestInputFrame(requestInputFrameDelegate2);
				ReleaseRequestInputFrameEx(requestInputFrameExDelegate1);
				ReleaseRequestInputFrameEx(requestInputFrameExDelegate2);
				ReleaseRequestOutputFrame(requestOutputFrameDelegate);
				ReleaseRequestOutputFrameEx(requestOutputFrameExDelegate);
				ReleaseGetCurrentInputFrame(getCurrentInputFrameDelegate1);
				ReleaseGetCurrentInputFrame(getCurrentInputFrameDelegate2);
				ReleaseGetCurrentOutputFrame(getCurrentOutputFrameDelegate);
				ReleaseFrameRange(frameRangeSetter1);
				ReleaseFrameRange(frameRangeSetter2);
				ReleaseGetCurrentFrame(getCurrentFrameDelegate1);
				ReleaseGetCurrentFrame(getCurrentFrameDelegate2);
				ReleaseGetLastFrame(getLastFrameDelegate1);
				ReleaseGetLastFrame(getLastFrameDelegate2);
				ReleaseGetFramesCount(getFramesCountDelegate1);
				ReleaseGetFramesCount(getFramesCountDelegate2);
				ReleaseGetSize(getSizeDelegate1);
				ReleaseGetSize(getSizeDelegate2);
				ReleaseGetMediaFileOptions(getMediaFileOptionsDelegate1);
				ReleaseGetMediaFileOptions(getMediaFileOptionsDelegate2);
				ReleaseGetVideoStreamsCount(getVideoStreamsCountDelegate1);
				ReleaseGetVideoStreamsCount(getVideoStreamsCountDelegate2);
				ReleaseGetVideoStreamOptions(getVideoStreamOptionsDelegate1);
				ReleaseGetVideoStreamOptions(getVideoStreamOptionsDelegate2);
				ReleaseGetAudioStreamsCount(getAudioStreamsCountDelegate1);
				ReleaseGetAudioStreamsCount(getAudioStreamsCountDelegate2);
				ReleaseGetAudioStreamOptions(getAudioStreamOptionsDelegate1);
				ReleaseGetAudioStreamOptions(getAudioStreamOptionsDelegate2);
				ReleaseGetSwapState(getSwapStateDelegate);
				ReleaseSetSwapState(setSwapStateDelegate);
				ReleaseGetMethodId(getMethodIdDelegate);
				ReleaseSelectMethod(methodSelector);
				ReleaseGetMethodsCount(getMethodsCountDelegate);
				ReleaseLookupMethod(lookupMethodDelegate);
				ReleaseExport(exportProcedure1);
				ReleaseExport(exportProcedure2);
				ReleaseFlush(flushProcedure);
				HandleLoadFailure();
			}
		}

		/// <summary>
		/// Frees whichever library is loaded and forgets its handle.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HandleLoadFailure()
		{
			if (SecondaryHandle != IntPtr.Zero)
				Win32SysUtils.FreeLibrary(SecondaryHandle);
			if (InitialHandle != IntPtr.Zero)
				Win32SysUtils.FreeLibrary(InitialHandle);
			SecondaryHandle = IntPtr.Zero;
			InitialHandle = IntPtr.Zero;
		}

		/// <summary>
		/// The text for one of the engine's own error codes, or null for a code it has none for.
		/// </summary>
		public static string GetVerboseError(ulong customError)
		{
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

		private void Check<T>(NativeProcedureHolder<T> holder, uint result, bool fromPrimaryServer) where T : class
		{
			if (result == 0)
				return;
			ulong systemError = 0;
			ulong customError = 0;
			GetLastErrorDelegate lastError = fromPrimaryServer ? getLastErrorDelegate1.Procedure : getLastErrorDelegate2.Procedure;
			if (lastError != null)
				lastError(ref systemError, ref customError);
			throw new VDException(systemError, customError, string.Format(CultureInfo.InvariantCulture, "{0}: {1} ({2})", holder.ProcedureName, customError, systemError));
		}

		public bool IsStarted()
		{
			if (InitialHandle == IntPtr.Zero || SecondaryHandle == IntPtr.Zero)
				return false;
			bool primaryStarted = false;
			bool slaveStarted = false;
			Check(isStartedDelegate1, isStartedDelegate1.Procedure(ref primaryStarted), true);
			Check(isStartedDelegate2, isStartedDelegate2.Procedure(ref slaveStarted), false);
			return primaryStarted && slaveStarted;
		}

		public bool IsBusy()
		{
			bool busy = false;
			Check(isBusyDelegate1, isBusyDelegate1.Procedure(ref busy), true);
			return busy;
		}

		public bool IsFirstMediaFileOpened()
		{
			bool opened = false;
			Check(isMediaFileOpenedDelegate1, isMediaFileOpenedDelegate1.Procedure(ref opened), true);
			return opened;
		}

		public bool IsSecondMediaFileOpened()
		{
			bool opened = false;
			Check(isMediaFileOpenedDelegate2, isMediaFileOpenedDelegate2.Procedure(ref opened), false);
			return opened;
		}

		public bool IsBothMediaFilesOpened()
		{
			return IsFirstMediaFileOpened() && IsSecondMediaFileOpened();
		}

		public bool IsAnyMediaFilesOpened()
		{
			return IsFirstMediaFileOpened() || IsSecondMediaFileOpened();
		}

		public void OpenFirstMediaFile(string fileName)
		{
			Check(openFileDelegate1, openFileDelegate1.Procedure(fileName), true);
		}

		public void OpenSecondMediaFile(string fileName)
		{
			Check(openFileDelegate2, openFileDelegate2.Procedure(fileName), false);
		}

		public void CloseFirstMediaFile()
		{
			Check(closeFileDelegate1, InvokeCloseFile(closeFileDelegate1.Procedure), true);
		}

		public void CloseSecondMediaFile()
		{
			Check(closeFileDelegate2, InvokeCloseFile(closeFileDelegate2.Procedure), false);
		}

		public string GetFirstMediaFileName()
		{
			return GetMediaFileName(getFileNameDelegate1, true);
		}

		public string GetSecondMediaFileName()
		{
			return GetMediaFileName(getFileNameDelegate2, false);
		}

		private string GetMediaFileName(NativeProcedureHolder<GetFileNameDelegate> holder, bool fromPrimaryServer)
		{
			uint size = 0;
			if (holder.Procedure(null, ref size) != 0 && size == 0)
				Check(holder, 1, fromPrimaryServer);
			ushort[] buffer = new ushort[size];
			Check(holder, holder.Procedure(buffer, ref size), fromPrimaryServer);
			char[] chars = new char[size > 0 ? size - 1 : 0];
			for (int i = 0; i < chars.Length; i++)
				chars[i] = (char)buffer[i];
			return new string(chars);
		}

		public VDInteropDefs.MediaFileOptions GetMediaFileOptionsFromFirstSrc()
		{
			VDInteropDefs.MediaFileOptions options = new VDInteropDefs.MediaFileOptions();
			Check(getMediaFileOptionsDelegate1, getMediaFileOptionsDelegate1.Procedure(ref options), true);
			return options;
		}

		public VDInteropDefs.MediaFileOptions GetMediaFileOptionsFromSecondSrc()
		{
			VDInteropDefs.MediaFileOptions options = new VDInteropDefs.MediaFileOptions();
			Check(getMediaFileOptionsDelegate2, getMediaFileOptionsDelegate2.Procedure(ref options), false);
			return options;
		}

		/// <summary>
		/// The first video stream's options; default options when the source has none.
		/// </summary>
		public VDInteropDefs.VideoStreamOptions GetVideoStreamOptionsFromFirstSrc()
		{
			return GetVideoStreamOptions(getVideoStreamsCountDelegate1, getVideoStreamOptionsDelegate1, true);
		}

		public VDInteropDefs.VideoStreamOptions GetVideoStreamOptionsFromSecondSrc()
		{
			return GetVideoStreamOptions(getVideoStreamsCountDelegate2, getVideoStreamOptionsDelegate2, false);
		}

		private VDInteropDefs.VideoStreamOptions GetVideoStreamOptions(NativeProcedureHolder<GetVideoStreamsCountDelegate> countHolder, NativeProcedureHolder<GetVideoStreamOptionsDelegate> holder, bool fromPrimaryServer)
		{
			uint count = 0;
			VDInteropDefs.VideoStreamOptions options = new VDInteropDefs.VideoStreamOptions();
			Check(countHolder, countHolder.Procedure(ref count), fromPrimaryServer);
			if (count > 0)
				Check(holder, holder.Procedure(0, ref options), fromPrimaryServer);
			return options;
		}

		public List<VDInteropDefs.AudioStreamOptions> GetAudioStreamsFromFirstSrc()
		{
			return GetAudioStreams(getAudioStreamsCountDelegate1, getAudioStreamOptionsDelegate1, true);
		}

		public List<VDInteropDefs.AudioStreamOptions> GetAudioStreamsFromSecondSrc()
		{
			return GetAudioStreams(getAudioStreamsCountDelegate2, getAudioStreamOptionsDelegate2, false);
		}

		private List<VDInteropDefs.AudioStreamOptions> GetAudioStreams(NativeProcedureHolder<GetAudioStreamsCountDelegate> countHolder, NativeProcedureHolder<GetAudioStreamOptionsDelegate> holder, bool fromPrimaryServer)
		{
			uint count = 0;
			Check(countHolder, countHolder.Procedure(ref count), fromPrimaryServer);
			List<VDInteropDefs.AudioStreamOptions> streams = new List<VDInteropDefs.AudioStreamOptions>();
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
			foreach (VDInteropDefs.MediaCompressorOptions compressor in GetListOfCompressors())
			{
				if (CompareStrings(compressor.name, name, true) == 0)
					return compressor;
			}
			return default(VDInteropDefs.MediaCompressorOptions);
		}

		public void SetCurrentCompressor(ulong compressorId)
		{
			Check(setCurrentCompressorDelegate, InvokeSetCurrentCompressor(setCurrentCompressorDelegate.Procedure, compressorId), true);
		}

		public void InitInputVideoFrameWindowFromFirstSrc(ulong hwnd, Size size)
		{
			Check(setInputFrameWindowDelegate1, InvokeSetInputFrameWindow(setInputFrameWindowDelegate1.Procedure, hwnd, size.Width, size.Height), true);
		}

		public void InitInputVideoFrameWindowFromSecondSrc(ulong hwnd, Size size)
		{
			Check(setInputFrameWindowDelegate2, InvokeSetInputFrameWindow(setInputFrameWindowDelegate2.Procedure, hwnd, size.Width, size.Height), false);
		}

		public void InitOutputVideoFrameWindow(ulong hwnd, Size size)
		{
			Check(setOutputFrameWindowDelegate, InvokeSetOutputFrameWindow(setOutputFrameWindowDelegate.Procedure, hwnd, size.Width, size.Height), true);
		}

		public void ResetInputVideoFrameSizeFromFirstSrc(Size size, bool recalculate)
		{
			Check(resetInputFrameSizeDelegate1, InvokeResetInputFrameSize(resetInputFrameSizeDelegate1.Procedure, size.Width, size.Height, recalculate), true);
		}

		public void ResetInputVideoFrameSizeFromSecondSrc(Size size, bool recalculate)
		{
			Check(resetInputFrameSizeDelegate2, InvokeResetInputFrameSize(resetInputFrameSizeDelegate2.Procedure, size.Width, size.Height, recalculate), false);
		}

		public void ResetOutputVideoFrameSize(Size size, bool recalculate)
		{
			Check(resetOutputFrameSizeDelegate, InvokeResetOutputFrameSize(resetOutputFrameSizeDelegate.Procedure, size.Width, size.Height, recalculate), true);
		}

		public void ShowInputVideoFrameFromFirstSrc(bool show)
		{
			Check(showInputFrameDelegate1, InvokeShowInputFrame(showInputFrameDelegate1.Procedure, show), true);
		}

		public void ShowInputVideoFrameFromSecondSrc(bool show)
		{
			Check(showInputFrameDelegate2, InvokeShowInputFrame(showInputFrameDelegate2.Procedure, show), false);
		}

		public void ShowOutputVideoFrame(bool show)
		{
			Check(showOutputFrameDelegate, InvokeShowOutputFrame(showOutputFrameDelegate.Procedure, show), true);
		}

		public void SetKeepAspectRatioForInputVideoFrameFromFirstSrc(bool keep)
		{
			Check(keepInputAspectRatioDelegate1, InvokeKeepInputAspectRatio(keepInputAspectRatioDelegate1.Procedure, keep), true);
		}

		public void SetKeepAspectRatioForInputVideoFrameFromSecondSrc(bool keep)
		{
			Check(keepInputAspectRatioDelegate2, InvokeKeepInputAspectRatio(keepInputAspectRatioDelegate2.Procedure, keep), false);
		}

		public void SetKeepAspectRatioForOutputVideoFrame(bool keep)
		{
			Check(keepOutputAspectRatioDelegate, InvokeKeepOutputAspectRatio(keepOutputAspectRatioDelegate.Procedure, keep), true);
		}

		public void RequestInputVideoFrameFromFirstSrc(long frameNumber)
		{
			Check(requestInputFrameDelegate1, InvokeRequestInputFrame(requestInputFrameDelegate1.Procedure, frameNumber), true);
		}

		public void RequestInputVideoFrameFromSecondSrc(long frameNumber)
		{
			Check(requestInputFrameDelegate2, InvokeRequestInputFrame(requestInputFrameDelegate2.Procedure, frameNumber), false);
		}

		public void RequestInputVideoFrameExFromFirstSrc(bool exactFrame, bool forceUpdate, long frameNumber)
		{
			Check(requestInputFrameExDelegate1, InvokeRequestInputFrameEx(requestInputFrameExDelegate1.Procedure, exactFrame, forceUpdate, frameNumber), true);
		}

		public void RequestInputVideoFrameExFromSecondSrc(bool exactFrame, bool forceUpdate, long frameNumber)
		{
			Check(requestInputFrameExDelegate2, InvokeRequestInputFrameEx(requestInputFrameExDelegate2.Procedure, exactFrame, forceUpdate, frameNumber), false);
		}

		public void RequestOutputVideoFrame(long frameNumber)
		{
			Check(requestOutputFrameDelegate, InvokeRequestOutputFrame(requestOutputFrameDelegate.Procedure, frameNumber), true);
		}

		public long GetCurrentInputVideoFrameFromFirstSrc()
		{
			long frameNumber = 0;
			Check(getCurrentInputFrameDelegate1, getCurrentInputFrameDelegate1.Procedure(ref frameNumber), true);
			return frameNumber;
		}

		public long GetCurrentInputVideoFrameFromSecondSrc()
		{
			long frameNumber = 0;
			Check(getCurrentInputFrameDelegate2, getCurrentInputFrameDelegate2.Procedure(ref frameNumber), false);
			return frameNumber;
		}

		public void DefineStartAndEndFrameNumbersForFirstSrc(long startFrameNumber, long endFrameNumber)
		{
			Check(frameRangeSetter1, InvokeSetFrameRange(frameRangeSetter1.Procedure, startFrameNumber, endFrameNumber), true);
		}

		public void DefineStartAndEndFrameNumbersForSecondSrc(long startFrameNumber, long endFrameNumber)
		{
			Check(frameRangeSetter2, InvokeSetFrameRange(frameRangeSetter2.Procedure, startFrameNumber, endFrameNumber), false);
		}

		public void RepaintInputVideoFrameFromFirstSrc()
		{
			Check(repaintInputFrameDelegate1, InvokeRepaintInputFrame(repaintInputFrameDelegate1.Procedure), true);
		}

		public void RepaintInputVideoFrameFromSecondSrc()
		{
			Check(repaintInputFrameDelegate2, InvokeRepaintInputFrame(repaintInputFrameDelegate2.Procedure), false);
		}

		public void RepaintOutputVideoFrame()
		{
			Check(repaintOutputFrameDelegate, InvokeRepaintOutputFrame(repaintOutputFrameDelegate.Procedure), true);
		}

		public void ForceRepaintInputVideoFrameFromFirstSrc()
		{
			Check(forceRepaintInputFrameDelegate1, InvokeForceRepaintInputFrame(forceRepaintInputFrameDelegate1.Procedure), true);
		}

		public void ForceRepaintInputVideoFrameFromSecondSrc()
		{
			Check(forceRepaintInputFrameDelegate2, InvokeForceRepaintInputFrame(forceRepaintInputFrameDelegate2.Procedure), false);
		}

		public void ForceRepaintOutputVideoFrame()
		{
			Check(forceRepaintOutputFrameDelegate, InvokeForceRepaintOutputFrame(forceRepaintOutputFrameDelegate.Procedure), true);
		}

		public void CopyInputFrameFromFirstSrcToClipboard()
		{
			Check(copyInputFrameDelegate1, InvokeCopyInputFrame(copyInputFrameDelegate1.Procedure), true);
		}

		public void CopyInputFrameFromSecondSrcToClipboard()
		{
			Check(copyInputFrameDelegate2, InvokeCopyInputFrame(copyInputFrameDelegate2.Procedure), false);
		}

		public void CopyOutputFrameToClipboard()
		{
			Check(copyOutputFrameDelegate, InvokeCopyOutputFrame(copyOutputFrameDelegate.Procedure), true);
		}

		public List<AnaglyphMethod> GetListOfAnaglyphMethods()
		{
			uint count = 0;
			Check(getMethodsCountDelegate, getMethodsCountDelegate.Procedure(ref count), true);
			List<AnaglyphMethod> methods = new List<AnaglyphMethod>();
			for (uint i = 0; i < count; i++)
			{
				int methodId = 0;
				Check(lookupMethodDelegate, lookupMethodDelegate.Procedure(i, ref methodId), true);
				methods.Add(new AnaglyphMethod(methodId));
			}
			return methods;
		}

		public int GetCurrentAnaglyphMethod()
		{
			int methodId = 0;
			Check(getMethodIdDelegate, getMethodIdDelegate.Procedure(ref methodId), true);
			return methodId;
		}

		public void SetCurrentAnaglyphMethod(int methodId)
		{
			Check(methodSelector, InvokeSelectMethod(methodSelector.Procedure, methodId), true);
		}

		public bool IsSwap3DVideoSources()
		{
			int swap = 0;
			Check(getSwapStateDelegate, getSwapStateDelegate.Procedure(ref swap), true);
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
			options.onProgress = progress;
			Check(convertFileDelegate, convertFileDelegate.Procedure(outputFileName, options), true);
			GC.KeepAlive(progress);
		}

		public void StopMediaFileConversion()
		{
			Check(stopConversionDelegate, InvokeStopConversion(stopConversionDelegate.Procedure), true);
		}
	}
}
