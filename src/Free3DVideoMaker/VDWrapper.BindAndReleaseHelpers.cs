/*
 * Casts untyped holder objects to NativeProcedureHolder, specialised for one native-call delegate
 * each. The Bind methods then call Init with a module handle, and the Release methods call Clear.
 * The rest are thin wrappers over reflection, path, directory, file and string operations. The
 * delegates are private to VDWrapper, so code outside the class cannot name NativeProcedureHolder
 * of them; that is why these methods take System.Object and cast inside. A holder must go to the
 * Bind and Release that cast to its own delegate type, or an InvalidCastException is thrown before
 * Init or Clear runs.
 */
namespace Free3DVideoMaker;
using scg = global::System.Collections.Generic;
using sglob = global::System.Globalization;
using io = global::System.IO;
using linq = global::System.Linq;
using rt = global::System.Runtime;
using rs = global::System.Runtime.InteropServices;
using rsCompilerServices = global::System.Runtime.CompilerServices;
using st = global::System.Threading;
using stT = global::System.Threading.Tasks;
public partial class VDWrapper
{
    /// <summary>
    /// Binds a GetLastFrameDelegate holder. The cast is the only check: a null holder ends in
    /// NullReferenceException at Init, and a holder for another delegate throws
    /// InvalidCastException. NoInlining, as on every method here, keeps each method out of its
    /// callers, so it keeps its own stack frame.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void BindGetLastFrame(global::System.Object holder, global::System.IntPtr module)
    {
        ((NativeProcedureHolder<VDWrapper.GetLastFrameDelegate>)holder).Init(module);
    }
    /// <summary>
    /// Binds a GetFramesCountDelegate holder. ReleaseGetFramesCount is its counterpart and must receive
    /// the same holder object.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void BindGetFramesCount(global::System.Object holder, global::System.IntPtr module)
    {
        ((NativeProcedureHolder<VDWrapper.GetFramesCountDelegate>)holder).Init(module);
    }
    /// <summary>
    /// The holder must be NativeProcedureHolder&lt;GetSizeDelegate&gt;. Init receives the module
    /// handle unchanged; this method does no check on it.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void BindGetSize(global::System.Object holder, global::System.IntPtr module)
    {
        ((NativeProcedureHolder<VDWrapper.GetSizeDelegate>)holder).Init(module);
    }
    /// <summary>
    /// Binds the GetMediaFileOptionsDelegate holder. That delegate passes MediaFileOptions by ref, so the
    /// native side gets a pointer to the caller's struct.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void BindGetMediaFileOptions(global::System.Object holder, global::System.IntPtr module)
    {
        ((NativeProcedureHolder<VDWrapper.GetMediaFileOptionsDelegate>)holder).Init(module);
    }
    /// <summary>
    /// Binds a GetVideoStreamsCountDelegate holder. ReleaseGetVideoStreamsCount clears the same delegate type.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void BindGetVideoStreamsCount(global::System.Object holder, global::System.IntPtr module)
    {
        ((NativeProcedureHolder<VDWrapper.GetVideoStreamsCountDelegate>)holder).Init(module);
    }
    /// <summary>
    /// Binds the GetVideoStreamOptionsDelegate holder. ReleaseGetVideoStreamOptions is its matching release.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void BindGetVideoStreamOptions(global::System.Object holder, global::System.IntPtr module)
    {
        ((NativeProcedureHolder<VDWrapper.GetVideoStreamOptionsDelegate>)holder).Init(module);
    }
    /// <summary>
    /// Binds the GetAudioStreamsCountDelegate holder. ReleaseGetAudioStreamsCount is its matching release.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void BindGetAudioStreamsCount(global::System.Object holder, global::System.IntPtr module)
    {
        ((NativeProcedureHolder<VDWrapper.GetAudioStreamsCountDelegate>)holder).Init(module);
    }
    /// <summary>
    /// Binds a GetAudioStreamOptionsDelegate holder. ReleaseGetAudioStreamOptions clears the same type, so a holder
    /// bound here can be cleared there.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void BindGetAudioStreamOptions(global::System.Object holder, global::System.IntPtr module)
    {
        ((NativeProcedureHolder<VDWrapper.GetAudioStreamOptionsDelegate>)holder).Init(module);
    }
    /// <summary>
    /// Binds a GetSwapStateDelegate holder. ReleaseGetSwapState is its counterpart.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void BindGetSwapState(global::System.Object holder, global::System.IntPtr module)
    {
        ((NativeProcedureHolder<VDWrapper.GetSwapStateDelegate>)holder).Init(module);
    }
    /// <summary>
    /// SetSwapStateDelegate takes a bool. Without a MarshalAs attribute it is marshalled as a 4-byte
    /// Win32 BOOL, so the native signature must match that size.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void BindSetSwapState(global::System.Object holder, global::System.IntPtr module)
    {
        ((NativeProcedureHolder<VDWrapper.SetSwapStateDelegate>)holder).Init(module);
    }
    /// <summary>
    /// Binds a GetMethodIdDelegate holder. ReleaseGetMethodId clears the same type.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void BindGetMethodId(global::System.Object holder, global::System.IntPtr module)
    {
        ((NativeProcedureHolder<VDWrapper.GetMethodIdDelegate>)holder).Init(module);
    }
    /// <summary>
    /// Binds a MethodSelector holder. ReleaseSelectMethod clears the same type.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void BindSelectMethod(global::System.Object holder, global::System.IntPtr module)
    {
        ((NativeProcedureHolder<VDWrapper.MethodSelector>)holder).Init(module);
    }
    /// <summary>
    /// Binds the GetMethodsCountDelegate holder. ReleaseGetMethodsCount is its counterpart.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void BindGetMethodsCount(global::System.Object holder, global::System.IntPtr module)
    {
        ((NativeProcedureHolder<VDWrapper.GetMethodsCountDelegate>)holder).Init(module);
    }
    /// <summary>
    /// LookupMethodDelegate returns its result through a ref int. The caller must supply a variable
    /// for the native code to write into.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void BindLookupMethod(global::System.Object holder, global::System.IntPtr module)
    {
        ((NativeProcedureHolder<VDWrapper.LookupMethodDelegate>)holder).Init(module);
    }
    /// <summary>
    /// Binds an ExportProcedure holder, paired with ReleaseExport below. The module handle is
    /// forwarded to Init as given, with no zero check here.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void BindExport(global::System.Object holder, global::System.IntPtr module)
    {
        ((NativeProcedureHolder<VDWrapper.ExportProcedure>)holder).Init(module);
    }
    /// <summary>
    /// Binds a FlushProcedure holder, paired with ReleaseFlush. Bind methods return nothing, so a
    /// failure inside Init can reach the caller only as an exception.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void BindFlush(global::System.Object holder, global::System.IntPtr module)
    {
        ((NativeProcedureHolder<VDWrapper.FlushProcedure>)holder).Init(module);
    }
    /// <summary>
    /// Release methods take no module handle, because Clear is called without arguments. This one
    /// needs a StartServerDelegate holder.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseStartServer(global::System.Object holder)
    {
        ((NativeProcedureHolder<VDWrapper.StartServerDelegate>)holder).Clear();
    }
    /// <summary>
    /// StartServer and StopServer use distinct delegate types, so a holder made for one cannot be
    /// cleared through the other's Release.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseStopServer(global::System.Object holder)
    {
        ((NativeProcedureHolder<VDWrapper.StopServerDelegate>)holder).Clear();
    }
    /// <summary>
    /// Clears an IsStartedDelegate holder. This wrapper keeps no state of its own, so calling it
    /// twice on one holder simply calls Clear twice.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseIsStarted(global::System.Object holder)
    {
        ((NativeProcedureHolder<VDWrapper.IsStartedDelegate>)holder).Clear();
    }
    /// <summary>
    /// An InvalidCastException here means the holder was made for some other native call than
    /// IsBusyDelegate.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseIsBusy(global::System.Object holder)
    {
        ((NativeProcedureHolder<VDWrapper.IsBusyDelegate>)holder).Clear();
    }
    /// <summary>
    /// Clears the holder of VDWrapper's own GetLastErrorDelegate; the method reads no error state
    /// itself.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseGetLastError(global::System.Object holder)
    {
        ((NativeProcedureHolder<VDWrapper.GetLastErrorDelegate>)holder).Clear();
    }
    /// <summary>
    /// The primary and slave key getters have separate delegate types, so each holder needs its own
    /// Release call.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseGetPrimaryServerKey(global::System.Object holder)
    {
        ((NativeProcedureHolder<VDWrapper.GetPrimaryServerKeyDelegate>)holder).Clear();
    }
    /// <summary>
    /// The slave-key release; its cast rejects a holder made for GetPrimaryServerKeyDelegate.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseGetSlaveServerKey(global::System.Object holder)
    {
        ((NativeProcedureHolder<VDWrapper.GetSlaveServerKeyDelegate>)holder).Clear();
    }
    /// <summary>
    /// Casts to the BindSlaveServerKeyDelegate holder. Passing the primary holder here fails the
    /// cast.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseBindSlaveServerKey(global::System.Object holder)
    {
        ((NativeProcedureHolder<VDWrapper.BindSlaveServerKeyDelegate>)holder).Clear();
    }
    /// <summary>
    /// Despite "Bind" in its name, this is a release: it calls Clear on a
    /// BindPrimaryServerKeyDelegate holder and takes no module handle.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseBindPrimaryServerKey(global::System.Object holder)
    {
        ((NativeProcedureHolder<VDWrapper.BindPrimaryServerKeyDelegate>)holder).Clear();
    }
    /// <summary>
    /// Needs a CropProcedure holder. Types ending in Procedure follow the same cast-then-Clear rule
    /// as those ending in Delegate.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseCrop(global::System.Object holder)
    {
        ((NativeProcedureHolder<VDWrapper.CropProcedure>)holder).Clear();
    }
    /// <summary>
    /// The Clear called here is the holder's method; ClearDelegate only picks which holder type the
    /// cast accepts.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseClear(global::System.Object holder)
    {
        ((NativeProcedureHolder<VDWrapper.ClearDelegate>)holder).Clear();
    }
    /// <summary>
    /// ReleaseFilterCount expects a FilterCountFunc holder, a different type, so that holder and
    /// this CountFiltersDelegate one are not interchangeable despite the similar names.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseCountFilters(global::System.Object holder)
    {
        ((NativeProcedureHolder<VDWrapper.CountFiltersDelegate>)holder).Clear();
    }
    /// <summary>
    /// Clears the GetFilterDelegate holder. That delegate takes an index and fills a FilterOptions
    /// struct passed by ref.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseGetFilter(global::System.Object holder)
    {
        ((NativeProcedureHolder<VDWrapper.GetFilterDelegate>)holder).Clear();
    }
    /// <summary>
    /// Clears the GetFilterOptionsCountDelegate holder. It is separate from the
    /// GetFilterParametersCountDelegate holder, which needs its own call.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseGetFilterOptionsCount(global::System.Object holder)
    {
        ((NativeProcedureHolder<VDWrapper.GetFilterOptionsCountDelegate>)holder).Clear();
    }
    /// <summary>
    /// Needs a GetFilterOptionsDelegate holder, not the FilterOptionsSetter holder that
    /// ReleaseSetFilterOptions expects.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseGetFilterOptions(global::System.Object holder)
    {
        ((NativeProcedureHolder<VDWrapper.GetFilterOptionsDelegate>)holder).Clear();
    }
    /// <summary>
    /// Clears the holder for GetFilterParametersCountDelegate; that delegate's signature is
    /// declared at the end of this class.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseGetFilterParametersCount(global::System.Object holder)
    {
        ((NativeProcedureHolder<VDWrapper.GetFilterParametersCountDelegate>)holder).Clear();
    }
    /// <summary>
    /// Releasing the parameter-count holder does not touch this GetFilterParameterDelegate holder;
    /// each needs its own call.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseGetFilterParameter(global::System.Object holder)
    {
        ((NativeProcedureHolder<VDWrapper.GetFilterParameterDelegate>)holder).Clear();
    }
    /// <summary>
    /// Generic specialisations with different delegate arguments are unrelated types, so only an
    /// EnableFilterDelegate holder passes this cast.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseEnableFilter(global::System.Object holder)
    {
        ((NativeProcedureHolder<VDWrapper.EnableFilterDelegate>)holder).Clear();
    }
    /// <summary>
    /// The delegate name FilterCountFunc, not this method's name, decides which holder fits.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseFilterCount(global::System.Object holder)
    {
        ((NativeProcedureHolder<VDWrapper.FilterCountFunc>)holder).Clear();
    }
    /// <summary>
    /// Each Release touches only the holder it is given, so the filter holders here can be cleared
    /// in any order relative to one another.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseMoveFilter(global::System.Object holder)
    {
        ((NativeProcedureHolder<VDWrapper.MoveFilterDelegate>)holder).Clear();
    }
    /// <summary>
    /// Casts to FilterOptionsSetter, whose name differs from the method's. A
    /// GetFilterOptionsDelegate holder passed here throws InvalidCastException.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseSetFilterOptions(global::System.Object holder)
    {
        ((NativeProcedureHolder<VDWrapper.FilterOptionsSetter>)holder).Clear();
    }
    /// <summary>
    /// EngineCallback, declared at the end of this class, takes no arguments and returns uint. This
    /// method clears a holder of that type.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseEngineCallback(global::System.Object holder)
    {
        ((NativeProcedureHolder<VDWrapper.EngineCallback>)holder).Clear();
    }
    /// <summary>
    /// The compressor count holder is cleared on its own; the per-compressor holders below each
    /// need separate calls.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseGetCompressorsCount(global::System.Object holder)
    {
        ((NativeProcedureHolder<VDWrapper.GetCompressorsCountDelegate>)holder).Clear();
    }
    /// <summary>
    /// Needs a GetMediaCompressorDelegate holder, which is a different type from the compressor
    /// options holder below.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseGetMediaCompressor(global::System.Object holder)
    {
        ((NativeProcedureHolder<VDWrapper.GetMediaCompressorDelegate>)holder).Clear();
    }
    /// <summary>
    /// The cast fails unless the holder was created for GetCompressorOptionsDelegate.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseGetCompressorOptions(global::System.Object holder)
    {
        ((NativeProcedureHolder<VDWrapper.GetCompressorOptionsDelegate>)holder).Clear();
    }
    /// <summary>
    /// The current compressor is read and written through two delegate types, so one holder cannot
    /// go through both this method and the next.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseGetCurrentCompressor(global::System.Object holder)
    {
        ((NativeProcedureHolder<VDWrapper.GetCurrentCompressorDelegate>)holder).Clear();
    }
    /// <summary>
    /// Matching release for the setter side. It accepts only a SetCurrentCompressorDelegate holder.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseSetCurrentCompressor(global::System.Object holder)
    {
        ((NativeProcedureHolder<VDWrapper.SetCurrentCompressorDelegate>)holder).Clear();
    }
    /// <summary>
    /// Clears the IsMediaFileOpenedDelegate holder. It is distinct from the OpenFile and CloseFile
    /// holders that follow.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseIsMediaFileOpened(global::System.Object holder)
    {
        ((NativeProcedureHolder<VDWrapper.IsMediaFileOpenedDelegate>)holder).Clear();
    }
    /// <summary>
    /// Needs an OpenFileDelegate holder; a CloseFileDelegate holder here throws
    /// InvalidCastException.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseOpenFile(global::System.Object holder)
    {
        ((NativeProcedureHolder<VDWrapper.OpenFileDelegate>)holder).Clear();
    }
    /// <summary>
    /// Clears the CloseFileDelegate holder, which is independent of the OpenFile holder above.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseCloseFile(global::System.Object holder)
    {
        ((NativeProcedureHolder<VDWrapper.CloseFileDelegate>)holder).Clear();
    }
    /// <summary>
    /// Clears a GetFileNameDelegate holder.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseGetFileName(global::System.Object holder)
    {
        ((NativeProcedureHolder<VDWrapper.GetFileNameDelegate>)holder).Clear();
    }
    /// <summary>
    /// The delegate behind this holder sends the file name as LPWStr, and passes the callback
    /// options without ref.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseConvertFile(global::System.Object holder)
    {
        ((NativeProcedureHolder<VDWrapper.ConvertFileDelegate>)holder).Clear();
    }
    /// <summary>
    /// Stopping a conversion has its own delegate type, separate from ConvertFileDelegate, so each
    /// holder is released separately.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseStopConversion(global::System.Object holder)
    {
        ((NativeProcedureHolder<VDWrapper.StopConversionDelegate>)holder).Clear();
    }
    /// <summary>
    /// Clears the SetInputFrameWindowDelegate holder. Its window handle is a 64-bit ulong on every
    /// platform.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseSetInputFrameWindow(global::System.Object holder)
    {
        ((NativeProcedureHolder<VDWrapper.SetInputFrameWindowDelegate>)holder).Clear();
    }
    /// <summary>
    /// Output twin of ReleaseSetInputFrameWindow. The input and output window setters are separate
    /// delegate types, so each holder needs its own matching method.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseSetOutputFrameWindow(global::System.Object holder)
    {
        ((NativeProcedureHolder<VDWrapper.SetOutputFrameWindowDelegate>)holder).Clear();
    }
    /// <summary>
    /// Clears the ResetInputFrameSizeDelegate holder.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseResetInputFrameSize(global::System.Object holder)
    {
        ((NativeProcedureHolder<VDWrapper.ResetInputFrameSizeDelegate>)holder).Clear();
    }
    /// <summary>
    /// Output counterpart of the method above, with its own delegate type.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseResetOutputFrameSize(global::System.Object holder)
    {
        ((NativeProcedureHolder<VDWrapper.ResetOutputFrameSizeDelegate>)holder).Clear();
    }
    /// <summary>
    /// Needs a ShowInputFrameDelegate holder. The output variant below rejects this holder.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseShowInputFrame(global::System.Object holder)
    {
        ((NativeProcedureHolder<VDWrapper.ShowInputFrameDelegate>)holder).Clear();
    }
    /// <summary>
    /// Accepts only a ShowOutputFrameDelegate holder.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseShowOutputFrame(global::System.Object holder)
    {
        ((NativeProcedureHolder<VDWrapper.ShowOutputFrameDelegate>)holder).Clear();
    }
    /// <summary>
    /// RepaintInputFrameDelegate and ForceRepaintInputFrameDelegate are different types, so this
    /// release does not cover the force-repaint holder.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseRepaintInputFrame(global::System.Object holder)
    {
        ((NativeProcedureHolder<VDWrapper.RepaintInputFrameDelegate>)holder).Clear();
    }
    /// <summary>
    /// Output-side repaint holder. It is likewise separate from ForceRepaintOutputFrameDelegate.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseRepaintOutputFrame(global::System.Object holder)
    {
        ((NativeProcedureHolder<VDWrapper.RepaintOutputFrameDelegate>)holder).Clear();
    }
    /// <summary>
    /// Needs an EqualizeProcedure holder.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseEqualize(global::System.Object holder)
    {
        ((NativeProcedureHolder<VDWrapper.EqualizeProcedure>)holder).Clear();
    }
    /// <summary>
    /// ForceRepaintInputFrameDelegate is declared at the end of this class, with no arguments and a
    /// uint result.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseForceRepaintInputFrame(global::System.Object holder)
    {
        ((NativeProcedureHolder<VDWrapper.ForceRepaintInputFrameDelegate>)holder).Clear();
    }
    /// <summary>
    /// Output counterpart; only a ForceRepaintOutputFrameDelegate holder passes the cast.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseForceRepaintOutputFrame(global::System.Object holder)
    {
        ((NativeProcedureHolder<VDWrapper.ForceRepaintOutputFrameDelegate>)holder).Clear();
    }
    /// <summary>
    /// Casts to FrameCountGetter, not GetFramesCountDelegate. A holder bound through
    /// BindGetFramesCount must instead go to ReleaseGetFramesCount.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseFrameCount(global::System.Object holder)
    {
        ((NativeProcedureHolder<VDWrapper.FrameCountGetter>)holder).Clear();
    }
    /// <summary>
    /// Clears a CopyInputFrameDelegate holder.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseCopyInputFrame(global::System.Object holder)
    {
        ((NativeProcedureHolder<VDWrapper.CopyInputFrameDelegate>)holder).Clear();
    }
    /// <summary>
    /// Output counterpart, with its own CopyOutputFrameDelegate type.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseCopyOutputFrame(global::System.Object holder)
    {
        ((NativeProcedureHolder<VDWrapper.CopyOutputFrameDelegate>)holder).Clear();
    }
    /// <summary>
    /// Input and output aspect-ratio settings use separate delegate types, so each needs its own
    /// release.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseKeepInputAspectRatio(global::System.Object holder)
    {
        ((NativeProcedureHolder<VDWrapper.KeepInputAspectRatioDelegate>)holder).Clear();
    }
    /// <summary>
    /// Accepts only a KeepOutputAspectRatioDelegate holder.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseKeepOutputAspectRatio(global::System.Object holder)
    {
        ((NativeProcedureHolder<VDWrapper.KeepOutputAspectRatioDelegate>)holder).Clear();
    }
    /// <summary>
    /// RequestInputFrameDelegate and its Ex variant are distinct types, so clearing one leaves the
    /// other holder untouched.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseRequestInputFrame(global::System.Object holder)
    {
        ((NativeProcedureHolder<VDWrapper.RequestInputFrameDelegate>)holder).Clear();
    }
    /// <summary>
    /// Release for the Ex variant of the input frame request.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseRequestInputFrameEx(global::System.Object holder)
    {
        ((NativeProcedureHolder<VDWrapper.RequestInputFrameExDelegate>)holder).Clear();
    }
    /// <summary>
    /// Clears a RequestOutputFrameDelegate holder; the Ex variant below needs a separate call.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseRequestOutputFrame(global::System.Object holder)
    {
        ((NativeProcedureHolder<VDWrapper.RequestOutputFrameDelegate>)holder).Clear();
    }
    /// <summary>
    /// Accepts only a RequestOutputFrameExDelegate holder.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseRequestOutputFrameEx(global::System.Object holder)
    {
        ((NativeProcedureHolder<VDWrapper.RequestOutputFrameExDelegate>)holder).Clear();
    }
    /// <summary>
    /// Clears a GetCurrentInputFrameDelegate holder.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseGetCurrentInputFrame(global::System.Object holder)
    {
        ((NativeProcedureHolder<VDWrapper.GetCurrentInputFrameDelegate>)holder).Clear();
    }
    /// <summary>
    /// Output counterpart, separate from the input one and from GetCurrentFrameDelegate.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseGetCurrentOutputFrame(global::System.Object holder)
    {
        ((NativeProcedureHolder<VDWrapper.GetCurrentOutputFrameDelegate>)holder).Clear();
    }
    /// <summary>
    /// Casts to FrameRangeSetter, a delegate name that differs from the method's. Holders of other
    /// frame delegates fail here.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseFrameRange(global::System.Object holder)
    {
        ((NativeProcedureHolder<VDWrapper.FrameRangeSetter>)holder).Clear();
    }
    /// <summary>
    /// Needs a GetCurrentFrameDelegate holder, which is not the input or output current-frame
    /// holder above.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseGetCurrentFrame(global::System.Object holder)
    {
        ((NativeProcedureHolder<VDWrapper.GetCurrentFrameDelegate>)holder).Clear();
    }
    /// <summary>
    /// Counterpart of BindGetLastFrame. Both use GetLastFrameDelegate, so the same holder object works
    /// for bind and release.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseGetLastFrame(global::System.Object holder)
    {
        ((NativeProcedureHolder<VDWrapper.GetLastFrameDelegate>)holder).Clear();
    }
    /// <summary>
    /// Counterpart of BindGetFramesCount. Both use GetFramesCountDelegate.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseGetFramesCount(global::System.Object holder)
    {
        ((NativeProcedureHolder<VDWrapper.GetFramesCountDelegate>)holder).Clear();
    }
    /// <summary>
    /// Counterpart of BindGetSize.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseGetSize(global::System.Object holder)
    {
        ((NativeProcedureHolder<VDWrapper.GetSizeDelegate>)holder).Clear();
    }
    /// <summary>
    /// Counterpart of BindGetMediaFileOptions.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseGetMediaFileOptions(global::System.Object holder)
    {
        ((NativeProcedureHolder<VDWrapper.GetMediaFileOptionsDelegate>)holder).Clear();
    }
    /// <summary>
    /// Counterpart of BindGetVideoStreamsCount. Both use GetVideoStreamsCountDelegate.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseGetVideoStreamsCount(global::System.Object holder)
    {
        ((NativeProcedureHolder<VDWrapper.GetVideoStreamsCountDelegate>)holder).Clear();
    }
    /// <summary>
    /// Counterpart of BindGetVideoStreamOptions. Both cast to GetVideoStreamOptionsDelegate, so the
    /// holder bound there can be cleared here.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseGetVideoStreamOptions(global::System.Object holder)
    {
        ((NativeProcedureHolder<VDWrapper.GetVideoStreamOptionsDelegate>)holder).Clear();
    }
    /// <summary>
    /// Counterpart of BindGetAudioStreamsCount, using the same GetAudioStreamsCountDelegate type.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseGetAudioStreamsCount(global::System.Object holder)
    {
        ((NativeProcedureHolder<VDWrapper.GetAudioStreamsCountDelegate>)holder).Clear();
    }
    /// <summary>
    /// Counterpart of BindGetAudioStreamOptions. Both use GetAudioStreamOptionsDelegate.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseGetAudioStreamOptions(global::System.Object holder)
    {
        ((NativeProcedureHolder<VDWrapper.GetAudioStreamOptionsDelegate>)holder).Clear();
    }
    /// <summary>
    /// Counterpart of BindGetSwapState. Both use GetSwapStateDelegate.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseGetSwapState(global::System.Object holder)
    {
        ((NativeProcedureHolder<VDWrapper.GetSwapStateDelegate>)holder).Clear();
    }
    /// <summary>
    /// Counterpart of BindSetSwapState. The setter holder is separate from the GetSwapStateDelegate
    /// holder.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseSetSwapState(global::System.Object holder)
    {
        ((NativeProcedureHolder<VDWrapper.SetSwapStateDelegate>)holder).Clear();
    }
    /// <summary>
    /// Counterpart of BindGetMethodId. Both use GetMethodIdDelegate.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseGetMethodId(global::System.Object holder)
    {
        ((NativeProcedureHolder<VDWrapper.GetMethodIdDelegate>)holder).Clear();
    }
    /// <summary>
    /// Counterpart of BindSelectMethod. Both use MethodSelector.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseSelectMethod(global::System.Object holder)
    {
        ((NativeProcedureHolder<VDWrapper.MethodSelector>)holder).Clear();
    }
    /// <summary>
    /// Counterpart of BindGetMethodsCount, casting to the same GetMethodsCountDelegate.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseGetMethodsCount(global::System.Object holder)
    {
        ((NativeProcedureHolder<VDWrapper.GetMethodsCountDelegate>)holder).Clear();
    }
    /// <summary>
    /// Counterpart of BindLookupMethod, so one LookupMethodDelegate holder serves both.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseLookupMethod(global::System.Object holder)
    {
        ((NativeProcedureHolder<VDWrapper.LookupMethodDelegate>)holder).Clear();
    }
    /// <summary>
    /// Counterpart of BindExport, using the same ExportProcedure type.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseExport(global::System.Object holder)
    {
        ((NativeProcedureHolder<VDWrapper.ExportProcedure>)holder).Clear();
    }
    /// <summary>
    /// Counterpart of BindFlush, using the same FlushProcedure type.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseFlush(global::System.Object holder)
    {
        ((NativeProcedureHolder<VDWrapper.FlushProcedure>)holder).Clear();
    }
    /// <summary>
    /// Returns the result as object, so it can be passed straight to GetAssemblyLocation.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static global::System.Object GetExecutingAssembly()
    {
        // Assembly.GetExecutingAssembly gives the assembly that holds the running code, which is
        // the one declaring VDWrapper.
        return global::System.Reflection.Assembly.GetExecutingAssembly();
    }
    /// <summary>
    /// The argument must be an Assembly; anything else throws InvalidCastException.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static global::System.Object GetAssemblyLocation(global::System.Object assembly)
    {
        // Location is the full path of the loaded file, for example C:\App\Main.exe.
        return ((global::System.Reflection.Assembly)assembly).Location;
    }
    /// <summary>
    /// Takes a path as object, so the output of GetAssemblyLocation fits directly.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static global::System.Object GetDirectoryName(global::System.Object path)
    {
        // For example, C:\App\Main.exe gives C:\App. A root such as C:\ has no parent and gives
        // null.
        return io::Path.GetDirectoryName((string)path);
    }
    /// <summary>
    /// Changes the current directory for the whole process, so relative paths on every thread
    /// resolve against the new value afterwards.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void SetCurrentDirectory(global::System.Object path)
    {
        // Throws DirectoryNotFoundException if the directory does not exist, and
        // ArgumentNullException on null.
        io::Directory.SetCurrentDirectory((string)path);
    }
    /// <summary>
    /// Joins two path parts, each passed as object and cast to string.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static global::System.Object CombinePath(global::System.Object path1, global::System.Object path2)
    {
        // For example, C:\App and vd.dll give C:\App\vd.dll. If path2 is rooted, path2 is returned
        // on its own and path1 is dropped.
        return io::Path.Combine((string)path1, (string)path2);
    }
    /// <summary>
    /// Both arguments must be strings; a non-string throws InvalidCastException at the cast.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void CopyFile(global::System.Object sourceFileName, global::System.Object destFileName)
    {
        // The overload without an overwrite flag throws IOException if the destination already
        // exists, and it requires the destination directory to exist.
        io::File.Copy((string)sourceFileName, (string)destFileName);
    }
    /// <summary>
    /// Joins exactly four values, each cast to string; a non-string argument throws
    /// InvalidCastException.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static global::System.Object ConcatStrings(global::System.Object first, global::System.Object second, global::System.Object third, global::System.Object fourth)
    {
        // String concatenation treats a null operand as nothing. For example, "C:\App", "\", null
        // and "x.dll" give C:\App\x.dll.
        return (string)first + (string)second + (string)third + (string)fourth;
    }
    /// <summary>
    /// The delegates below are private, so NativeProcedureHolder of them can be named only inside
    /// VDWrapper; the object-typed Bind and Release methods exist to bridge that. None carries
    /// UnmanagedFunctionPointerAttribute, so the platform's default calling convention applies when
    /// one is marshalled.
    /// </summary>
    private delegate uint GetMediaFileOptionsDelegate(ref global::Free3DVideoMaker.VDInterop.VDInteropDefs.MediaFileOptions mediaFileOptions);
    /// <summary>
    /// The uint index cannot carry negative values. The ref int must be definitely assigned before
    /// the call, as C# requires for ref arguments.
    /// </summary>
    private delegate uint LookupMethodDelegate(uint index, ref int methodId);
    /// <summary>
    /// LPWStr marshals the string as a null-terminated UTF-16 pointer, and a null string is passed
    /// as a null pointer.
    /// </summary>
    private delegate uint ConvertFileDelegate([rs::MarshalAsAttribute(rs::UnmanagedType.LPWStr)] string fileName, global::Free3DVideoMaker.VDInterop.VDInteropDefs.FileConversionCallbackOptions callback);
    /// <summary>
    /// A ref struct is marshalled both in and out, so the fields the native side writes are copied
    /// back into the caller's FilterOptions.
    /// </summary>
    private delegate uint GetFilterDelegate(uint nIndex, ref global::Free3DVideoMaker.VDInterop.VDInteropDefs.FilterOptions filter);
    /// <summary>
    /// When marshalled as a 4-byte BOOL, true is sent as 1 and false as 0.
    /// </summary>
    private delegate uint SetSwapStateDelegate(bool swap);
    /// <summary>
    /// The filter id is a 64-bit ulong on every platform. The count comes back through the ref
    /// uint, which the caller must assign first.
    /// </summary>
    private delegate uint GetFilterParametersCountDelegate(ulong filterId, ref uint parametersCount);
    /// <summary>
    /// A 32-bit window handle fits in the ulong unchanged. Width and height are signed ints, so
    /// negative values reach native code as given.
    /// </summary>
    private delegate uint SetInputFrameWindowDelegate(ulong hwnd, int width, int height);
    /// <summary>
    /// These three delegates take no arguments, and each returns a uint.
    /// </summary>
    private delegate uint ForceRepaintInputFrameDelegate();
    /// <summary>
    /// Its holder is cleared by ReleaseFrameCount, not ReleaseGetFramesCount, which expects
    /// GetFramesCountDelegate.
    /// </summary>
    private delegate uint FrameCountGetter();
    /// <summary>
    /// Declared the same way as the native-call delegates above; its holder goes through
    /// ReleaseEngineCallback.
    /// </summary>
    private delegate uint EngineCallback();
}
