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

		private readonly NativeProcedureHolder<InputFilterProc> inputFilterProc1;
		private readonly NativeProcedureHolder<InputFilterProc> inputFilterProc2;
		private readonly NativeProcedureHolder<GetStateDelegate> getStateDelegate1;
		private readonly NativeProcedureHolder<GetStateDelegate> getStateDelegate2;
		private readonly NativeProcedureHolder<ConfigProc> configProc1;
		private readonly NativeProcedureHolder<ConfigProc> configProc2;
		private readonly NativeProcedureHolder<IsBusyDelegate> isBusyDelegate1;
		private readonly NativeProcedureHolder<IsBusyDelegate> isBusyDelegate2;
		private readonly NativeProcedureHolder<CloseProcedure> closeProcedure1;
		private readonly NativeProcedureHolder<CloseProcedure> closeProcedure2;
		private readonly NativeProcedureHolder<EncodeProc> encodeProc;
		private readonly NativeProcedureHolder<DecodeProc> decodeProc;
		private readonly NativeProcedureHolder<BindSlaveServerKeyDelegate> bindSlaveServerKeyDelegate;
		private readonly NativeProcedureHolder<BindPrimaryServerKeyDelegate> bindPrimaryServerKeyDelegate;
		private readonly NativeProcedureHolder<CropProcedure> cropProcedure1;
		private readonly NativeProcedureHolder<CropProcedure> cropProcedure2;
		private readonly NativeProcedureHolder<ClearDelegate> clearDelegate1;
		private readonly NativeProcedureHolder<ClearDelegate> clearDelegate2;
		private readonly NativeProcedureHolder<CountFiltersDelegate> countFiltersDelegate1;
		private readonly NativeProcedureHolder<CountFiltersDelegate> countFiltersDelegate2;
		private readonly NativeProcedureHolder<GetFilterCallback> getFilterCallback1;
		private readonly NativeProcedureHolder<GetFilterCallback> getFilterCallback2;
		private readonly NativeProcedureHolder<BlendProc> blendProc1;
		private readonly NativeProcedureHolder<BlendProc> blendProc2;
		private readonly NativeProcedureHolder<GetFilterOptionsDelegate> getFilterOptionsDelegate1;
		private readonly NativeProcedureHolder<GetFilterOptionsDelegate> getFilterOptionsDelegate2;
		private readonly NativeProcedureHolder<GetFilterParametersCallback> getFilterParametersCallback1;
		private readonly NativeProcedureHolder<GetFilterParametersCallback> getFilterParametersCallback2;
		private readonly NativeProcedureHolder<AudioProc> audioProc1;
		private readonly NativeProcedureHolder<AudioProc> audioProc2;
		private readonly NativeProcedureHolder<EnableFilterDelegate> enableFilterDelegate1;
		private readonly NativeProcedureHolder<EnableFilterDelegate> enableFilterDelegate2;
		private readonly NativeProcedureHolder<FilterCountFunc> filterCountFunc1;
		private readonly NativeProcedureHolder<FilterCountFunc> filterCountFunc2;
		private readonly NativeProcedureHolder<MoveFilterDelegate> probeProcedure1;
		private readonly NativeProcedureHolder<MoveFilterDelegate> probeProcedure2;
		private readonly NativeProcedureHolder<FilterOptionsSetter> filterOptionsSetter1;
		private readonly NativeProcedureHolder<FilterOptionsSetter> filterOptionsSetter2;
		private readonly NativeProcedureHolder<EngineCallback> engineCallback;
		private readonly NativeProcedureHolder<GetCompressorsCountDelegate> getCompressorsCountDelegate;
		private readonly NativeProcedureHolder<GetMediaCompressorDelegate> getMediaCompressorDelegate;
		private readonly NativeProcedureHolder<GetCompressorOptionsDelegate> getCompressorOptionsDelegate;
		private readonly NativeProcedureHolder<ExportProc> exportProc;
		private readonly NativeProcedureHolder<CompressorIdFunc> compressorIdFunc;
		private readonly NativeProcedureHolder<DenoiseProcedure> denoiseProcedure1;
		private readonly NativeProcedureHolder<DenoiseProcedure> denoiseProcedure2;
		private readonly NativeProcedureHolder<OpenFileDelegate> openFileDelegate1;
		private readonly NativeProcedureHolder<OpenFileDelegate> openFileDelegate2;
		private readonly NativeProcedureHolder<BlurProcedure> blurProcedure1;
		private readonly NativeProcedureHolder<BlurProcedure> blurProcedure2;
		private readonly NativeProcedureHolder<GetFileNameDelegate> getFileNameDelegate1;
		private readonly NativeProcedureHolder<GetFileNameDelegate> getFileNameDelegate2;
		private readonly NativeProcedureHolder<ConvertFileCallback> convertFileCallback;
		private readonly NativeProcedureHolder<AnalyzeProcedure> analyzeProcedure;
		private readonly NativeProcedureHolder<ResizeWindowCallback> resizeWindowCallback1;
		private readonly NativeProcedureHolder<ResizeWindowCallback> resizeWindowCallback2;
		private readonly NativeProcedureHolder<PreviewProcedure> previewProcedure;
		private readonly NativeProcedureHolder<FrameResizer> frameResizer1;
		private readonly NativeProcedureHolder<FrameResizer> frameResizer2;
		private readonly NativeProcedureHolder<SetSizeDelegate> setSizeDelegate;
		private readonly NativeProcedureHolder<CaptionProcedure> captionProcedure1;
		private readonly NativeProcedureHolder<CaptionProcedure> captionProcedure2;
		private readonly NativeProcedureHolder<ShowPreviewDelegate> auxiliaryProcedure;
		private readonly NativeProcedureHolder<StabilizeProcedure> stabilizeProcedure1;
		private readonly NativeProcedureHolder<StabilizeProcedure> stabilizeProcedure2;
		private readonly NativeProcedureHolder<FinishDelegate> finishDelegate;
		private readonly NativeProcedureHolder<EqualizeProcedure> equalizeProcedure;
		private readonly NativeProcedureHolder<GetStatusCallback> getStatusCallback1;
		private readonly NativeProcedureHolder<GetStatusCallback> getStatusCallback2;
		private readonly NativeProcedureHolder<FrameRateGetter> frameRateGetter;
		private readonly NativeProcedureHolder<FrameCountGetter> frameCountGetter;
		private readonly NativeProcedureHolder<ReleaseDelegate> releaseDelegate1;
		private readonly NativeProcedureHolder<ReleaseDelegate> releaseDelegate2;
		private readonly NativeProcedureHolder<CloseDelegate> closeDelegate;
		private readonly NativeProcedureHolder<DuplicateProcedure> duplicateProcedure1;
		private readonly NativeProcedureHolder<DuplicateProcedure> duplicateProcedure2;
		private readonly NativeProcedureHolder<MergeProcedure> mergeProcedure;
		private readonly NativeProcedureHolder<FrameSeeker> frameSeeker1;
		private readonly NativeProcedureHolder<FrameSeeker> frameSeeker2;
		private readonly NativeProcedureHolder<ConcatProcedure> concatProcedure1;
		private readonly NativeProcedureHolder<ConcatProcedure> concatProcedure2;
		private readonly NativeProcedureHolder<FrameStepper> frameStepper;
		private readonly NativeProcedureHolder<FrameRefresher> frameRefresher;
		private readonly NativeProcedureHolder<DisplayProc> displayProc1;
		private readonly NativeProcedureHolder<DisplayProc> displayProc2;
		private readonly NativeProcedureHolder<CaptureProc> captureProc;
		private readonly NativeProcedureHolder<FrameRangeSetter> frameRangeSetter1;
		private readonly NativeProcedureHolder<FrameRangeSetter> frameRangeSetter2;
		private readonly NativeProcedureHolder<GetCurrentFrameDelegate> sourceProcedure1;
		private readonly NativeProcedureHolder<GetCurrentFrameDelegate> sourceProcedure2;
		private readonly NativeProcedureHolder<GetLastFrameDelegate> getLastFrameDelegate1;
		private readonly NativeProcedureHolder<GetLastFrameDelegate> getLastFrameDelegate2;
		private readonly NativeProcedureHolder<GetFramesCountDelegate> getFramesCountDelegate1;
		private readonly NativeProcedureHolder<GetFramesCountDelegate> getFramesCountDelegate2;
		private readonly NativeProcedureHolder<ConfigureProcedure> configureProcedure1;
		private readonly NativeProcedureHolder<ConfigureProcedure> configureProcedure2;
		private readonly NativeProcedureHolder<OpenMediaCallback> openMediaCallback1;
		private readonly NativeProcedureHolder<OpenMediaCallback> openMediaCallback2;
		private readonly NativeProcedureHolder<GetTotalCountDelegate> getTotalCountDelegate1;
		private readonly NativeProcedureHolder<GetTotalCountDelegate> getTotalCountDelegate2;
		private readonly NativeProcedureHolder<EncodeProcedure> encodeProcedure1;
		private readonly NativeProcedureHolder<EncodeProcedure> encodeProcedure2;
		private readonly NativeProcedureHolder<DecodeProcedure> decodeProcedure1;
		private readonly NativeProcedureHolder<DecodeProcedure> decodeProcedure2;
		private readonly NativeProcedureHolder<GetAudioStreamOptionsDelegate> getAudioStreamOptionsDelegate1;
		private readonly NativeProcedureHolder<GetAudioStreamOptionsDelegate> getAudioStreamOptionsDelegate2;
		private readonly NativeProcedureHolder<GetSwapStateDelegate> getSwapStateDelegate;
		private readonly NativeProcedureHolder<SwapBuffersCallback> swapBuffersCallback;
		private readonly NativeProcedureHolder<GetMethodIdDelegate> getMethodIdDelegate;
		private readonly NativeProcedureHolder<MethodSelector> methodSelector;
		private readonly NativeProcedureHolder<CaptureProcedure> captureProcedure;
		private readonly NativeProcedureHolder<LookupMethodCallback> lookupMethodCallback;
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
					Check(inputFilterProc1, inputFilterProc1.Procedure(true), true);
					Check(inputFilterProc2, inputFilterProc2.Procedure(false), false);
					VDInteropDefs.KeyToBindWithPrimaryServer primaryKey = new VDInteropDefs.KeyToBindWithPrimaryServer();
					VDInteropDefs.KeyToBindWithSlaveServer slaveKey = new VDInteropDefs.KeyToBindWithSlaveServer();
					Check(encodeProc, encodeProc.Procedure(ref primaryKey), true);
					Check(decodeProc, decodeProc.Procedure(ref slaveKey), false);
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
				if (getStateDelegate1.Procedure != null)
					getStateDelegate1.Procedure();
				if (getStateDelegate2.Procedure != null)
					getStateDelegate2.Procedure();
				ReleaseReset(inputFilterProc1);
				ReleaseReset(inputFilterProc2);
				ReleaseLoad(getStateDelegate1);
				ReleaseLoad(getStateDelegate2);
				ReleaseSave(configProc1);
				ReleaseSave(configProc2);
				ReleaseOpen(isBusyDelegate1);
				ReleaseOpen(isBusyDelegate2);
				ReleaseClose(closeProcedure1);
				ReleaseClose(closeProcedure2);
				ReleaseStop(encodeProc);
				ReleaseMute(decodeProc);
				ReleaseUnmute(bindSlaveServerKeyDelegate);
				ReleaseTransform(bindPrimaryServerKeyDelegate);
				ReleaseCrop(cropProcedure1);
				ReleaseCrop(cropProcedure2);
				ReleaseScale(clearDelegate1);
				ReleaseScale(clearDelegate2);
				ReleaseRotate(countFiltersDelegate1);
				ReleaseRotate(countFiltersDelegate2);
				ReleaseGetFilter(getFilterCallback1);
				ReleaseGetFilter(getFilterCallback2);
				ReleaseSetVolume(blendProc1);
				ReleaseSetVolume(blendProc2);
				ReleaseTrim(getFilterOptionsDelegate1);
				ReleaseTrim(getFilterOptionsDelegate2);
				ReleaseGetFilterParameters(getFilterParametersCallback1);
				ReleaseGetFilterParameters(getFilterParametersCallback2);
				ReleaseMix(audioProc1);
				ReleaseMix(audioProc2);
				ReleaseFade(enableFilterDelegate1);
				ReleaseFade(enableFilterDelegate2);
				ReleaseOverlay(filterCountFunc1);
				ReleaseOverlay(filterCountFunc2);
				ReleaseBlend(probeProcedure1);
				ReleaseBlend(probeProcedure2);
				ReleaseMirror(filterOptionsSetter1);
				ReleaseMirror(filterOptionsSetter2);
				ReleaseEngine(engineCallback);
				ReleaseZoom(getCompressorsCountDelegate);
				ReleasePan(getMediaCompressorDelegate);
				ReleaseTilt(getCompressorOptionsDelegate);
				ReleaseMeasure(exportProc);
				ReleaseSample(compressorIdFunc);
				ReleaseDenoise(denoiseProcedure1);
				ReleaseDenoise(denoiseProcedure2);
				ReleaseSharpen(openFileDelegate1);
				ReleaseSharpen(openFileDelegate2);
				ReleaseBlur(blurProcedure1);
				ReleaseBlur(blurProcedure2);
				ReleaseInvert(getFileNameDelegate1);
				ReleaseInvert(getFileNameDelegate2);
				ReleaseConvertFile(convertFileCallback);
				ReleaseAnalyze(analyzeProcedure);
				ReleaseResizeWindow(resizeWindowCallback1);
				ReleaseResizeWindow(resizeWindowCallback2);
				ReleasePreview(previewProcedure);
				ReleaseThumbnail(frameResizer1);
				ReleaseThumbnail(frameResizer2);
				ReleaseSubtitle(setSizeDelegate);
				ReleaseCaption(captionProcedure1);
				ReleaseCaption(captionProcedure2);
				ReleaseWatermark(auxiliaryProcedure);
				ReleaseStabilize(stabilizeProcedure1);
				ReleaseStabilize(stabilizeProcedure2);
				ReleaseNormalize(finishDelegate);
				ReleaseEqualize(equalizeProcedure);
				ReleaseGetStatus(getStatusCallback1);
				ReleaseGetStatus(getStatusCallback2);
				ReleaseProbe(frameRateGetter);
				ReleaseTerminate(frameCountGetter);
				ReleaseSnapshot(releaseDelegate1);
				ReleaseSnapshot(releaseDelegate2);
				ReleaseRecord(closeDelegate);
				ReleaseDuplicate(duplicateProcedure1);
				ReleaseDuplicate(duplicateProcedure2);
				ReleaseMerge(mergeProcedure);
				ReleaseSplit(frameSeeker1);
				ReleaseSplit(frameSeeker2);
				ReleaseConcat(concatProcedure1);
				ReleaseConcat(concatProcedure2);
				ReleaseLoop(frameStepper);
				ReleaseReverse(frameRefresher);
				ReleaseSpeed(displayProc1);
				ReleaseSpeed(displayProc2);
				ReleaseDelay(captureProc);
				ReleasePitch(frameRangeSetter1);
				ReleasePitch(frameRangeSetter2);
				ReleaseGain(sourceProcedure1);
				ReleaseGain(sourceProcedure2);
				ReleaseStartup(getLastFrameDelegate1);
				ReleaseStartup(getLastFrameDelegate2);
				ReleaseShutdown(getFramesCountDelegate1);
				ReleaseShutdown(getFramesCountDelegate2);
				ReleaseConfigure(configureProcedure1);
				ReleaseConfigure(configureProcedure2);
				ReleaseOpenMedia(openMediaCallback1);
				ReleaseOpenMedia(openMediaCallback2);
				ReleaseRender(getTotalCountDelegate1);
				ReleaseRender(getTotalCountDelegate2);
				ReleaseEncode(encodeProcedure1);
				ReleaseEncode(encodeProcedure2);
				ReleaseDecode(decodeProcedure1);
				ReleaseDecode(decodeProcedure2);
				ReleaseSeek(getAudioStreamOptionsDelegate1);
				ReleaseSeek(getAudioStreamOptionsDelegate2);
				ReleasePlay(getSwapStateDelegate);
				ReleaseSwapBuffers(swapBuffersCallback);
				ReleasePause(getMethodIdDelegate);
				ReleaseResume(methodSelector);
				ReleaseCapture(captureProcedure);
				ReleaseLookupMethod(lookupMethodCallback);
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
			CloseProcedure lastError = fromPrimaryServer ? closeProcedure1.Procedure : closeProcedure2.Procedure;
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
			Check(configProc1, configProc1.Procedure(ref primaryStarted), true);
			Check(configProc2, configProc2.Procedure(ref slaveStarted), false);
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
			Check(denoiseProcedure1, denoiseProcedure1.Procedure(ref opened), true);
			return opened;
		}

		public bool IsSecondMediaFileOpened()
		{
			bool opened = false;
			Check(denoiseProcedure2, denoiseProcedure2.Procedure(ref opened), false);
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
			Check(blurProcedure1, InvokeUintGetter(blurProcedure1.Procedure), true);
		}

		public void CloseSecondMediaFile()
		{
			Check(blurProcedure2, InvokeUintGetter(blurProcedure2.Procedure), false);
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
			Check(openMediaCallback1, openMediaCallback1.Procedure(ref options), true);
			return options;
		}

		public VDInteropDefs.MediaFileOptions GetMediaFileOptionsFromSecondSrc()
		{
			VDInteropDefs.MediaFileOptions options = new VDInteropDefs.MediaFileOptions();
			Check(openMediaCallback2, openMediaCallback2.Procedure(ref options), false);
			return options;
		}

		/// <summary>
		/// The first video stream's options; default options when the source has none.
		/// </summary>
		public VDInteropDefs.VideoStreamOptions GetVideoStreamOptionsFromFirstSrc()
		{
			return GetVideoStreamOptions(getTotalCountDelegate1, encodeProcedure1, true);
		}

		public VDInteropDefs.VideoStreamOptions GetVideoStreamOptionsFromSecondSrc()
		{
			return GetVideoStreamOptions(getTotalCountDelegate2, encodeProcedure2, false);
		}

		private VDInteropDefs.VideoStreamOptions GetVideoStreamOptions(NativeProcedureHolder<GetTotalCountDelegate> countHolder, NativeProcedureHolder<EncodeProcedure> holder, bool fromPrimaryServer)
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
			return GetAudioStreams(decodeProcedure1, getAudioStreamOptionsDelegate1, true);
		}

		public List<VDInteropDefs.AudioStreamOptions> GetAudioStreamsFromSecondSrc()
		{
			return GetAudioStreams(decodeProcedure2, getAudioStreamOptionsDelegate2, false);
		}

		private List<VDInteropDefs.AudioStreamOptions> GetAudioStreams(NativeProcedureHolder<DecodeProcedure> countHolder, NativeProcedureHolder<GetAudioStreamOptionsDelegate> holder, bool fromPrimaryServer)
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
			Check(compressorIdFunc, InvokeCompressorId(compressorIdFunc.Procedure, compressorId), true);
		}

		public void InitInputVideoFrameWindowFromFirstSrc(ulong hwnd, Size size)
		{
			Check(resizeWindowCallback1, InvokeSetWindowSize(resizeWindowCallback1.Procedure, hwnd, size.Width, size.Height), true);
		}

		public void InitInputVideoFrameWindowFromSecondSrc(ulong hwnd, Size size)
		{
			Check(resizeWindowCallback2, InvokeSetWindowSize(resizeWindowCallback2.Procedure, hwnd, size.Width, size.Height), false);
		}

		public void InitOutputVideoFrameWindow(ulong hwnd, Size size)
		{
			Check(previewProcedure, InvokeSetWindowBounds(previewProcedure.Procedure, hwnd, size.Width, size.Height), true);
		}

		public void ResetInputVideoFrameSizeFromFirstSrc(Size size, bool recalculate)
		{
			Check(frameResizer1, InvokeResizeFrame(frameResizer1.Procedure, size.Width, size.Height, recalculate), true);
		}

		public void ResetInputVideoFrameSizeFromSecondSrc(Size size, bool recalculate)
		{
			Check(frameResizer2, InvokeResizeFrame(frameResizer2.Procedure, size.Width, size.Height, recalculate), false);
		}

		public void ResetOutputVideoFrameSize(Size size, bool recalculate)
		{
			Check(setSizeDelegate, InvokeResizeView(setSizeDelegate.Procedure, size.Width, size.Height, recalculate), true);
		}

		public void ShowInputVideoFrameFromFirstSrc(bool show)
		{
			Check(captionProcedure1, InvokeSetPreviewVisible(captionProcedure1.Procedure, show), true);
		}

		public void ShowInputVideoFrameFromSecondSrc(bool show)
		{
			Check(captionProcedure2, InvokeSetPreviewVisible(captionProcedure2.Procedure, show), false);
		}

		public void ShowOutputVideoFrame(bool show)
		{
			Check(auxiliaryProcedure, InvokeSetControlsVisible(auxiliaryProcedure.Procedure, show), true);
		}

		public void SetKeepAspectRatioForInputVideoFrameFromFirstSrc(bool keep)
		{
			Check(duplicateProcedure1, InvokeSetKeepFlag(duplicateProcedure1.Procedure, keep), true);
		}

		public void SetKeepAspectRatioForInputVideoFrameFromSecondSrc(bool keep)
		{
			Check(duplicateProcedure2, InvokeSetKeepFlag(duplicateProcedure2.Procedure, keep), false);
		}

		public void SetKeepAspectRatioForOutputVideoFrame(bool keep)
		{
			Check(mergeProcedure, InvokeSetRetainFlag(mergeProcedure.Procedure, keep), true);
		}

		public void RequestInputVideoFrameFromFirstSrc(long frameNumber)
		{
			Check(frameSeeker1, InvokeSeekFrame(frameSeeker1.Procedure, frameNumber), true);
		}

		public void RequestInputVideoFrameFromSecondSrc(long frameNumber)
		{
			Check(frameSeeker2, InvokeSeekFrame(frameSeeker2.Procedure, frameNumber), false);
		}

		public void RequestInputVideoFrameExFromFirstSrc(bool exactFrame, bool forceUpdate, long frameNumber)
		{
			Check(concatProcedure1, InvokeUpdateFrame(concatProcedure1.Procedure, exactFrame, forceUpdate, frameNumber), true);
		}

		public void RequestInputVideoFrameExFromSecondSrc(bool exactFrame, bool forceUpdate, long frameNumber)
		{
			Check(concatProcedure2, InvokeUpdateFrame(concatProcedure2.Procedure, exactFrame, forceUpdate, frameNumber), false);
		}

		public void RequestOutputVideoFrame(long frameNumber)
		{
			Check(frameStepper, InvokeStepFrame(frameStepper.Procedure, frameNumber), true);
		}

		public long GetCurrentInputVideoFrameFromFirstSrc()
		{
			long frameNumber = 0;
			Check(displayProc1, displayProc1.Procedure(ref frameNumber), true);
			return frameNumber;
		}

		public long GetCurrentInputVideoFrameFromSecondSrc()
		{
			long frameNumber = 0;
			Check(displayProc2, displayProc2.Procedure(ref frameNumber), false);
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
			Check(stabilizeProcedure1, InvokeGetState(stabilizeProcedure1.Procedure), true);
		}

		public void RepaintInputVideoFrameFromSecondSrc()
		{
			Check(stabilizeProcedure2, InvokeGetState(stabilizeProcedure2.Procedure), false);
		}

		public void RepaintOutputVideoFrame()
		{
			Check(finishDelegate, InvokeGetProgress(finishDelegate.Procedure), true);
		}

		public void ForceRepaintInputVideoFrameFromFirstSrc()
		{
			Check(getStatusCallback1, InvokeGetLength(getStatusCallback1.Procedure), true);
		}

		public void ForceRepaintInputVideoFrameFromSecondSrc()
		{
			Check(getStatusCallback2, InvokeGetLength(getStatusCallback2.Procedure), false);
		}

		public void ForceRepaintOutputVideoFrame()
		{
			Check(frameRateGetter, InvokeGetFrameRate(frameRateGetter.Procedure), true);
		}

		public void CopyInputFrameFromFirstSrcToClipboard()
		{
			Check(releaseDelegate1, InvokeGetWidth(releaseDelegate1.Procedure), true);
		}

		public void CopyInputFrameFromSecondSrcToClipboard()
		{
			Check(releaseDelegate2, InvokeGetWidth(releaseDelegate2.Procedure), false);
		}

		public void CopyOutputFrameToClipboard()
		{
			Check(closeDelegate, InvokeGetHeight(closeDelegate.Procedure), true);
		}

		public List<AnaglyphMethod> GetListOfAnaglyphMethods()
		{
			uint count = 0;
			Check(captureProcedure, captureProcedure.Procedure(ref count), true);
			List<AnaglyphMethod> methods = new List<AnaglyphMethod>();
			for (uint i = 0; i < count; i++)
			{
				int methodId = 0;
				Check(lookupMethodCallback, lookupMethodCallback.Procedure(i, ref methodId), true);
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
			Check(swapBuffersCallback, InvokeSetSwapFlag(swapBuffersCallback.Procedure, swap), true);
		}

		/// <summary>
		/// Converts the chosen ranges into the output file; returns when the conversion ends. The
		/// engine reports the percent done through progress, on this same thread.
		/// </summary>
		public void ConvertMediaFile(string outputFileName, VDInteropDefs.ConversionProgressDelegate progress)
		{
			VDInteropDefs.FileConversionCallbackOptions options = new VDInteropDefs.FileConversionCallbackOptions();
			options.onProgress = progress;
			Check(convertFileCallback, convertFileCallback.Procedure(outputFileName, options), true);
			GC.KeepAlive(progress);
		}

		public void StopMediaFileConversion()
		{
			Check(analyzeProcedure, InvokeCountGetter(analyzeProcedure.Procedure), true);
		}
	}
}
