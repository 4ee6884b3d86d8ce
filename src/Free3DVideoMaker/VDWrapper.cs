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
			startServerDelegate1 = new NativeProcedureHolder<StartServerDelegate>(ResourceHolder.Strings.Get(12772));
			startServerDelegate2 = new NativeProcedureHolder<StartServerDelegate>(ResourceHolder.Strings.Get(12808));
			// Most procedures are bound twice, as a "1" and a "2" field of the same delegate type,
			// each from its own string index. Keep both members of a pair on the same delegate
			// type so that code choosing between them can call either the same way.
			stopServerDelegate1 = new NativeProcedureHolder<StopServerDelegate>(ResourceHolder.Strings.Get(12844));
			stopServerDelegate2 = new NativeProcedureHolder<StopServerDelegate>(ResourceHolder.Strings.Get(12878));
			isStartedDelegate1 = new NativeProcedureHolder<IsStartedDelegate>(ResourceHolder.Strings.Get(12912));
			isStartedDelegate2 = new NativeProcedureHolder<IsStartedDelegate>(ResourceHolder.Strings.Get(12946));
			isBusyDelegate1 = new NativeProcedureHolder<IsBusyDelegate>(ResourceHolder.Strings.Get(12980));
			isBusyDelegate2 = new NativeProcedureHolder<IsBusyDelegate>(ResourceHolder.Strings.Get(13008));
			getLastErrorDelegate1 = new NativeProcedureHolder<GetLastErrorDelegate>(ResourceHolder.Strings.Get(13036));
			getLastErrorDelegate2 = new NativeProcedureHolder<GetLastErrorDelegate>(ResourceHolder.Strings.Get(13076));
			// Only one holder is created for this delegate type, unlike the paired fields around
			// it. Code that uses it has no second binding to fall back to.
			getPrimaryServerKeyDelegate = new NativeProcedureHolder<GetPrimaryServerKeyDelegate>(ResourceHolder.Strings.Get(13116));
			getSlaveServerKeyDelegate = new NativeProcedureHolder<GetSlaveServerKeyDelegate>(ResourceHolder.Strings.Get(13178));
			bindSlaveServerKeyDelegate = new NativeProcedureHolder<BindSlaveServerKeyDelegate>(ResourceHolder.Strings.Get(13236));
			bindPrimaryServerKeyDelegate = new NativeProcedureHolder<BindPrimaryServerKeyDelegate>(ResourceHolder.Strings.Get(13278));
			cropProcedure1 = new NativeProcedureHolder<CropProcedure>(ResourceHolder.Strings.Get(13324));
			cropProcedure2 = new NativeProcedureHolder<CropProcedure>(ResourceHolder.Strings.Get(13340));
			clearDelegate1 = new NativeProcedureHolder<ClearDelegate>(ResourceHolder.Strings.Get(13356));
			clearDelegate2 = new NativeProcedureHolder<ClearDelegate>(ResourceHolder.Strings.Get(13398));
			countFiltersDelegate1 = new NativeProcedureHolder<CountFiltersDelegate>(ResourceHolder.Strings.Get(13440));
			countFiltersDelegate2 = new NativeProcedureHolder<CountFiltersDelegate>(ResourceHolder.Strings.Get(13474));
			getFilterDelegate1 = new NativeProcedureHolder<GetFilterDelegate>(ResourceHolder.Strings.Get(13508));
			getFilterDelegate2 = new NativeProcedureHolder<GetFilterDelegate>(ResourceHolder.Strings.Get(13544));
			getFilterOptionsCountDelegate1 = new NativeProcedureHolder<GetFilterOptionsCountDelegate>(ResourceHolder.Strings.Get(13580));
			getFilterOptionsCountDelegate2 = new NativeProcedureHolder<GetFilterOptionsCountDelegate>(ResourceHolder.Strings.Get(13626));
			getFilterOptionsDelegate1 = new NativeProcedureHolder<GetFilterOptionsDelegate>(ResourceHolder.Strings.Get(13672));
			getFilterOptionsDelegate2 = new NativeProcedureHolder<GetFilterOptionsDelegate>(ResourceHolder.Strings.Get(13720));
			getFilterParametersCountDelegate1 = new NativeProcedureHolder<GetFilterParametersCountDelegate>(ResourceHolder.Strings.Get(13768));
			getFilterParametersCountDelegate2 = new NativeProcedureHolder<GetFilterParametersCountDelegate>(ResourceHolder.Strings.Get(13820));
			getFilterParameterDelegate1 = new NativeProcedureHolder<GetFilterParameterDelegate>(ResourceHolder.Strings.Get(13872));
			getFilterParameterDelegate2 = new NativeProcedureHolder<GetFilterParameterDelegate>(ResourceHolder.Strings.Get(13926));
			enableFilterDelegate1 = new NativeProcedureHolder<EnableFilterDelegate>(ResourceHolder.Strings.Get(13980));
			enableFilterDelegate2 = new NativeProcedureHolder<EnableFilterDelegate>(ResourceHolder.Strings.Get(14012));
			filterCountFunc1 = new NativeProcedureHolder<FilterCountFunc>(ResourceHolder.Strings.Get(14044));
			filterCountFunc2 = new NativeProcedureHolder<FilterCountFunc>(ResourceHolder.Strings.Get(14080));
			moveFilterDelegate1 = new NativeProcedureHolder<MoveFilterDelegate>(ResourceHolder.Strings.Get(14116));
			moveFilterDelegate2 = new NativeProcedureHolder<MoveFilterDelegate>(ResourceHolder.Strings.Get(14156));
			filterOptionsSetter1 = new NativeProcedureHolder<FilterOptionsSetter>(ResourceHolder.Strings.Get(14196));
			filterOptionsSetter2 = new NativeProcedureHolder<FilterOptionsSetter>(ResourceHolder.Strings.Get(14224));
			// This callback and the compressor procedures after it are single bindings with no
			// numbered twin.
			engineCallback = new NativeProcedureHolder<EngineCallback>(ResourceHolder.Strings.Get(14252));
			getCompressorsCountDelegate = new NativeProcedureHolder<GetCompressorsCountDelegate>(ResourceHolder.Strings.Get(14302));
			getMediaCompressorDelegate = new NativeProcedureHolder<GetMediaCompressorDelegate>(ResourceHolder.Strings.Get(14344));
			getCompressorOptionsDelegate = new NativeProcedureHolder<GetCompressorOptionsDelegate>(ResourceHolder.Strings.Get(14388));
			getCurrentCompressorDelegate = new NativeProcedureHolder<GetCurrentCompressorDelegate>(ResourceHolder.Strings.Get(14426));
			setCurrentCompressorDelegate = new NativeProcedureHolder<SetCurrentCompressorDelegate>(ResourceHolder.Strings.Get(14468));
			isMediaFileOpenedDelegate1 = new NativeProcedureHolder<IsMediaFileOpenedDelegate>(ResourceHolder.Strings.Get(14508));
			isMediaFileOpenedDelegate2 = new NativeProcedureHolder<IsMediaFileOpenedDelegate>(ResourceHolder.Strings.Get(14546));
			openFileDelegate1 = new NativeProcedureHolder<OpenFileDelegate>(ResourceHolder.Strings.Get(14584));
			openFileDelegate2 = new NativeProcedureHolder<OpenFileDelegate>(ResourceHolder.Strings.Get(14614));
			closeFileDelegate1 = new NativeProcedureHolder<CloseFileDelegate>(ResourceHolder.Strings.Get(14644));
			closeFileDelegate2 = new NativeProcedureHolder<CloseFileDelegate>(ResourceHolder.Strings.Get(14676));
			getFileNameDelegate1 = new NativeProcedureHolder<GetFileNameDelegate>(ResourceHolder.Strings.Get(14708));
			getFileNameDelegate2 = new NativeProcedureHolder<GetFileNameDelegate>(ResourceHolder.Strings.Get(14756));
			// The conversion procedure and the one that stops it have one binding each.
			convertFileDelegate = new NativeProcedureHolder<ConvertFileDelegate>(ResourceHolder.Strings.Get(14804));
			stopConversionDelegate = new NativeProcedureHolder<StopConversionDelegate>(ResourceHolder.Strings.Get(14834));
			setInputFrameWindowDelegate1 = new NativeProcedureHolder<SetInputFrameWindowDelegate>(ResourceHolder.Strings.Get(14884));
			setInputFrameWindowDelegate2 = new NativeProcedureHolder<SetInputFrameWindowDelegate>(ResourceHolder.Strings.Get(14938));
			// The output window procedure and the output frame size procedure have one binding
			// each. The input frame size procedures between them are paired.
			setOutputFrameWindowDelegate = new NativeProcedureHolder<SetOutputFrameWindowDelegate>(ResourceHolder.Strings.Get(14992));
			resetInputFrameSizeDelegate1 = new NativeProcedureHolder<ResetInputFrameSizeDelegate>(ResourceHolder.Strings.Get(15048));
			resetInputFrameSizeDelegate2 = new NativeProcedureHolder<ResetInputFrameSizeDelegate>(ResourceHolder.Strings.Get(15100));
			resetOutputFrameSizeDelegate = new NativeProcedureHolder<ResetOutputFrameSizeDelegate>(ResourceHolder.Strings.Get(15152));
			showInputFrameDelegate1 = new NativeProcedureHolder<ShowInputFrameDelegate>(ResourceHolder.Strings.Get(15206));
			showInputFrameDelegate2 = new NativeProcedureHolder<ShowInputFrameDelegate>(ResourceHolder.Strings.Get(15248));
			showOutputFrameDelegate = new NativeProcedureHolder<ShowOutputFrameDelegate>(ResourceHolder.Strings.Get(15290));
			repaintInputFrameDelegate1 = new NativeProcedureHolder<RepaintInputFrameDelegate>(ResourceHolder.Strings.Get(15334));
			repaintInputFrameDelegate2 = new NativeProcedureHolder<RepaintInputFrameDelegate>(ResourceHolder.Strings.Get(15382));
			repaintOutputFrameDelegate = new NativeProcedureHolder<RepaintOutputFrameDelegate>(ResourceHolder.Strings.Get(15430));
			equalizeProcedure = new NativeProcedureHolder<EqualizeProcedure>(ResourceHolder.Strings.Get(15480));
			forceRepaintInputFrameDelegate1 = new NativeProcedureHolder<ForceRepaintInputFrameDelegate>(ResourceHolder.Strings.Get(15546));
			forceRepaintInputFrameDelegate2 = new NativeProcedureHolder<ForceRepaintInputFrameDelegate>(ResourceHolder.Strings.Get(15604));
			forceRepaintOutputFrameDelegate = new NativeProcedureHolder<ForceRepaintOutputFrameDelegate>(ResourceHolder.Strings.Get(15662));
			frameCountGetter = new NativeProcedureHolder<FrameCountGetter>(ResourceHolder.Strings.Get(15722));
			copyInputFrameDelegate1 = new NativeProcedureHolder<CopyInputFrameDelegate>(ResourceHolder.Strings.Get(15798));
			copyInputFrameDelegate2 = new NativeProcedureHolder<CopyInputFrameDelegate>(ResourceHolder.Strings.Get(15858));
			copyOutputFrameDelegate = new NativeProcedureHolder<CopyOutputFrameDelegate>(ResourceHolder.Strings.Get(15918));
			keepInputAspectRatioDelegate1 = new NativeProcedureHolder<KeepInputAspectRatioDelegate>(ResourceHolder.Strings.Get(15980));
			keepInputAspectRatioDelegate2 = new NativeProcedureHolder<KeepInputAspectRatioDelegate>(ResourceHolder.Strings.Get(16052));
			keepOutputAspectRatioDelegate = new NativeProcedureHolder<KeepOutputAspectRatioDelegate>(ResourceHolder.Strings.Get(16124));
			requestInputFrameDelegate1 = new NativeProcedureHolder<RequestInputFrameDelegate>(ResourceHolder.Strings.Get(16198));
			requestInputFrameDelegate2 = new NativeProcedureHolder<RequestInputFrameDelegate>(ResourceHolder.Strings.Get(16246));
			requestInputFrameExDelegate1 = new NativeProcedureHolder<RequestInputFrameExDelegate>(ResourceHolder.Strings.Get(16294));
			requestInputFrameExDelegate2 = new NativeProcedureHolder<RequestInputFrameExDelegate>(ResourceHolder.Strings.Get(16346));
			requestOutputFrameDelegate = new NativeProcedureHolder<RequestOutputFrameDelegate>(ResourceHolder.Strings.Get(16398));
			requestOutputFrameExDelegate = new NativeProcedureHolder<RequestOutputFrameExDelegate>(ResourceHolder.Strings.Get(16448));
			getCurrentInputFrameDelegate1 = new NativeProcedureHolder<GetCurrentInputFrameDelegate>(ResourceHolder.Strings.Get(16502));
			getCurrentInputFrameDelegate2 = new NativeProcedureHolder<GetCurrentInputFrameDelegate>(ResourceHolder.Strings.Get(16556));
			getCurrentOutputFrameDelegate = new NativeProcedureHolder<GetCurrentOutputFrameDelegate>(ResourceHolder.Strings.Get(16610));
			frameRangeSetter1 = new NativeProcedureHolder<FrameRangeSetter>(ResourceHolder.Strings.Get(16666));
			frameRangeSetter2 = new NativeProcedureHolder<FrameRangeSetter>(ResourceHolder.Strings.Get(16728));
			getCurrentFrameDelegate1 = new NativeProcedureHolder<GetCurrentFrameDelegate>(ResourceHolder.Strings.Get(16790));
			getCurrentFrameDelegate2 = new NativeProcedureHolder<GetCurrentFrameDelegate>(ResourceHolder.Strings.Get(16832));
			getLastFrameDelegate1 = new NativeProcedureHolder<GetLastFrameDelegate>(ResourceHolder.Strings.Get(16874));
			getLastFrameDelegate2 = new NativeProcedureHolder<GetLastFrameDelegate>(ResourceHolder.Strings.Get(16912));
			getFramesCountDelegate1 = new NativeProcedureHolder<GetFramesCountDelegate>(ResourceHolder.Strings.Get(16950));
			getFramesCountDelegate2 = new NativeProcedureHolder<GetFramesCountDelegate>(ResourceHolder.Strings.Get(16992));
			getSizeDelegate1 = new NativeProcedureHolder<GetSizeDelegate>(ResourceHolder.Strings.Get(17034));
			getSizeDelegate2 = new NativeProcedureHolder<GetSizeDelegate>(ResourceHolder.Strings.Get(17072));
			getMediaFileOptionsDelegate1 = new NativeProcedureHolder<GetMediaFileOptionsDelegate>(ResourceHolder.Strings.Get(17110));
			getMediaFileOptionsDelegate2 = new NativeProcedureHolder<GetMediaFileOptionsDelegate>(ResourceHolder.Strings.Get(17152));
			getVideoStreamsCountDelegate1 = new NativeProcedureHolder<GetVideoStreamsCountDelegate>(ResourceHolder.Strings.Get(17194));
			getVideoStreamsCountDelegate2 = new NativeProcedureHolder<GetVideoStreamsCountDelegate>(ResourceHolder.Strings.Get(17238));
			getVideoStreamOptionsDelegate1 = new NativeProcedureHolder<GetVideoStreamOptionsDelegate>(ResourceHolder.Strings.Get(17282));
			getVideoStreamOptionsDelegate2 = new NativeProcedureHolder<GetVideoStreamOptionsDelegate>(ResourceHolder.Strings.Get(17342));
			getAudioStreamsCountDelegate1 = new NativeProcedureHolder<GetAudioStreamsCountDelegate>(ResourceHolder.Strings.Get(17402));
			getAudioStreamsCountDelegate2 = new NativeProcedureHolder<GetAudioStreamsCountDelegate>(ResourceHolder.Strings.Get(17446));
			getAudioStreamOptionsDelegate1 = new NativeProcedureHolder<GetAudioStreamOptionsDelegate>(ResourceHolder.Strings.Get(17490));
			getAudioStreamOptionsDelegate2 = new NativeProcedureHolder<GetAudioStreamOptionsDelegate>(ResourceHolder.Strings.Get(17550));
			// This holder and the ones after it (swap state getter and setter, method id, method
			// selection, methods count and method lookup) have one binding each. Only the export
			// procedure is paired again, before the final single flush binding.
			getSwapStateDelegate = new NativeProcedureHolder<GetSwapStateDelegate>(ResourceHolder.Strings.Get(17610));
			setSwapStateDelegate = new NativeProcedureHolder<SetSwapStateDelegate>(ResourceHolder.Strings.Get(17660));
			getMethodIdDelegate = new NativeProcedureHolder<GetMethodIdDelegate>(ResourceHolder.Strings.Get(17710));
			methodSelector = new NativeProcedureHolder<MethodSelector>(ResourceHolder.Strings.Get(17762));
			getMethodsCountDelegate = new NativeProcedureHolder<GetMethodsCountDelegate>(ResourceHolder.Strings.Get(17814));
			lookupMethodDelegate = new NativeProcedureHolder<LookupMethodDelegate>(ResourceHolder.Strings.Get(17864));
			exportProcedure1 = new NativeProcedureHolder<ExportProcedure>(ResourceHolder.Strings.Get(17918));
			exportProcedure2 = new NativeProcedureHolder<ExportProcedure>(ResourceHolder.Strings.Get(17972));
			// This is the last holder the constructor creates. A procedure added to the wrapper
			// needs its own holder here, or its field stays null when it is first used.
			flushProcedure = new NativeProcedureHolder<FlushProcedure>(ResourceHolder.Strings.Get(18026));
		}
	}
}
