using System;
using System.Runtime.CompilerServices;

namespace Free3DVideoMaker
{
	public partial class VDWrapper
	{
		/// <summary>
		/// Inlining is switched off for the constructor, so it always runs as its own frame when
		/// the wrapper is created. Every lock, flag, handle and procedure holder is set here before
		/// any other member can see the object.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public VDWrapper()
		{
			// Each of the four locks is a fresh private object, so no two locks share a monitor.
			// Create them first so that later members can lock on them as soon as the object
			// exists. The creation order differs from the name order (A, D, B, C), but that does
			// not affect which lock guards what.
			SyncLockA = new object();
			SyncLockD = new object();
			SyncLockB = new object();
			SyncLockC = new object();

			// These are the starting state flags. The first three start false and flag4 starts
			// true. Code that tests them expects this exact combination on a new instance, so
			// changing a default changes how a fresh wrapper first behaves.
			flag1 = false;
			flag2 = false;
			flag3 = false;
			flag4 = true;
			// Both handles start as zero, which is the same value as IntPtr.Zero. Code that checks
			// whether a handle has been obtained can compare against zero until the native side
			// fills them in.
			InitialHandle = new IntPtr(0);
			SecondaryHandle = new IntPtr(0);

			// Each holder is given the procedure name as read from the resource string table by
			// index, not a literal. Changing an index rebinds the field to whatever name sits at
			// that slot. The delegate type argument must still match that procedure's native
			// signature, or calls through the holder will corrupt the stack or the arguments.
			inputFilterProc1 = new NativeProcedureHolder<InputFilterProc>(ResourceHolder.Strings.Get(12772));
			inputFilterProc2 = new NativeProcedureHolder<InputFilterProc>(ResourceHolder.Strings.Get(12808));
			// Most procedures are bound twice, as a "1" and a "2" field of the same delegate type,
			// each from its own string index. Keep both members of a pair on the same delegate
			// type so that code choosing between them can call either the same way.
			getStateDelegate1 = new NativeProcedureHolder<GetStateDelegate>(ResourceHolder.Strings.Get(12844));
			getStateDelegate2 = new NativeProcedureHolder<GetStateDelegate>(ResourceHolder.Strings.Get(12878));
			configProc1 = new NativeProcedureHolder<ConfigProc>(ResourceHolder.Strings.Get(12912));
			configProc2 = new NativeProcedureHolder<ConfigProc>(ResourceHolder.Strings.Get(12946));
			isBusyDelegate1 = new NativeProcedureHolder<IsBusyDelegate>(ResourceHolder.Strings.Get(12980));
			isBusyDelegate2 = new NativeProcedureHolder<IsBusyDelegate>(ResourceHolder.Strings.Get(13008));
			closeProcedure1 = new NativeProcedureHolder<CloseProcedure>(ResourceHolder.Strings.Get(13036));
			closeProcedure2 = new NativeProcedureHolder<CloseProcedure>(ResourceHolder.Strings.Get(13076));
			// Only one holder is created for this delegate type, unlike the paired fields around
			// it. Code that uses it has no second binding to fall back to.
			encodeProc = new NativeProcedureHolder<EncodeProc>(ResourceHolder.Strings.Get(13116));
			decodeProc = new NativeProcedureHolder<DecodeProc>(ResourceHolder.Strings.Get(13178));
			bindSlaveServerKeyDelegate = new NativeProcedureHolder<BindSlaveServerKeyDelegate>(ResourceHolder.Strings.Get(13236));
			bindPrimaryServerKeyDelegate = new NativeProcedureHolder<BindPrimaryServerKeyDelegate>(ResourceHolder.Strings.Get(13278));
			cropProcedure1 = new NativeProcedureHolder<CropProcedure>(ResourceHolder.Strings.Get(13324));
			cropProcedure2 = new NativeProcedureHolder<CropProcedure>(ResourceHolder.Strings.Get(13340));
			clearDelegate1 = new NativeProcedureHolder<ClearDelegate>(ResourceHolder.Strings.Get(13356));
			clearDelegate2 = new NativeProcedureHolder<ClearDelegate>(ResourceHolder.Strings.Get(13398));
			countFiltersDelegate1 = new NativeProcedureHolder<CountFiltersDelegate>(ResourceHolder.Strings.Get(13440));
			countFiltersDelegate2 = new NativeProcedureHolder<CountFiltersDelegate>(ResourceHolder.Strings.Get(13474));
			getFilterCallback1 = new NativeProcedureHolder<GetFilterCallback>(ResourceHolder.Strings.Get(13508));
			getFilterCallback2 = new NativeProcedureHolder<GetFilterCallback>(ResourceHolder.Strings.Get(13544));
			blendProc1 = new NativeProcedureHolder<BlendProc>(ResourceHolder.Strings.Get(13580));
			blendProc2 = new NativeProcedureHolder<BlendProc>(ResourceHolder.Strings.Get(13626));
			getFilterOptionsDelegate1 = new NativeProcedureHolder<GetFilterOptionsDelegate>(ResourceHolder.Strings.Get(13672));
			getFilterOptionsDelegate2 = new NativeProcedureHolder<GetFilterOptionsDelegate>(ResourceHolder.Strings.Get(13720));
			getFilterParametersCallback1 = new NativeProcedureHolder<GetFilterParametersCallback>(ResourceHolder.Strings.Get(13768));
			getFilterParametersCallback2 = new NativeProcedureHolder<GetFilterParametersCallback>(ResourceHolder.Strings.Get(13820));
			audioProc1 = new NativeProcedureHolder<AudioProc>(ResourceHolder.Strings.Get(13872));
			audioProc2 = new NativeProcedureHolder<AudioProc>(ResourceHolder.Strings.Get(13926));
			enableFilterDelegate1 = new NativeProcedureHolder<EnableFilterDelegate>(ResourceHolder.Strings.Get(13980));
			enableFilterDelegate2 = new NativeProcedureHolder<EnableFilterDelegate>(ResourceHolder.Strings.Get(14012));
			filterCountFunc1 = new NativeProcedureHolder<FilterCountFunc>(ResourceHolder.Strings.Get(14044));
			filterCountFunc2 = new NativeProcedureHolder<FilterCountFunc>(ResourceHolder.Strings.Get(14080));
			probeProcedure1 = new NativeProcedureHolder<MoveFilterDelegate>(ResourceHolder.Strings.Get(14116));
			probeProcedure2 = new NativeProcedureHolder<MoveFilterDelegate>(ResourceHolder.Strings.Get(14156));
			filterOptionsSetter1 = new NativeProcedureHolder<FilterOptionsSetter>(ResourceHolder.Strings.Get(14196));
			filterOptionsSetter2 = new NativeProcedureHolder<FilterOptionsSetter>(ResourceHolder.Strings.Get(14224));
			// This callback, the compressor queries after it and the export procedure below are
			// single bindings with no numbered twin.
			engineCallback = new NativeProcedureHolder<EngineCallback>(ResourceHolder.Strings.Get(14252));
			getCompressorsCountDelegate = new NativeProcedureHolder<GetCompressorsCountDelegate>(ResourceHolder.Strings.Get(14302));
			getMediaCompressorDelegate = new NativeProcedureHolder<GetMediaCompressorDelegate>(ResourceHolder.Strings.Get(14344));
			getCompressorOptionsDelegate = new NativeProcedureHolder<GetCompressorOptionsDelegate>(ResourceHolder.Strings.Get(14388));
			exportProc = new NativeProcedureHolder<ExportProc>(ResourceHolder.Strings.Get(14426));
			compressorIdFunc = new NativeProcedureHolder<CompressorIdFunc>(ResourceHolder.Strings.Get(14468));
			denoiseProcedure1 = new NativeProcedureHolder<DenoiseProcedure>(ResourceHolder.Strings.Get(14508));
			denoiseProcedure2 = new NativeProcedureHolder<DenoiseProcedure>(ResourceHolder.Strings.Get(14546));
			openFileDelegate1 = new NativeProcedureHolder<OpenFileDelegate>(ResourceHolder.Strings.Get(14584));
			openFileDelegate2 = new NativeProcedureHolder<OpenFileDelegate>(ResourceHolder.Strings.Get(14614));
			blurProcedure1 = new NativeProcedureHolder<BlurProcedure>(ResourceHolder.Strings.Get(14644));
			blurProcedure2 = new NativeProcedureHolder<BlurProcedure>(ResourceHolder.Strings.Get(14676));
			getFileNameDelegate1 = new NativeProcedureHolder<GetFileNameDelegate>(ResourceHolder.Strings.Get(14708));
			getFileNameDelegate2 = new NativeProcedureHolder<GetFileNameDelegate>(ResourceHolder.Strings.Get(14756));
			// This callback and the analysis procedure after it have one binding each.
			convertFileCallback = new NativeProcedureHolder<ConvertFileCallback>(ResourceHolder.Strings.Get(14804));
			analyzeProcedure = new NativeProcedureHolder<AnalyzeProcedure>(ResourceHolder.Strings.Get(14834));
			resizeWindowCallback1 = new NativeProcedureHolder<ResizeWindowCallback>(ResourceHolder.Strings.Get(14884));
			resizeWindowCallback2 = new NativeProcedureHolder<ResizeWindowCallback>(ResourceHolder.Strings.Get(14938));
			// This preview procedure and the size setter at line 86 have one binding each. The
			// frame resizers around them are paired.
			previewProcedure = new NativeProcedureHolder<PreviewProcedure>(ResourceHolder.Strings.Get(14992));
			frameResizer1 = new NativeProcedureHolder<FrameResizer>(ResourceHolder.Strings.Get(15048));
			frameResizer2 = new NativeProcedureHolder<FrameResizer>(ResourceHolder.Strings.Get(15100));
			setSizeDelegate = new NativeProcedureHolder<SetSizeDelegate>(ResourceHolder.Strings.Get(15152));
			captionProcedure1 = new NativeProcedureHolder<CaptionProcedure>(ResourceHolder.Strings.Get(15206));
			captionProcedure2 = new NativeProcedureHolder<CaptionProcedure>(ResourceHolder.Strings.Get(15248));
			auxiliaryProcedure = new NativeProcedureHolder<ShowPreviewDelegate>(ResourceHolder.Strings.Get(15290));
			stabilizeProcedure1 = new NativeProcedureHolder<StabilizeProcedure>(ResourceHolder.Strings.Get(15334));
			stabilizeProcedure2 = new NativeProcedureHolder<StabilizeProcedure>(ResourceHolder.Strings.Get(15382));
			finishDelegate = new NativeProcedureHolder<FinishDelegate>(ResourceHolder.Strings.Get(15430));
			equalizeProcedure = new NativeProcedureHolder<EqualizeProcedure>(ResourceHolder.Strings.Get(15480));
			getStatusCallback1 = new NativeProcedureHolder<GetStatusCallback>(ResourceHolder.Strings.Get(15546));
			getStatusCallback2 = new NativeProcedureHolder<GetStatusCallback>(ResourceHolder.Strings.Get(15604));
			frameRateGetter = new NativeProcedureHolder<FrameRateGetter>(ResourceHolder.Strings.Get(15662));
			frameCountGetter = new NativeProcedureHolder<FrameCountGetter>(ResourceHolder.Strings.Get(15722));
			releaseDelegate1 = new NativeProcedureHolder<ReleaseDelegate>(ResourceHolder.Strings.Get(15798));
			releaseDelegate2 = new NativeProcedureHolder<ReleaseDelegate>(ResourceHolder.Strings.Get(15858));
			closeDelegate = new NativeProcedureHolder<CloseDelegate>(ResourceHolder.Strings.Get(15918));
			duplicateProcedure1 = new NativeProcedureHolder<DuplicateProcedure>(ResourceHolder.Strings.Get(15980));
			duplicateProcedure2 = new NativeProcedureHolder<DuplicateProcedure>(ResourceHolder.Strings.Get(16052));
			mergeProcedure = new NativeProcedureHolder<MergeProcedure>(ResourceHolder.Strings.Get(16124));
			frameSeeker1 = new NativeProcedureHolder<FrameSeeker>(ResourceHolder.Strings.Get(16198));
			frameSeeker2 = new NativeProcedureHolder<FrameSeeker>(ResourceHolder.Strings.Get(16246));
			concatProcedure1 = new NativeProcedureHolder<ConcatProcedure>(ResourceHolder.Strings.Get(16294));
			concatProcedure2 = new NativeProcedureHolder<ConcatProcedure>(ResourceHolder.Strings.Get(16346));
			frameStepper = new NativeProcedureHolder<FrameStepper>(ResourceHolder.Strings.Get(16398));
			frameRefresher = new NativeProcedureHolder<FrameRefresher>(ResourceHolder.Strings.Get(16448));
			displayProc1 = new NativeProcedureHolder<DisplayProc>(ResourceHolder.Strings.Get(16502));
			displayProc2 = new NativeProcedureHolder<DisplayProc>(ResourceHolder.Strings.Get(16556));
			captureProc = new NativeProcedureHolder<CaptureProc>(ResourceHolder.Strings.Get(16610));
			frameRangeSetter1 = new NativeProcedureHolder<FrameRangeSetter>(ResourceHolder.Strings.Get(16666));
			frameRangeSetter2 = new NativeProcedureHolder<FrameRangeSetter>(ResourceHolder.Strings.Get(16728));
			sourceProcedure1 = new NativeProcedureHolder<GetCurrentFrameDelegate>(ResourceHolder.Strings.Get(16790));
			sourceProcedure2 = new NativeProcedureHolder<GetCurrentFrameDelegate>(ResourceHolder.Strings.Get(16832));
			getLastFrameDelegate1 = new NativeProcedureHolder<GetLastFrameDelegate>(ResourceHolder.Strings.Get(16874));
			getLastFrameDelegate2 = new NativeProcedureHolder<GetLastFrameDelegate>(ResourceHolder.Strings.Get(16912));
			getFramesCountDelegate1 = new NativeProcedureHolder<GetFramesCountDelegate>(ResourceHolder.Strings.Get(16950));
			getFramesCountDelegate2 = new NativeProcedureHolder<GetFramesCountDelegate>(ResourceHolder.Strings.Get(16992));
			configureProcedure1 = new NativeProcedureHolder<ConfigureProcedure>(ResourceHolder.Strings.Get(17034));
			configureProcedure2 = new NativeProcedureHolder<ConfigureProcedure>(ResourceHolder.Strings.Get(17072));
			openMediaCallback1 = new NativeProcedureHolder<OpenMediaCallback>(ResourceHolder.Strings.Get(17110));
			openMediaCallback2 = new NativeProcedureHolder<OpenMediaCallback>(ResourceHolder.Strings.Get(17152));
			getTotalCountDelegate1 = new NativeProcedureHolder<GetTotalCountDelegate>(ResourceHolder.Strings.Get(17194));
			getTotalCountDelegate2 = new NativeProcedureHolder<GetTotalCountDelegate>(ResourceHolder.Strings.Get(17238));
			encodeProcedure1 = new NativeProcedureHolder<EncodeProcedure>(ResourceHolder.Strings.Get(17282));
			encodeProcedure2 = new NativeProcedureHolder<EncodeProcedure>(ResourceHolder.Strings.Get(17342));
			decodeProcedure1 = new NativeProcedureHolder<DecodeProcedure>(ResourceHolder.Strings.Get(17402));
			decodeProcedure2 = new NativeProcedureHolder<DecodeProcedure>(ResourceHolder.Strings.Get(17446));
			getAudioStreamOptionsDelegate1 = new NativeProcedureHolder<GetAudioStreamOptionsDelegate>(ResourceHolder.Strings.Get(17490));
			getAudioStreamOptionsDelegate2 = new NativeProcedureHolder<GetAudioStreamOptionsDelegate>(ResourceHolder.Strings.Get(17550));
			// This holder and the ones after it (swap state, swap buffers, method id, method
			// selection, capture and method lookup) have one binding each. Only the export
			// procedure is paired again, before the final single flush binding.
			getSwapStateDelegate = new NativeProcedureHolder<GetSwapStateDelegate>(ResourceHolder.Strings.Get(17610));
			swapBuffersCallback = new NativeProcedureHolder<SwapBuffersCallback>(ResourceHolder.Strings.Get(17660));
			getMethodIdDelegate = new NativeProcedureHolder<GetMethodIdDelegate>(ResourceHolder.Strings.Get(17710));
			methodSelector = new NativeProcedureHolder<MethodSelector>(ResourceHolder.Strings.Get(17762));
			captureProcedure = new NativeProcedureHolder<CaptureProcedure>(ResourceHolder.Strings.Get(17814));
			lookupMethodCallback = new NativeProcedureHolder<LookupMethodCallback>(ResourceHolder.Strings.Get(17864));
			exportProcedure1 = new NativeProcedureHolder<ExportProcedure>(ResourceHolder.Strings.Get(17918));
			exportProcedure2 = new NativeProcedureHolder<ExportProcedure>(ResourceHolder.Strings.Get(17972));
			// This is the last holder the constructor creates. A procedure added to the wrapper
			// needs its own holder here, or its field stays null when it is first used.
			flushProcedure = new NativeProcedureHolder<FlushProcedure>(ResourceHolder.Strings.Get(18026));
		}
	}
}
