/*
 * Provides static helpers for VDWrapper in three kinds. Init helpers cast an object to
 * NativeProcedureHolder<T> for one delegate type and hand it a module handle. Invoke helpers cast
 * an object to a delegate type, call it with the caller's arguments unchanged and return its uint
 * result. A few small helpers cast object arguments to string or StringBuilder before calling a
 * base library method. An Invoke helper and its Init partner must name the same delegate type, so
 * renaming or changing one means changing the other. The class keeps no shared state, and each
 * helper carries NoInlining.
 */
namespace Free3DVideoMaker;

using System;
using Free3DVideoMaker.VDInterop;

public partial class VDWrapper
{
    /// <summary>
    /// NoInlining on every helper keeps each call as its own stack frame, so the JIT never folds it
    /// into the caller. The procedure must already be an EnableFilterDelegate, the same type
    /// InitEnableFilterProc stores. Any other type throws InvalidCastException, and a null procedure
    /// throws NullReferenceException when invoked.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static uint InvokeEnableFilter(object procedure, ulong filterId) => ((EnableFilterDelegate)procedure)(filterId);
    /// <summary>
    /// Casts to FilterCountFunc, the type argument InitFilterCountProc uses, and calls it with the
    /// filter id unchanged. It returns the engine's uint as is. A procedure of any other delegate
    /// type throws InvalidCastException, even one with the same parameters.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static uint InvokeFilterCount(object procedure, ulong filterId) => ((FilterCountFunc)procedure)(filterId);
    /// <summary>
    /// The procedure must be a MoveFilterDelegate, the type InitMoveFilterProc stores. The
    /// filter id and group index go to the engine as given, with no range check.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static uint InvokeMoveFilter(object procedure, ulong filterId, uint newGroupIndex) => ((MoveFilterDelegate)procedure)(filterId, newGroupIndex);
    /// <summary>
    /// The procedure must be a FilterOptionsSetter, the type InitSetFilterOptionsProc stores. The
    /// options value is passed exactly as the caller built it.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static uint InvokeSetFilterOptions(object procedure, ulong filterId, VDInteropDefs.FilterOptions filter) => ((FilterOptionsSetter)procedure)(filterId, filter);
    /// <summary>
    /// The procedure must be an EngineCallback, the type InitEngineCallbackProc stores.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static uint InvokeEngineCallback(object procedure) => ((EngineCallback)procedure)();
    /// <summary>
    /// The cast succeeds on null, so both null and "" give true. A string of spaces such as " "
    /// gives false because it is not empty. A non-string object throws InvalidCastException before
    /// any test runs.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static bool IsStringEmpty(object value) => string.IsNullOrEmpty((string)value);
    /// <summary>
    /// string.Compare with a bool flag compares by the current culture, so results can differ
    /// between machines with different culture settings. With ignoreCase true, "abc" and "ABC" give
    /// 0. Null sorts before any string, and two nulls give 0. Callers should test only the sign,
    /// because the size of a non-zero result is not fixed.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static int CompareStrings(object value, object other, bool ignoreCase) => string.Compare((string)value, (string)other, ignoreCase);
    /// <summary>
    /// The procedure must be a SetCurrentCompressorDelegate, the type InitSetCurrentCompressorProc stores.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static uint InvokeSetCurrentCompressor(object procedure, ulong compressorId) => ((SetCurrentCompressorDelegate)procedure)(compressorId);
    /// <summary>
    /// string.Concat treats each null part as empty, so ("a", null, "c") gives "ac". Three nulls
    /// give "". The result is a string typed as object, so callers cast it back.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object ConcatStrings(object first, object second, object third) => string.Concat((string)first, (string)second, (string)third);
    /// <summary>
    /// The procedure must be a CloseFileDelegate, the type InitCloseFileProc stores.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static uint InvokeCloseFile(object procedure) => ((CloseFileDelegate)procedure)();
    /// <summary>
    /// StringBuilder.Append returns the same builder instance. The object returned here is
    /// therefore the builder that was passed in, and chained calls keep growing one buffer. A null
    /// builder throws NullReferenceException.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object AppendChar(object builder, char value) => ((System.Text.StringBuilder)builder).Append(value);
    /// <summary>
    /// The procedure must be a StopConversionDelegate, the type InitStopConversionProc stores.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static uint InvokeStopConversion(object procedure) => ((StopConversionDelegate)procedure)();
    /// <summary>
    /// Because arg is typed object, this binds to the single-argument string.Format overload. An
    /// object[] passed as arg is therefore formatted as one value and is not spread over {0}, {1}
    /// and so on. For example, "Frame {0}" with 12 gives "Frame 12". A placeholder such as {1}
    /// throws FormatException, and a null format throws ArgumentNullException.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static object FormatString(object format, object arg) => string.Format((string)format, arg);
    /// <summary>
    /// File.Exists returns false instead of throwing for a null, empty or malformed path, for a
    /// path the process may not read, and for a directory. Only a value that is not a string fails
    /// here, at the cast.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static bool FileExists(object path) => System.IO.File.Exists((string)path);
    /// <summary>
    /// The procedure must be a SetInputFrameWindowDelegate, the type InitSetInputFrameWindowProc stores. Width and
    /// height are passed unchecked, including zero or negative values.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static uint InvokeSetInputFrameWindow(object procedure, ulong hwnd, int width, int height) => ((SetInputFrameWindowDelegate)procedure)(hwnd, width, height);
    /// <summary>
    /// The procedure must be a SetOutputFrameWindowDelegate, the type InitSetOutputFrameWindowProc stores.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static uint InvokeSetOutputFrameWindow(object procedure, ulong hwnd, int width, int height) => ((SetOutputFrameWindowDelegate)procedure)(hwnd, width, height);
    /// <summary>
    /// The procedure must be a ResetInputFrameSizeDelegate, the type InitResetInputFrameSizeProc stores. The recalculate flag
    /// goes to the engine as given.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static uint InvokeResetInputFrameSize(object procedure, int width, int height, bool recalculate) => ((ResetInputFrameSizeDelegate)procedure)(width, height, recalculate);
    /// <summary>
    /// The procedure must be a ResetOutputFrameSizeDelegate, the type InitResetOutputFrameSizeProc stores.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static uint InvokeResetOutputFrameSize(object procedure, int width, int height, bool recalculate) => ((ResetOutputFrameSizeDelegate)procedure)(width, height, recalculate);
    /// <summary>
    /// The procedure must be a ShowInputFrameDelegate, the type InitShowInputFrameProc stores.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static uint InvokeShowInputFrame(object procedure, bool show) => ((ShowInputFrameDelegate)procedure)(show);
    /// <summary>
    /// The procedure must be a ShowOutputFrameDelegate, the type InitShowOutputFrameProc stores.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static uint InvokeShowOutputFrame(object procedure, bool show) => ((ShowOutputFrameDelegate)procedure)(show);
    /// <summary>
    /// The procedure must be a RepaintInputFrameDelegate, the type InitRepaintInputFrameProc stores.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static uint InvokeRepaintInputFrame(object procedure) => ((RepaintInputFrameDelegate)procedure)();
    /// <summary>
    /// The procedure must be a RepaintOutputFrameDelegate, the type InitRepaintOutputFrameProc stores.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static uint InvokeRepaintOutputFrame(object procedure) => ((RepaintOutputFrameDelegate)procedure)();
    /// <summary>
    /// The procedure must be an EqualizeProcedure, the type InitEqualizeProc stores.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static uint InvokeEqualize(object procedure) => ((EqualizeProcedure)procedure)();
    /// <summary>
    /// The procedure must be a ForceRepaintInputFrameDelegate, the type InitForceRepaintInputFrameProc stores.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static uint InvokeForceRepaintInputFrame(object procedure) => ((ForceRepaintInputFrameDelegate)procedure)();
    /// <summary>
    /// The procedure must be a ForceRepaintOutputFrameDelegate, the type InitForceRepaintOutputFrameProc stores.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static uint InvokeForceRepaintOutputFrame(object procedure) => ((ForceRepaintOutputFrameDelegate)procedure)();
    /// <summary>
    /// Casts to FrameCountGetter, which InitFrameCountProc also uses, and calls it with no
    /// arguments. The uint it returns comes from the engine without change.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static uint InvokeGetFrameCount(object procedure) => ((FrameCountGetter)procedure)();
    /// <summary>
    /// The procedure must be a CopyInputFrameDelegate, the type InitCopyInputFrameProc stores.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static uint InvokeCopyInputFrame(object procedure) => ((CopyInputFrameDelegate)procedure)();
    /// <summary>
    /// The procedure must be a CopyOutputFrameDelegate, the type InitCopyOutputFrameProc stores.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static uint InvokeCopyOutputFrame(object procedure) => ((CopyOutputFrameDelegate)procedure)();
    /// <summary>
    /// The procedure must be a KeepInputAspectRatioDelegate, the type InitKeepInputAspectRatioProc stores.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static uint InvokeKeepInputAspectRatio(object procedure, bool keep) => ((KeepInputAspectRatioDelegate)procedure)(keep);
    /// <summary>
    /// The procedure must be a KeepOutputAspectRatioDelegate, the type InitKeepOutputAspectRatioProc stores.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static uint InvokeKeepOutputAspectRatio(object procedure, bool keep) => ((KeepOutputAspectRatioDelegate)procedure)(keep);
    /// <summary>
    /// The procedure must be a RequestInputFrameDelegate, the type InitRequestInputFrameProc stores. The frame number is
    /// a long and is not checked against the frame count here.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static uint InvokeRequestInputFrame(object procedure, long frameNumber) => ((RequestInputFrameDelegate)procedure)(frameNumber);
    /// <summary>
    /// The procedure must be a RequestOutputFrameDelegate, the type InitRequestOutputFrameProc stores.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static uint InvokeRequestOutputFrame(object procedure, long frameNumber) => ((RequestOutputFrameDelegate)procedure)(frameNumber);
    /// <summary>
    /// The procedure must be a RequestInputFrameExDelegate, the type InitRequestInputFrameExProc stores. The arguments
    /// keep this order: exact-frame flag, force flag, then frame number.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static uint InvokeRequestInputFrameEx(object procedure, bool exactFrame, bool forceUpdate, long frameNumber) => ((RequestInputFrameExDelegate)procedure)(exactFrame, forceUpdate, frameNumber);
    /// <summary>
    /// The procedure must be a RequestOutputFrameExDelegate, the type InitRequestOutputFrameExProc stores. Its arguments
    /// use the same order as InvokeRequestInputFrameEx.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static uint InvokeRequestOutputFrameEx(object procedure, bool exactFrame, bool forceUpdate, long frameNumber) => ((RequestOutputFrameExDelegate)procedure)(exactFrame, forceUpdate, frameNumber);

    /// <summary>
    /// Casts to FrameRangeSetter, the type argument of InitFrameRangeProc. The start and end frame
    /// numbers go through in that order. Nothing here checks that start is at most end or that
    /// either is non-negative.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static uint InvokeSetFrameRange(object procedure, long startFrameNumber, long endFrameNumber) => ((FrameRangeSetter)procedure)(startFrameNumber, endFrameNumber);
    /// <summary>
    /// The procedure must be a SetSwapStateDelegate, the type BindSetSwapState stores.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static uint InvokeSetSwapState(object procedure, bool swap) => ((SetSwapStateDelegate)procedure)(swap);
    /// <summary>
    /// Casts to MethodSelector and passes the method id unchanged. The int is not checked against
    /// any range here, so an invalid id reaches the engine as is.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static uint InvokeSelectMethod(object procedure, int methodId) => ((MethodSelector)procedure)(methodId);
    /// <summary>
    /// Casts to ExportProcedure and calls it with no arguments. The uint it returns is passed back
    /// untouched.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static uint InvokeExport(object procedure) => ((ExportProcedure)procedure)();
    /// <summary>
    /// Casts to FlushProcedure and calls it with no arguments, returning its uint as is.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static uint InvokeFlush(object procedure) => ((FlushProcedure)procedure)();

    /// <summary>
    /// Marshal.GetLastWin32Error returns the error code the runtime saved after the most recent
    /// platform call declared with SetLastError. Any later such call on the same thread overwrites
    /// it, so read it straight after the native call whose failure it should explain. This is
    /// separate from the holder that InitGetLastErrorProc prepares.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static int GetLastNativeError() => System.Runtime.InteropServices.Marshal.GetLastWin32Error();
    /// <summary>
    /// Casts the holder to NativeProcedureHolder&lt;StartServerDelegate&gt; and passes the module
    /// handle to its Init unchanged. A zero handle is not rejected here. Generic holders with
    /// different type arguments are distinct types. A holder built for any other delegate therefore
    /// throws InvalidCastException, even when the signatures match.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void InitStartServerProc(object holder, nint module) => ((NativeProcedureHolder<StartServerDelegate>)holder).Init(module);
    /// <summary>
    /// The holder must be typed for StopServerDelegate.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void InitStopServerProc(object holder, nint module) => ((NativeProcedureHolder<StopServerDelegate>)holder).Init(module);
    /// <summary>
    /// The holder must be typed for IsStartedDelegate.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void InitIsStartedProc(object holder, nint module) => ((NativeProcedureHolder<IsStartedDelegate>)holder).Init(module);
    /// <summary>
    /// The holder must be a NativeProcedureHolder&lt;IsBusyDelegate&gt;. The module handle goes to
    /// Init as given.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void InitIsBusyProc(object holder, nint module) => ((NativeProcedureHolder<IsBusyDelegate>)holder).Init(module);
    /// <summary>
    /// The holder's type argument is GetLastErrorDelegate. This concerns a procedure reached
    /// through the holder, unlike GetLastNativeError, which reads the runtime's saved platform
    /// error.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void InitGetLastErrorProc(object holder, nint module) => ((NativeProcedureHolder<GetLastErrorDelegate>)holder).Init(module);
    /// <summary>
    /// The holder must be typed for GetPrimaryServerKeyDelegate. The cast fails with
    /// InvalidCastException otherwise.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void InitGetPrimaryServerKeyProc(object holder, nint module) => ((NativeProcedureHolder<GetPrimaryServerKeyDelegate>)holder).Init(module);
    /// <summary>
    /// The holder must be typed for GetSlaveServerKeyDelegate. The module handle is forwarded
    /// unchanged.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void InitGetSlaveServerKeyProc(object holder, nint module) => ((NativeProcedureHolder<GetSlaveServerKeyDelegate>)holder).Init(module);
    /// <summary>
    /// The holder must be typed for BindSlaveServerKeyDelegate.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void InitBindSlaveServerKeyProc(object holder, nint module) => ((NativeProcedureHolder<BindSlaveServerKeyDelegate>)holder).Init(module);
    /// <summary>
    /// The holder must be typed for BindPrimaryServerKeyDelegate, which is a separate type from
    /// BindSlaveServerKeyDelegate. The two holders cannot be swapped.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void InitBindPrimaryServerKeyProc(object holder, nint module) => ((NativeProcedureHolder<BindPrimaryServerKeyDelegate>)holder).Init(module);
    /// <summary>
    /// The holder must be typed for CropProcedure. The handle goes to Init without checks.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void InitCropProc(object holder, nint module) => ((NativeProcedureHolder<CropProcedure>)holder).Init(module);
    /// <summary>
    /// The holder must be typed for ClearDelegate. Any other holder type throws
    /// InvalidCastException.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void InitClearProc(object holder, nint module) => ((NativeProcedureHolder<ClearDelegate>)holder).Init(module);
    /// <summary>
    /// The holder must be typed for CountFiltersDelegate. This is a separate type from the
    /// FilterCountFunc that InitFilterCountProc uses, so a holder made for one fails the cast in
    /// the other.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void InitCountFiltersProc(object holder, nint module) => ((NativeProcedureHolder<CountFiltersDelegate>)holder).Init(module);
    /// <summary>
    /// The holder must be typed for GetFilterDelegate. The module handle is forwarded unchanged.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void InitGetFilterProc(object holder, nint module) => ((NativeProcedureHolder<GetFilterDelegate>)holder).Init(module);
    /// <summary>
    /// The holder must be typed for GetFilterOptionsCountDelegate. This is not interchangeable with
    /// the GetFilterOptionsDelegate holder below.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void InitGetFilterOptionsCountProc(object holder, nint module) => ((NativeProcedureHolder<GetFilterOptionsCountDelegate>)holder).Init(module);
    /// <summary>
    /// The holder must be typed for GetFilterOptionsDelegate. The handle goes to Init as given.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void InitGetFilterOptionsProc(object holder, nint module) => ((NativeProcedureHolder<GetFilterOptionsDelegate>)holder).Init(module);
    /// <summary>
    /// The holder must be typed for GetFilterParametersCountDelegate. Any other type throws
    /// InvalidCastException at the cast.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void InitGetFilterParametersCountProc(object holder, nint module) => ((NativeProcedureHolder<GetFilterParametersCountDelegate>)holder).Init(module);
    /// <summary>
    /// The holder must be typed for GetFilterParameterDelegate. This is distinct from the
    /// parameter-count holder above.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void InitGetFilterParameterProc(object holder, nint module) => ((NativeProcedureHolder<GetFilterParameterDelegate>)holder).Init(module);
    /// <summary>
    /// Uses EnableFilterDelegate as the holder's type argument. This is the same type
    /// InvokeEnableFilter casts its procedure to, so changing one means changing both.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void InitEnableFilterProc(object holder, nint module) => ((NativeProcedureHolder<EnableFilterDelegate>)holder).Init(module);
    /// <summary>
    /// Uses FilterCountFunc, matching the cast in InvokeFilterCount. It is not the
    /// CountFiltersDelegate of InitCountFiltersProc.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void InitFilterCountProc(object holder, nint module) => ((NativeProcedureHolder<FilterCountFunc>)holder).Init(module);
    /// <summary>
    /// Uses MoveFilterDelegate, the type InvokeMoveFilter casts to before passing the filter id and
    /// group index.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void InitMoveFilterProc(object holder, nint module) => ((NativeProcedureHolder<MoveFilterDelegate>)holder).Init(module);
    /// <summary>
    /// Uses FilterOptionsSetter, the type InvokeSetFilterOptions casts to when it forwards a filter
    /// id and options value.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void InitSetFilterOptionsProc(object holder, nint module) => ((NativeProcedureHolder<FilterOptionsSetter>)holder).Init(module);
    /// <summary>
    /// This pairs with InvokeEngineCallback through EngineCallback.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void InitEngineCallbackProc(object holder, nint module) => ((NativeProcedureHolder<EngineCallback>)holder).Init(module);
    /// <summary>
    /// The holder must be typed for GetCompressorsCountDelegate. The module handle goes to Init
    /// unchanged.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void InitGetCompressorsCountProc(object holder, nint module) => ((NativeProcedureHolder<GetCompressorsCountDelegate>)holder).Init(module);
    /// <summary>
    /// The holder must be typed for GetMediaCompressorDelegate. Any other type throws
    /// InvalidCastException.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void InitGetMediaCompressorProc(object holder, nint module) => ((NativeProcedureHolder<GetMediaCompressorDelegate>)holder).Init(module);
    /// <summary>
    /// The holder must be typed for GetCompressorOptionsDelegate. The handle is forwarded as given.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void InitGetCompressorOptionsProc(object holder, nint module) => ((NativeProcedureHolder<GetCompressorOptionsDelegate>)holder).Init(module);
    /// <summary>
    /// The holder must be typed for GetCurrentCompressorDelegate. This getter type is separate from
    /// SetCurrentCompressorDelegate, used just below.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void InitGetCurrentCompressorProc(object holder, nint module) => ((NativeProcedureHolder<GetCurrentCompressorDelegate>)holder).Init(module);
    /// <summary>
    /// This pairs with InvokeSetCurrentCompressor through SetCurrentCompressorDelegate.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void InitSetCurrentCompressorProc(object holder, nint module) => ((NativeProcedureHolder<SetCurrentCompressorDelegate>)holder).Init(module);
    /// <summary>
    /// The holder must be typed for IsMediaFileOpenedDelegate. The module handle is not checked
    /// here.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void InitIsMediaFileOpenedProc(object holder, nint module) => ((NativeProcedureHolder<IsMediaFileOpenedDelegate>)holder).Init(module);
    /// <summary>
    /// The holder must be typed for OpenFileDelegate. This is distinct from the CloseFileDelegate
    /// holder that follows.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void InitOpenFileProc(object holder, nint module) => ((NativeProcedureHolder<OpenFileDelegate>)holder).Init(module);
    /// <summary>
    /// This pairs with InvokeCloseFile through CloseFileDelegate.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void InitCloseFileProc(object holder, nint module) => ((NativeProcedureHolder<CloseFileDelegate>)holder).Init(module);
    /// <summary>
    /// The holder must be typed for GetFileNameDelegate. The handle goes to Init unchanged.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void InitGetFileNameProc(object holder, nint module) => ((NativeProcedureHolder<GetFileNameDelegate>)holder).Init(module);
    /// <summary>
    /// The holder must be typed for ConvertFileDelegate. This pairs in name with the
    /// StopConversionDelegate holder below but is a separate type.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void InitConvertFileProc(object holder, nint module) => ((NativeProcedureHolder<ConvertFileDelegate>)holder).Init(module);
    /// <summary>
    /// This pairs with InvokeStopConversion through StopConversionDelegate.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void InitStopConversionProc(object holder, nint module) => ((NativeProcedureHolder<StopConversionDelegate>)holder).Init(module);
    /// <summary>
    /// Uses SetInputFrameWindowDelegate, the type InvokeSetInputFrameWindow casts to when it passes
    /// a window handle, width and height.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void InitSetInputFrameWindowProc(object holder, nint module) => ((NativeProcedureHolder<SetInputFrameWindowDelegate>)holder).Init(module);
    /// <summary>
    /// Uses SetOutputFrameWindowDelegate, matching InvokeSetOutputFrameWindow. Input and output
    /// window holders are separate types and cannot be swapped.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void InitSetOutputFrameWindowProc(object holder, nint module) => ((NativeProcedureHolder<SetOutputFrameWindowDelegate>)holder).Init(module);
    /// <summary>
    /// Uses ResetInputFrameSizeDelegate, matching the cast in InvokeResetInputFrameSize.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void InitResetInputFrameSizeProc(object holder, nint module) => ((NativeProcedureHolder<ResetInputFrameSizeDelegate>)holder).Init(module);
    /// <summary>
    /// Uses ResetOutputFrameSizeDelegate, matching the cast in InvokeResetOutputFrameSize.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void InitResetOutputFrameSizeProc(object holder, nint module) => ((NativeProcedureHolder<ResetOutputFrameSizeDelegate>)holder).Init(module);
    /// <summary>
    /// Uses ShowInputFrameDelegate, the type InvokeShowInputFrame casts to before passing its show
    /// flag.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void InitShowInputFrameProc(object holder, nint module) => ((NativeProcedureHolder<ShowInputFrameDelegate>)holder).Init(module);
    /// <summary>
    /// Uses ShowOutputFrameDelegate, the type InvokeShowOutputFrame casts to.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void InitShowOutputFrameProc(object holder, nint module) => ((NativeProcedureHolder<ShowOutputFrameDelegate>)holder).Init(module);
    /// <summary>
    /// Uses RepaintInputFrameDelegate, matching InvokeRepaintInputFrame. This is distinct from
    /// ForceRepaintInputFrameDelegate further down.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void InitRepaintInputFrameProc(object holder, nint module) => ((NativeProcedureHolder<RepaintInputFrameDelegate>)holder).Init(module);
    /// <summary>
    /// Uses RepaintOutputFrameDelegate, matching InvokeRepaintOutputFrame.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void InitRepaintOutputFrameProc(object holder, nint module) => ((NativeProcedureHolder<RepaintOutputFrameDelegate>)holder).Init(module);
    /// <summary>
    /// Uses EqualizeProcedure, the type InvokeEqualize casts to.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void InitEqualizeProc(object holder, nint module) => ((NativeProcedureHolder<EqualizeProcedure>)holder).Init(module);
    /// <summary>
    /// Uses ForceRepaintInputFrameDelegate, the type InvokeForceRepaintInputFrame casts to.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void InitForceRepaintInputFrameProc(object holder, nint module) => ((NativeProcedureHolder<ForceRepaintInputFrameDelegate>)holder).Init(module);
    /// <summary>
    /// Uses ForceRepaintOutputFrameDelegate, the type InvokeForceRepaintOutputFrame casts to.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void InitForceRepaintOutputFrameProc(object holder, nint module) => ((NativeProcedureHolder<ForceRepaintOutputFrameDelegate>)holder).Init(module);
    /// <summary>
    /// Uses FrameCountGetter, the type InvokeGetFrameCount casts to, even though the two method
    /// names differ.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void InitFrameCountProc(object holder, nint module) => ((NativeProcedureHolder<FrameCountGetter>)holder).Init(module);
    /// <summary>
    /// Uses CopyInputFrameDelegate, matching InvokeCopyInputFrame.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void InitCopyInputFrameProc(object holder, nint module) => ((NativeProcedureHolder<CopyInputFrameDelegate>)holder).Init(module);
    /// <summary>
    /// Uses CopyOutputFrameDelegate, matching InvokeCopyOutputFrame.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void InitCopyOutputFrameProc(object holder, nint module) => ((NativeProcedureHolder<CopyOutputFrameDelegate>)holder).Init(module);
    /// <summary>
    /// Uses KeepInputAspectRatioDelegate, the type InvokeKeepInputAspectRatio casts to before
    /// passing its keep flag.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void InitKeepInputAspectRatioProc(object holder, nint module) => ((NativeProcedureHolder<KeepInputAspectRatioDelegate>)holder).Init(module);
    /// <summary>
    /// Uses KeepOutputAspectRatioDelegate, the type InvokeKeepOutputAspectRatio casts to.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void InitKeepOutputAspectRatioProc(object holder, nint module) => ((NativeProcedureHolder<KeepOutputAspectRatioDelegate>)holder).Init(module);
    /// <summary>
    /// Uses RequestInputFrameDelegate, matching InvokeRequestInputFrame. This is not the Ex
    /// variant, which takes two extra flags.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void InitRequestInputFrameProc(object holder, nint module) => ((NativeProcedureHolder<RequestInputFrameDelegate>)holder).Init(module);
    /// <summary>
    /// This pairs with InvokeRequestInputFrameEx through RequestInputFrameExDelegate.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void InitRequestInputFrameExProc(object holder, nint module) => ((NativeProcedureHolder<RequestInputFrameExDelegate>)holder).Init(module);
    /// <summary>
    /// Uses RequestOutputFrameDelegate, the type InvokeRequestOutputFrame casts to when forwarding
    /// a long frame number.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void InitRequestOutputFrameProc(object holder, nint module) => ((NativeProcedureHolder<RequestOutputFrameDelegate>)holder).Init(module);
    /// <summary>
    /// Uses RequestOutputFrameExDelegate, matching InvokeRequestOutputFrameEx and its order of
    /// exact-frame flag, force flag, then frame number.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void InitRequestOutputFrameExProc(object holder, nint module) => ((NativeProcedureHolder<RequestOutputFrameExDelegate>)holder).Init(module);
    /// <summary>
    /// The holder must be typed for GetCurrentInputFrameDelegate. The module handle is forwarded
    /// unchanged.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void InitGetCurrentInputFrameProc(object holder, nint module) => ((NativeProcedureHolder<GetCurrentInputFrameDelegate>)holder).Init(module);
    /// <summary>
    /// The holder must be typed for GetCurrentOutputFrameDelegate. This is distinct from the input
    /// and general current-frame holders.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void InitGetCurrentOutputFrameProc(object holder, nint module) => ((NativeProcedureHolder<GetCurrentOutputFrameDelegate>)holder).Init(module);
    /// <summary>
    /// Uses FrameRangeSetter, the type InvokeSetFrameRange casts to before passing the start and
    /// end frame numbers.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void InitFrameRangeProc(object holder, nint module) => ((NativeProcedureHolder<FrameRangeSetter>)holder).Init(module);
    /// <summary>
    /// The holder must be typed for GetCurrentFrameDelegate.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void InitGetCurrentFrameProc(object holder, nint module) => ((NativeProcedureHolder<GetCurrentFrameDelegate>)holder).Init(module);
}
