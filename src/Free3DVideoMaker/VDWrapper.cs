/*
 * Sets up a new VDWrapper before any other member runs. It creates four separate lock objects,
 * four boolean flags, two zeroed handles and a long run of NativeProcedureHolder fields. Each
 * holder is built from the string that ResourceHolder.Strings.Get returns for a fixed integer
 * index, and is typed with the delegate it exposes. The constructor calls none of these holders;
 * it only assigns fields, so the rest of the class can rely on every one of them being set once
 * construction ends.
 */
using System;
using System.Runtime.CompilerServices;

namespace Free3DVideoMaker
{
	public partial class VDWrapper
	{
		/// <summary>
		/// NoInlining keeps the JIT from inlining this constructor into its callers, so it always
		/// runs as its own method frame and appears as such in stack traces and profilers.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public VDWrapper()
		{
			// Each lock field gets its own object, so a thread holding one never blocks a thread
			// that locks another. Pointing two fields at one object would make their lock sections
			// block each other. They are set first because a C# lock statement on a null field
			// throws ArgumentNullException.
			SyncLockA = new object();
			// The assignment order A, D, B, C has no effect, since each object is created
			// independently of the others.
			SyncLockD = new object();
			SyncLockB = new object();
			SyncLockC = new object();

			// Three flags start cleared and flag4 starts set. Any code that reads a flag before
			// something changes it sees these values, so swapping a default changes first-use
			// behaviour.
			flag1 = false;
			flag2 = false;
			flag3 = false;
			flag4 = true;
			// Both handles start as IntPtr.Zero. Code that checks whether a handle has been
			// obtained can compare against IntPtr.Zero until the native side fills them in.
			PrimaryHandle = IntPtr.Zero;
			SecondaryHandle = IntPtr.Zero;

			// Each holder takes the string at its own index, and the indices rise strictly through
			// the whole list with none repeated. A new holder needs an unused index, because
			// reusing one would give two holders the same string. The delegate type argument
			// decides the signature callers get, so changing it changes how every caller invokes
			// the holder.
			startServerDelegatePrimary = new NativeProcedureHolder<StartServerDelegate>(ResourceHolder.Strings.Get(12772));
			// Within each pair, the secondary always takes the next index after its primary, so
			// the two stay adjacent in both the list and the index order.
			startServerDelegateSecondary = new NativeProcedureHolder<StartServerDelegate>(ResourceHolder.Strings.Get(12808));
			// Most procedures are bound twice, as a "Primary" and a "Secondary" field of the same
			// delegate type, each from its own string index. Keep both members of a pair on the
			// same delegate type so that code choosing between them can call either the same way.
			stopServerDelegatePrimary = new NativeProcedureHolder<StopServerDelegate>(ResourceHolder.Strings.Get(12844));
			stopServerDelegateSecondary = new NativeProcedureHolder<StopServerDelegate>(ResourceHolder.Strings.Get(12878));
			isStartedDelegatePrimary = new NativeProcedureHolder<IsStartedDelegate>(ResourceHolder.Strings.Get(12912));
			isStartedDelegateSecondary = new NativeProcedureHolder<IsStartedDelegate>(ResourceHolder.Strings.Get(12946));
			isBusyDelegatePrimary = new NativeProcedureHolder<IsBusyDelegate>(ResourceHolder.Strings.Get(12980));
			isBusyDelegateSecondary = new NativeProcedureHolder<IsBusyDelegate>(ResourceHolder.Strings.Get(13008));
			getLastErrorDelegatePrimary = new NativeProcedureHolder<GetLastErrorDelegate>(ResourceHolder.Strings.Get(13036));
			getLastErrorDelegateSecondary = new NativeProcedureHolder<GetLastErrorDelegate>(ResourceHolder.Strings.Get(13076));
			// The four key holders break the pairing. Primary and slave are told apart by separate
			// delegate types with one field each, and getting and binding a key are separate
			// procedures, so none of these four can stand in for another.
			getPrimaryServerKeyDelegate = new NativeProcedureHolder<GetPrimaryServerKeyDelegate>(ResourceHolder.Strings.Get(13116));
			getSlaveServerKeyDelegate = new NativeProcedureHolder<GetSlaveServerKeyDelegate>(ResourceHolder.Strings.Get(13178));
			bindSlaveServerKeyDelegate = new NativeProcedureHolder<BindSlaveServerKeyDelegate>(ResourceHolder.Strings.Get(13236));
			bindPrimaryServerKeyDelegate = new NativeProcedureHolder<BindPrimaryServerKeyDelegate>(ResourceHolder.Strings.Get(13278));
			// Pairing resumes with crop and holds for clear, filter counting, filter lookup,
			// option and parameter access, enabling, moving and option setting.
			cropProcedurePrimary = new NativeProcedureHolder<CropProcedure>(ResourceHolder.Strings.Get(13324));
			cropProcedureSecondary = new NativeProcedureHolder<CropProcedure>(ResourceHolder.Strings.Get(13340));
			clearDelegatePrimary = new NativeProcedureHolder<ClearDelegate>(ResourceHolder.Strings.Get(13356));
			clearDelegateSecondary = new NativeProcedureHolder<ClearDelegate>(ResourceHolder.Strings.Get(13398));
			// CountFiltersDelegate and FilterCountFunc further down are two different delegate
			// types, each with its own pair and indices. They are not aliases, so changing one
			// leaves the other bound as before.
			countFiltersDelegatePrimary = new NativeProcedureHolder<CountFiltersDelegate>(ResourceHolder.Strings.Get(13440));
			countFiltersDelegateSecondary = new NativeProcedureHolder<CountFiltersDelegate>(ResourceHolder.Strings.Get(13474));
			getFilterDelegatePrimary = new NativeProcedureHolder<GetFilterDelegate>(ResourceHolder.Strings.Get(13508));
			getFilterDelegateSecondary = new NativeProcedureHolder<GetFilterDelegate>(ResourceHolder.Strings.Get(13544));
			getFilterOptionsCountDelegatePrimary = new NativeProcedureHolder<GetFilterOptionsCountDelegate>(ResourceHolder.Strings.Get(13580));
			getFilterOptionsCountDelegateSecondary = new NativeProcedureHolder<GetFilterOptionsCountDelegate>(ResourceHolder.Strings.Get(13626));
			getFilterOptionsDelegatePrimary = new NativeProcedureHolder<GetFilterOptionsDelegate>(ResourceHolder.Strings.Get(13672));
			getFilterOptionsDelegateSecondary = new NativeProcedureHolder<GetFilterOptionsDelegate>(ResourceHolder.Strings.Get(13720));
			getFilterParametersCountDelegatePrimary = new NativeProcedureHolder<GetFilterParametersCountDelegate>(ResourceHolder.Strings.Get(13768));
			getFilterParametersCountDelegateSecondary = new NativeProcedureHolder<GetFilterParametersCountDelegate>(ResourceHolder.Strings.Get(13820));
			getFilterParameterDelegatePrimary = new NativeProcedureHolder<GetFilterParameterDelegate>(ResourceHolder.Strings.Get(13872));
			getFilterParameterDelegateSecondary = new NativeProcedureHolder<GetFilterParameterDelegate>(ResourceHolder.Strings.Get(13926));
			enableFilterDelegatePrimary = new NativeProcedureHolder<EnableFilterDelegate>(ResourceHolder.Strings.Get(13980));
			enableFilterDelegateSecondary = new NativeProcedureHolder<EnableFilterDelegate>(ResourceHolder.Strings.Get(14012));
			filterCountFuncPrimary = new NativeProcedureHolder<FilterCountFunc>(ResourceHolder.Strings.Get(14044));
			filterCountFuncSecondary = new NativeProcedureHolder<FilterCountFunc>(ResourceHolder.Strings.Get(14080));
			moveFilterDelegatePrimary = new NativeProcedureHolder<MoveFilterDelegate>(ResourceHolder.Strings.Get(14116));
			moveFilterDelegateSecondary = new NativeProcedureHolder<MoveFilterDelegate>(ResourceHolder.Strings.Get(14156));
			filterOptionsSetterPrimary = new NativeProcedureHolder<FilterOptionsSetter>(ResourceHolder.Strings.Get(14196));
			filterOptionsSetterSecondary = new NativeProcedureHolder<FilterOptionsSetter>(ResourceHolder.Strings.Get(14224));
			// This callback and the compressor procedures after it are single bindings with no
			// secondary twin.
			engineCallback = new NativeProcedureHolder<EngineCallback>(ResourceHolder.Strings.Get(14252));
			// Compressor access is split over five holders: count, lookup, options, and a getter
			// and a setter for the current compressor, none of them paired.
			getCompressorsCountDelegate = new NativeProcedureHolder<GetCompressorsCountDelegate>(ResourceHolder.Strings.Get(14302));
			getMediaCompressorDelegate = new NativeProcedureHolder<GetMediaCompressorDelegate>(ResourceHolder.Strings.Get(14344));
			getCompressorOptionsDelegate = new NativeProcedureHolder<GetCompressorOptionsDelegate>(ResourceHolder.Strings.Get(14388));
			getCurrentCompressorDelegate = new NativeProcedureHolder<GetCurrentCompressorDelegate>(ResourceHolder.Strings.Get(14426));
			setCurrentCompressorDelegate = new NativeProcedureHolder<SetCurrentCompressorDelegate>(ResourceHolder.Strings.Get(14468));
			// Pairing resumes for the media file holders: the opened check, open, close and file
			// name each get a Primary and a Secondary.
			isMediaFileOpenedDelegatePrimary = new NativeProcedureHolder<IsMediaFileOpenedDelegate>(ResourceHolder.Strings.Get(14508));
			isMediaFileOpenedDelegateSecondary = new NativeProcedureHolder<IsMediaFileOpenedDelegate>(ResourceHolder.Strings.Get(14546));
			openFileDelegatePrimary = new NativeProcedureHolder<OpenFileDelegate>(ResourceHolder.Strings.Get(14584));
			openFileDelegateSecondary = new NativeProcedureHolder<OpenFileDelegate>(ResourceHolder.Strings.Get(14614));
			closeFileDelegatePrimary = new NativeProcedureHolder<CloseFileDelegate>(ResourceHolder.Strings.Get(14644));
			closeFileDelegateSecondary = new NativeProcedureHolder<CloseFileDelegate>(ResourceHolder.Strings.Get(14676));
			getFileNameDelegatePrimary = new NativeProcedureHolder<GetFileNameDelegate>(ResourceHolder.Strings.Get(14708));
			getFileNameDelegateSecondary = new NativeProcedureHolder<GetFileNameDelegate>(ResourceHolder.Strings.Get(14756));
			// The conversion procedure and the one that stops it have one binding each.
			convertFileDelegate = new NativeProcedureHolder<ConvertFileDelegate>(ResourceHolder.Strings.Get(14804));
			stopConversionDelegate = new NativeProcedureHolder<StopConversionDelegate>(ResourceHolder.Strings.Get(14834));
			// Setting the input frame window is paired while the output window setter after it is
			// single, so the input and output sides are not symmetric.
			setInputFrameWindowDelegatePrimary = new NativeProcedureHolder<SetInputFrameWindowDelegate>(ResourceHolder.Strings.Get(14884));
			setInputFrameWindowDelegateSecondary = new NativeProcedureHolder<SetInputFrameWindowDelegate>(ResourceHolder.Strings.Get(14938));
			// The output window procedure and the output frame size procedure have one binding
			// each. The input frame size procedures between them are paired.
			setOutputFrameWindowDelegate = new NativeProcedureHolder<SetOutputFrameWindowDelegate>(ResourceHolder.Strings.Get(14992));
			resetInputFrameSizeDelegatePrimary = new NativeProcedureHolder<ResetInputFrameSizeDelegate>(ResourceHolder.Strings.Get(15048));
			resetInputFrameSizeDelegateSecondary = new NativeProcedureHolder<ResetInputFrameSizeDelegate>(ResourceHolder.Strings.Get(15100));
			resetOutputFrameSizeDelegate = new NativeProcedureHolder<ResetOutputFrameSizeDelegate>(ResourceHolder.Strings.Get(15152));
			showInputFrameDelegatePrimary = new NativeProcedureHolder<ShowInputFrameDelegate>(ResourceHolder.Strings.Get(15206));
			showInputFrameDelegateSecondary = new NativeProcedureHolder<ShowInputFrameDelegate>(ResourceHolder.Strings.Get(15248));
			// Output-side holders stay single through the current output frame getter. Show,
			// repaint, force repaint, copy, keep aspect ratio, request and request-ex each have
			// one output field beside a pair of input fields.
			showOutputFrameDelegate = new NativeProcedureHolder<ShowOutputFrameDelegate>(ResourceHolder.Strings.Get(15290));
			repaintInputFrameDelegatePrimary = new NativeProcedureHolder<RepaintInputFrameDelegate>(ResourceHolder.Strings.Get(15334));
			repaintInputFrameDelegateSecondary = new NativeProcedureHolder<RepaintInputFrameDelegate>(ResourceHolder.Strings.Get(15382));
			repaintOutputFrameDelegate = new NativeProcedureHolder<RepaintOutputFrameDelegate>(ResourceHolder.Strings.Get(15430));
			// equalizeProcedure is single and sits between the repaint and force-repaint groups.
			// Moving this line changes nothing, since each assignment is independent of the
			// others.
			equalizeProcedure = new NativeProcedureHolder<EqualizeProcedure>(ResourceHolder.Strings.Get(15480));
			forceRepaintInputFrameDelegatePrimary = new NativeProcedureHolder<ForceRepaintInputFrameDelegate>(ResourceHolder.Strings.Get(15546));
			forceRepaintInputFrameDelegateSecondary = new NativeProcedureHolder<ForceRepaintInputFrameDelegate>(ResourceHolder.Strings.Get(15604));
			forceRepaintOutputFrameDelegate = new NativeProcedureHolder<ForceRepaintOutputFrameDelegate>(ResourceHolder.Strings.Get(15662));
			// frameCountGetter is single and has a different delegate type from the paired
			// GetFramesCountDelegate holders further down; each uses its own index.
			frameCountGetter = new NativeProcedureHolder<FrameCountGetter>(ResourceHolder.Strings.Get(15722));
			copyInputFrameDelegatePrimary = new NativeProcedureHolder<CopyInputFrameDelegate>(ResourceHolder.Strings.Get(15798));
			copyInputFrameDelegateSecondary = new NativeProcedureHolder<CopyInputFrameDelegate>(ResourceHolder.Strings.Get(15858));
			copyOutputFrameDelegate = new NativeProcedureHolder<CopyOutputFrameDelegate>(ResourceHolder.Strings.Get(15918));
			keepInputAspectRatioDelegatePrimary = new NativeProcedureHolder<KeepInputAspectRatioDelegate>(ResourceHolder.Strings.Get(15980));
			keepInputAspectRatioDelegateSecondary = new NativeProcedureHolder<KeepInputAspectRatioDelegate>(ResourceHolder.Strings.Get(16052));
			keepOutputAspectRatioDelegate = new NativeProcedureHolder<KeepOutputAspectRatioDelegate>(ResourceHolder.Strings.Get(16124));
			requestInputFrameDelegatePrimary = new NativeProcedureHolder<RequestInputFrameDelegate>(ResourceHolder.Strings.Get(16198));
			requestInputFrameDelegateSecondary = new NativeProcedureHolder<RequestInputFrameDelegate>(ResourceHolder.Strings.Get(16246));
			// Request and request-ex are separate delegate types, so the input side ends up with
			// four request holders and the output side with two.
			requestInputFrameExDelegatePrimary = new NativeProcedureHolder<RequestInputFrameExDelegate>(ResourceHolder.Strings.Get(16294));
			requestInputFrameExDelegateSecondary = new NativeProcedureHolder<RequestInputFrameExDelegate>(ResourceHolder.Strings.Get(16346));
			requestOutputFrameDelegate = new NativeProcedureHolder<RequestOutputFrameDelegate>(ResourceHolder.Strings.Get(16398));
			requestOutputFrameExDelegate = new NativeProcedureHolder<RequestOutputFrameExDelegate>(ResourceHolder.Strings.Get(16448));
			getCurrentInputFrameDelegatePrimary = new NativeProcedureHolder<GetCurrentInputFrameDelegate>(ResourceHolder.Strings.Get(16502));
			getCurrentInputFrameDelegateSecondary = new NativeProcedureHolder<GetCurrentInputFrameDelegate>(ResourceHolder.Strings.Get(16556));
			getCurrentOutputFrameDelegate = new NativeProcedureHolder<GetCurrentOutputFrameDelegate>(ResourceHolder.Strings.Get(16610));
			// Frame range, current frame, last frame and frame count are all paired, each pair
			// sharing one delegate type.
			frameRangeSetterPrimary = new NativeProcedureHolder<FrameRangeSetter>(ResourceHolder.Strings.Get(16666));
			frameRangeSetterSecondary = new NativeProcedureHolder<FrameRangeSetter>(ResourceHolder.Strings.Get(16728));
			getCurrentFrameDelegatePrimary = new NativeProcedureHolder<GetCurrentFrameDelegate>(ResourceHolder.Strings.Get(16790));
			getCurrentFrameDelegateSecondary = new NativeProcedureHolder<GetCurrentFrameDelegate>(ResourceHolder.Strings.Get(16832));
			getLastFrameDelegatePrimary = new NativeProcedureHolder<GetLastFrameDelegate>(ResourceHolder.Strings.Get(16874));
			getLastFrameDelegateSecondary = new NativeProcedureHolder<GetLastFrameDelegate>(ResourceHolder.Strings.Get(16912));
			getFramesCountDelegatePrimary = new NativeProcedureHolder<GetFramesCountDelegate>(ResourceHolder.Strings.Get(16950));
			getFramesCountDelegateSecondary = new NativeProcedureHolder<GetFramesCountDelegate>(ResourceHolder.Strings.Get(16992));
			// The media info holders are paired too: size, file options, and the count and options
			// of both video and audio streams.
			getSizeDelegatePrimary = new NativeProcedureHolder<GetSizeDelegate>(ResourceHolder.Strings.Get(17034));
			getSizeDelegateSecondary = new NativeProcedureHolder<GetSizeDelegate>(ResourceHolder.Strings.Get(17072));
			getMediaFileOptionsDelegatePrimary = new NativeProcedureHolder<GetMediaFileOptionsDelegate>(ResourceHolder.Strings.Get(17110));
			getMediaFileOptionsDelegateSecondary = new NativeProcedureHolder<GetMediaFileOptionsDelegate>(ResourceHolder.Strings.Get(17152));
			getVideoStreamsCountDelegatePrimary = new NativeProcedureHolder<GetVideoStreamsCountDelegate>(ResourceHolder.Strings.Get(17194));
			getVideoStreamsCountDelegateSecondary = new NativeProcedureHolder<GetVideoStreamsCountDelegate>(ResourceHolder.Strings.Get(17238));
			getVideoStreamOptionsDelegatePrimary = new NativeProcedureHolder<GetVideoStreamOptionsDelegate>(ResourceHolder.Strings.Get(17282));
			getVideoStreamOptionsDelegateSecondary = new NativeProcedureHolder<GetVideoStreamOptionsDelegate>(ResourceHolder.Strings.Get(17342));
			getAudioStreamsCountDelegatePrimary = new NativeProcedureHolder<GetAudioStreamsCountDelegate>(ResourceHolder.Strings.Get(17402));
			getAudioStreamsCountDelegateSecondary = new NativeProcedureHolder<GetAudioStreamsCountDelegate>(ResourceHolder.Strings.Get(17446));
			getAudioStreamOptionsDelegatePrimary = new NativeProcedureHolder<GetAudioStreamOptionsDelegate>(ResourceHolder.Strings.Get(17490));
			getAudioStreamOptionsDelegateSecondary = new NativeProcedureHolder<GetAudioStreamOptionsDelegate>(ResourceHolder.Strings.Get(17550));
			// This holder and the ones after it (swap state getter and setter, method id, method
			// selection, methods count and method lookup) have one binding each. Only the export
			// procedure is paired again, before the final single flush binding.
			getSwapStateDelegate = new NativeProcedureHolder<GetSwapStateDelegate>(ResourceHolder.Strings.Get(17610));
			setSwapStateDelegate = new NativeProcedureHolder<SetSwapStateDelegate>(ResourceHolder.Strings.Get(17660));
			getMethodIdDelegate = new NativeProcedureHolder<GetMethodIdDelegate>(ResourceHolder.Strings.Get(17710));
			methodSelector = new NativeProcedureHolder<MethodSelector>(ResourceHolder.Strings.Get(17762));
			getMethodsCountDelegate = new NativeProcedureHolder<GetMethodsCountDelegate>(ResourceHolder.Strings.Get(17814));
			lookupMethodDelegate = new NativeProcedureHolder<LookupMethodDelegate>(ResourceHolder.Strings.Get(17864));
			// Export is the last pair in the list. Flush, after it, is the final assignment, so
			// construction ends once its holder is set.
			exportProcedurePrimary = new NativeProcedureHolder<ExportProcedure>(ResourceHolder.Strings.Get(17918));
			exportProcedureSecondary = new NativeProcedureHolder<ExportProcedure>(ResourceHolder.Strings.Get(17972));
			flushProcedure = new NativeProcedureHolder<FlushProcedure>(ResourceHolder.Strings.Get(18026));
		}
	}
}
