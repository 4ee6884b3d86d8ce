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
    /// The holder's generic type, not the method name, decides which delegate the native address is
    /// bound to. Passing a holder of any other delegate type throws InvalidCastException before
    /// Init runs. NoInlining keeps each binder as its own call frame, so stack traces name the
    /// exact binder.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void BindGetLastFrame(global::System.Object e, global::System.IntPtr h)
    {
        ((NativeProcedureHolder<VDWrapper.GetLastFrameDelegate>)e).Init(h);
    }
    /// <summary>
    /// Binds a GetFramesCountDelegate holder. ReleaseGetFramesCount is its counterpart and must receive
    /// the same holder object.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void BindGetFramesCount(global::System.Object e, global::System.IntPtr h)
    {
        ((NativeProcedureHolder<VDWrapper.GetFramesCountDelegate>)e).Init(h);
    }
    /// <summary>
    /// The holder must be NativeProcedureHolder&lt;GetSizeDelegate&gt;. Init receives the native
    /// address unchanged; this method does no check on it.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void BindGetSize(global::System.Object e, global::System.IntPtr h)
    {
        ((NativeProcedureHolder<VDWrapper.GetSizeDelegate>)e).Init(h);
    }
    /// <summary>
    /// Binds the GetMediaFileOptionsDelegate holder. That delegate passes MediaFileOptions by ref, so the
    /// native side gets a pointer to the caller's struct.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void BindGetMediaFileOptions(global::System.Object e, global::System.IntPtr h)
    {
        ((NativeProcedureHolder<VDWrapper.GetMediaFileOptionsDelegate>)e).Init(h);
    }
    /// <summary>
    /// Binds a GetVideoStreamsCountDelegate holder. ReleaseGetVideoStreamsCount clears the same delegate type.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void BindGetVideoStreamsCount(global::System.Object e, global::System.IntPtr h)
    {
        ((NativeProcedureHolder<VDWrapper.GetVideoStreamsCountDelegate>)e).Init(h);
    }
    /// <summary>
    /// Binds the GetVideoStreamOptionsDelegate holder. ReleaseGetVideoStreamOptions is its matching release.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void BindGetVideoStreamOptions(global::System.Object e, global::System.IntPtr h)
    {
        ((NativeProcedureHolder<VDWrapper.GetVideoStreamOptionsDelegate>)e).Init(h);
    }
    /// <summary>
    /// Binds the GetAudioStreamsCountDelegate holder. ReleaseGetAudioStreamsCount is its matching release.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void BindGetAudioStreamsCount(global::System.Object e, global::System.IntPtr h)
    {
        ((NativeProcedureHolder<VDWrapper.GetAudioStreamsCountDelegate>)e).Init(h);
    }
    /// <summary>
    /// Binds a GetAudioStreamOptionsDelegate holder. ReleaseGetAudioStreamOptions clears the same type, so a holder
    /// bound here can be cleared there.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void BindGetAudioStreamOptions(global::System.Object e, global::System.IntPtr h)
    {
        ((NativeProcedureHolder<VDWrapper.GetAudioStreamOptionsDelegate>)e).Init(h);
    }
    /// <summary>
    /// Binds a GetSwapStateDelegate holder. ReleaseGetSwapState is its counterpart.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void BindGetSwapState(global::System.Object e, global::System.IntPtr h)
    {
        ((NativeProcedureHolder<VDWrapper.GetSwapStateDelegate>)e).Init(h);
    }
    /// <summary>
    /// SetSwapStateDelegate takes a bool. Without a MarshalAs attribute it is marshalled as a 4-byte
    /// Win32 BOOL, so the native signature must match that size.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void BindSetSwapState(global::System.Object e, global::System.IntPtr h)
    {
        ((NativeProcedureHolder<VDWrapper.SetSwapStateDelegate>)e).Init(h);
    }
    /// <summary>
    /// Binds a GetMethodIdDelegate holder. ReleaseGetMethodId clears the same type.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void BindGetMethodId(global::System.Object e, global::System.IntPtr h)
    {
        ((NativeProcedureHolder<VDWrapper.GetMethodIdDelegate>)e).Init(h);
    }
    /// <summary>
    /// Binds a MethodSelector holder. ReleaseSelectMethod clears the same type.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void BindSelectMethod(global::System.Object e, global::System.IntPtr h)
    {
        ((NativeProcedureHolder<VDWrapper.MethodSelector>)e).Init(h);
    }
    /// <summary>
    /// Binds the GetMethodsCountDelegate holder. ReleaseGetMethodsCount is its counterpart.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void BindGetMethodsCount(global::System.Object e, global::System.IntPtr h)
    {
        ((NativeProcedureHolder<VDWrapper.GetMethodsCountDelegate>)e).Init(h);
    }
    /// <summary>
    /// LookupMethodDelegate returns its result through a ref int. The caller must supply a variable
    /// for the native code to write into.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void BindLookupMethod(global::System.Object e, global::System.IntPtr h)
    {
        ((NativeProcedureHolder<VDWrapper.LookupMethodDelegate>)e).Init(h);
    }
    /// <summary>
    /// Binds the ExportProcedure holder. ReleaseExport is its counterpart.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void BindExport(global::System.Object e, global::System.IntPtr h)
    {
        ((NativeProcedureHolder<VDWrapper.ExportProcedure>)e).Init(h);
    }
    /// <summary>
    /// Binds the FlushProcedure holder. ReleaseFlush is its counterpart.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void BindFlush(global::System.Object e, global::System.IntPtr h)
    {
        ((NativeProcedureHolder<VDWrapper.FlushProcedure>)e).Init(h);
    }
    /// <summary>
    /// Every Release method only calls Clear on the holder and does not touch the native address.
    /// It throws InvalidCastException when the object is a holder of another delegate type.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseStartServer(global::System.Object e)
    {
        ((NativeProcedureHolder<VDWrapper.StartServerDelegate>)e).Clear();
    }
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseStopServer(global::System.Object e)
    {
        ((NativeProcedureHolder<VDWrapper.StopServerDelegate>)e).Clear();
    }
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseIsStarted(global::System.Object e)
    {
        ((NativeProcedureHolder<VDWrapper.IsStartedDelegate>)e).Clear();
    }
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseIsBusy(global::System.Object e)
    {
        ((NativeProcedureHolder<VDWrapper.IsBusyDelegate>)e).Clear();
    }
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseGetLastError(global::System.Object e)
    {
        ((NativeProcedureHolder<VDWrapper.GetLastErrorDelegate>)e).Clear();
    }
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseGetPrimaryServerKey(global::System.Object e)
    {
        ((NativeProcedureHolder<VDWrapper.GetPrimaryServerKeyDelegate>)e).Clear();
    }
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseGetSlaveServerKey(global::System.Object e)
    {
        ((NativeProcedureHolder<VDWrapper.GetSlaveServerKeyDelegate>)e).Clear();
    }
    /// <summary>
    /// Casts to the BindSlaveServerKeyDelegate holder. Passing the primary holder here fails the
    /// cast.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseBindSlaveServerKey(global::System.Object e)
    {
        ((NativeProcedureHolder<VDWrapper.BindSlaveServerKeyDelegate>)e).Clear();
    }
    /// <summary>
    /// Casts to the BindPrimaryServerKeyDelegate holder. Passing the slave holder here fails the
    /// cast.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseBindPrimaryServerKey(global::System.Object e)
    {
        ((NativeProcedureHolder<VDWrapper.BindPrimaryServerKeyDelegate>)e).Clear();
    }
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseCrop(global::System.Object e)
    {
        ((NativeProcedureHolder<VDWrapper.CropProcedure>)e).Clear();
    }
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseClear(global::System.Object e)
    {
        ((NativeProcedureHolder<VDWrapper.ClearDelegate>)e).Clear();
    }
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseCountFilters(global::System.Object e)
    {
        ((NativeProcedureHolder<VDWrapper.CountFiltersDelegate>)e).Clear();
    }
    /// <summary>
    /// Clears the GetFilterDelegate holder. That delegate takes an index and fills a FilterOptions
    /// struct passed by ref.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseGetFilter(global::System.Object e)
    {
        ((NativeProcedureHolder<VDWrapper.GetFilterDelegate>)e).Clear();
    }
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseGetFilterOptionsCount(global::System.Object e)
    {
        ((NativeProcedureHolder<VDWrapper.GetFilterOptionsCountDelegate>)e).Clear();
    }
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseGetFilterOptions(global::System.Object e)
    {
        ((NativeProcedureHolder<VDWrapper.GetFilterOptionsDelegate>)e).Clear();
    }
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseGetFilterParametersCount(global::System.Object e)
    {
        ((NativeProcedureHolder<VDWrapper.GetFilterParametersCountDelegate>)e).Clear();
    }
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseGetFilterParameter(global::System.Object e)
    {
        ((NativeProcedureHolder<VDWrapper.GetFilterParameterDelegate>)e).Clear();
    }
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseEnableFilter(global::System.Object e)
    {
        ((NativeProcedureHolder<VDWrapper.EnableFilterDelegate>)e).Clear();
    }
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseFilterCount(global::System.Object e)
    {
        ((NativeProcedureHolder<VDWrapper.FilterCountFunc>)e).Clear();
    }
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseMoveFilter(global::System.Object e)
    {
        ((NativeProcedureHolder<VDWrapper.MoveFilterDelegate>)e).Clear();
    }
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseSetFilterOptions(global::System.Object e)
    {
        ((NativeProcedureHolder<VDWrapper.FilterOptionsSetter>)e).Clear();
    }
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseEngineCallback(global::System.Object e)
    {
        ((NativeProcedureHolder<VDWrapper.EngineCallback>)e).Clear();
    }
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseGetCompressorsCount(global::System.Object e)
    {
        ((NativeProcedureHolder<VDWrapper.GetCompressorsCountDelegate>)e).Clear();
    }
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseGetMediaCompressor(global::System.Object e)
    {
        ((NativeProcedureHolder<VDWrapper.GetMediaCompressorDelegate>)e).Clear();
    }
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseGetCompressorOptions(global::System.Object e)
    {
        ((NativeProcedureHolder<VDWrapper.GetCompressorOptionsDelegate>)e).Clear();
    }
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseGetCurrentCompressor(global::System.Object e)
    {
        ((NativeProcedureHolder<VDWrapper.GetCurrentCompressorDelegate>)e).Clear();
    }
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseSetCurrentCompressor(global::System.Object e)
    {
        ((NativeProcedureHolder<VDWrapper.SetCurrentCompressorDelegate>)e).Clear();
    }
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseIsMediaFileOpened(global::System.Object e)
    {
        ((NativeProcedureHolder<VDWrapper.IsMediaFileOpenedDelegate>)e).Clear();
    }
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseOpenFile(global::System.Object e)
    {
        ((NativeProcedureHolder<VDWrapper.OpenFileDelegate>)e).Clear();
    }
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseCloseFile(global::System.Object e)
    {
        ((NativeProcedureHolder<VDWrapper.CloseFileDelegate>)e).Clear();
    }
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseGetFileName(global::System.Object e)
    {
        ((NativeProcedureHolder<VDWrapper.GetFileNameDelegate>)e).Clear();
    }
    /// <summary>
    /// Clears the holder whose delegate marshals the file name as LPWStr. The native side therefore
    /// receives a null-terminated UTF-16 pointer.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseConvertFile(global::System.Object e)
    {
        ((NativeProcedureHolder<VDWrapper.ConvertFileDelegate>)e).Clear();
    }
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseStopConversion(global::System.Object e)
    {
        ((NativeProcedureHolder<VDWrapper.StopConversionDelegate>)e).Clear();
    }
    /// <summary>
    /// Clears the SetInputFrameWindowDelegate holder. Its window handle is a 64-bit ulong on every
    /// platform.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseSetInputFrameWindow(global::System.Object e)
    {
        ((NativeProcedureHolder<VDWrapper.SetInputFrameWindowDelegate>)e).Clear();
    }
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseSetOutputFrameWindow(global::System.Object e)
    {
        ((NativeProcedureHolder<VDWrapper.SetOutputFrameWindowDelegate>)e).Clear();
    }
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseResetInputFrameSize(global::System.Object e)
    {
        ((NativeProcedureHolder<VDWrapper.ResetInputFrameSizeDelegate>)e).Clear();
    }
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseResetOutputFrameSize(global::System.Object e)
    {
        ((NativeProcedureHolder<VDWrapper.ResetOutputFrameSizeDelegate>)e).Clear();
    }
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseShowInputFrame(global::System.Object e)
    {
        ((NativeProcedureHolder<VDWrapper.ShowInputFrameDelegate>)e).Clear();
    }
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseShowOutputFrame(global::System.Object e)
    {
        ((NativeProcedureHolder<VDWrapper.ShowOutputFrameDelegate>)e).Clear();
    }
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseRepaintInputFrame(global::System.Object e)
    {
        ((NativeProcedureHolder<VDWrapper.RepaintInputFrameDelegate>)e).Clear();
    }
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseRepaintOutputFrame(global::System.Object e)
    {
        ((NativeProcedureHolder<VDWrapper.RepaintOutputFrameDelegate>)e).Clear();
    }
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseEqualize(global::System.Object e)
    {
        ((NativeProcedureHolder<VDWrapper.EqualizeProcedure>)e).Clear();
    }
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseForceRepaintInputFrame(global::System.Object e)
    {
        ((NativeProcedureHolder<VDWrapper.ForceRepaintInputFrameDelegate>)e).Clear();
    }
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseForceRepaintOutputFrame(global::System.Object e)
    {
        ((NativeProcedureHolder<VDWrapper.ForceRepaintOutputFrameDelegate>)e).Clear();
    }
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseFrameCount(global::System.Object e)
    {
        ((NativeProcedureHolder<VDWrapper.FrameCountGetter>)e).Clear();
    }
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseCopyInputFrame(global::System.Object e)
    {
        ((NativeProcedureHolder<VDWrapper.CopyInputFrameDelegate>)e).Clear();
    }
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseCopyOutputFrame(global::System.Object e)
    {
        ((NativeProcedureHolder<VDWrapper.CopyOutputFrameDelegate>)e).Clear();
    }
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseKeepInputAspectRatio(global::System.Object e)
    {
        ((NativeProcedureHolder<VDWrapper.KeepInputAspectRatioDelegate>)e).Clear();
    }
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseKeepOutputAspectRatio(global::System.Object e)
    {
        ((NativeProcedureHolder<VDWrapper.KeepOutputAspectRatioDelegate>)e).Clear();
    }
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseRequestInputFrame(global::System.Object e)
    {
        ((NativeProcedureHolder<VDWrapper.RequestInputFrameDelegate>)e).Clear();
    }
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseRequestInputFrameEx(global::System.Object e)
    {
        ((NativeProcedureHolder<VDWrapper.RequestInputFrameExDelegate>)e).Clear();
    }
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseRequestOutputFrame(global::System.Object e)
    {
        ((NativeProcedureHolder<VDWrapper.RequestOutputFrameDelegate>)e).Clear();
    }
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseRequestOutputFrameEx(global::System.Object e)
    {
        ((NativeProcedureHolder<VDWrapper.RequestOutputFrameExDelegate>)e).Clear();
    }
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseGetCurrentInputFrame(global::System.Object e)
    {
        ((NativeProcedureHolder<VDWrapper.GetCurrentInputFrameDelegate>)e).Clear();
    }
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseGetCurrentOutputFrame(global::System.Object e)
    {
        ((NativeProcedureHolder<VDWrapper.GetCurrentOutputFrameDelegate>)e).Clear();
    }
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseFrameRange(global::System.Object e)
    {
        ((NativeProcedureHolder<VDWrapper.FrameRangeSetter>)e).Clear();
    }
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseGetCurrentFrame(global::System.Object e)
    {
        ((NativeProcedureHolder<VDWrapper.GetCurrentFrameDelegate>)e).Clear();
    }
    /// <summary>
    /// Counterpart of BindGetLastFrame. Both use GetLastFrameDelegate, so the same holder object works
    /// for bind and release.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseGetLastFrame(global::System.Object e)
    {
        ((NativeProcedureHolder<VDWrapper.GetLastFrameDelegate>)e).Clear();
    }
    /// <summary>
    /// Counterpart of BindGetFramesCount. Both use GetFramesCountDelegate.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseGetFramesCount(global::System.Object e)
    {
        ((NativeProcedureHolder<VDWrapper.GetFramesCountDelegate>)e).Clear();
    }
    /// <summary>
    /// Counterpart of BindGetSize.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseGetSize(global::System.Object e)
    {
        ((NativeProcedureHolder<VDWrapper.GetSizeDelegate>)e).Clear();
    }
    /// <summary>
    /// Counterpart of BindGetMediaFileOptions.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseGetMediaFileOptions(global::System.Object e)
    {
        ((NativeProcedureHolder<VDWrapper.GetMediaFileOptionsDelegate>)e).Clear();
    }
    /// <summary>
    /// Counterpart of BindGetVideoStreamsCount. Both use GetVideoStreamsCountDelegate.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseGetVideoStreamsCount(global::System.Object e)
    {
        ((NativeProcedureHolder<VDWrapper.GetVideoStreamsCountDelegate>)e).Clear();
    }
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseGetVideoStreamOptions(global::System.Object e)
    {
        ((NativeProcedureHolder<VDWrapper.GetVideoStreamOptionsDelegate>)e).Clear();
    }
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseGetAudioStreamsCount(global::System.Object e)
    {
        ((NativeProcedureHolder<VDWrapper.GetAudioStreamsCountDelegate>)e).Clear();
    }
    /// <summary>
    /// Counterpart of BindGetAudioStreamOptions. Both use GetAudioStreamOptionsDelegate.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseGetAudioStreamOptions(global::System.Object e)
    {
        ((NativeProcedureHolder<VDWrapper.GetAudioStreamOptionsDelegate>)e).Clear();
    }
    /// <summary>
    /// Counterpart of BindGetSwapState. Both use GetSwapStateDelegate.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseGetSwapState(global::System.Object e)
    {
        ((NativeProcedureHolder<VDWrapper.GetSwapStateDelegate>)e).Clear();
    }
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseSetSwapState(global::System.Object e)
    {
        ((NativeProcedureHolder<VDWrapper.SetSwapStateDelegate>)e).Clear();
    }
    /// <summary>
    /// Counterpart of BindGetMethodId. Both use GetMethodIdDelegate.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseGetMethodId(global::System.Object e)
    {
        ((NativeProcedureHolder<VDWrapper.GetMethodIdDelegate>)e).Clear();
    }
    /// <summary>
    /// Counterpart of BindSelectMethod. Both use MethodSelector.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseSelectMethod(global::System.Object e)
    {
        ((NativeProcedureHolder<VDWrapper.MethodSelector>)e).Clear();
    }
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseGetMethodsCount(global::System.Object e)
    {
        ((NativeProcedureHolder<VDWrapper.GetMethodsCountDelegate>)e).Clear();
    }
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseLookupMethod(global::System.Object e)
    {
        ((NativeProcedureHolder<VDWrapper.LookupMethodDelegate>)e).Clear();
    }
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseExport(global::System.Object e)
    {
        ((NativeProcedureHolder<VDWrapper.ExportProcedure>)e).Clear();
    }
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void ReleaseFlush(global::System.Object e)
    {
        ((NativeProcedureHolder<VDWrapper.FlushProcedure>)e).Clear();
    }
    /// <summary>
    /// Returns the assembly that holds this code, typed as object like every helper here. Callers
    /// cast it back to Assembly.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static global::System.Object GetExecutingAssembly()
    {
        return (global::System.Object)(global::System.Reflection.Assembly.GetExecutingAssembly());
    }
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static global::System.Object GetAssemblyLocation(global::System.Object e)
    {
        // The cast throws if the argument is not an Assembly. Location can be empty for an
        // assembly loaded from bytes rather than from a file.
        return (global::System.Object)(((global::System.Reflection.Assembly)e).Location);
    }
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static global::System.Object GetDirectoryName(global::System.Object e)
    {
        // Path.GetDirectoryName returns null for a null path or a root path. Example: a path to an
        // exe inside a folder gives that folder's path.
        return (global::System.Object)(io::Path.GetDirectoryName((string)e));
    }
    /// <summary>
    /// This changes the working directory for the whole process, not just the calling thread.
    /// Relative paths used later on any thread resolve against it.
    /// </summary>
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void SetCurrentDirectory(global::System.Object e)
    {
        io::Directory.SetCurrentDirectory((string)e);
    }
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static global::System.Object CombinePath(global::System.Object e, global::System.Object h)
    {
        // If the second argument is a rooted path, Path.Combine returns it and ignores the first.
        return (global::System.Object)(io::Path.Combine((string)e, (string)h));
    }
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static void CopyFile(global::System.Object e, global::System.Object h)
    {
        // The two-argument File.Copy overload does not overwrite. It throws IOException when the
        // destination file already exists.
        io::File.Copy((string)e, (string)h);
    }
    [rsCompilerServices::MethodImplAttribute(rsCompilerServices::MethodImplOptions.NoInlining)]
    internal static global::System.Object ConcatStrings(global::System.Object e, global::System.Object h, global::System.Object o, global::System.Object r)
    {
        // A null argument adds nothing to the result, so four nulls give an empty string. Any
        // non-string argument throws InvalidCastException.
        return (global::System.Object)((string)e + (string)h + (string)o + (string)r);
    }
    /// <summary>
    /// The ref parameter passes the MediaFileOptions struct by address. Native changes to it are
    /// visible to the caller after the call.
    /// </summary>
    private delegate uint GetMediaFileOptionsDelegate(ref global::Free3DVideoMaker.VDInterop.VDInteropDefs.MediaFileOptions mediaFileOptions);
    private delegate uint LookupMethodDelegate(uint index, ref int methodId);
    /// <summary>
    /// FileConversionCallbackOptions is passed by value, not by ref. Changes the native side makes
    /// to it are not seen by the caller.
    /// </summary>
    private delegate uint ConvertFileDelegate([rs::MarshalAsAttribute(rs::UnmanagedType.LPWStr)] string fileName, global::Free3DVideoMaker.VDInterop.VDInteropDefs.FileConversionCallbackOptions callback);
    private delegate uint GetFilterDelegate(uint nIndex, ref global::Free3DVideoMaker.VDInterop.VDInteropDefs.FilterOptions filter);
    private delegate uint SetSwapStateDelegate(bool swap);
    /// <summary>
    /// The filter id is a 64-bit value. The parameter count is written back through the ref uint.
    /// </summary>
    private delegate uint GetFilterParametersCountDelegate(ulong filterId, ref uint parametersCount);
    /// <summary>
    /// The window handle is declared as ulong rather than IntPtr, so it is 64 bits even in a 32-bit
    /// process.
    /// </summary>
    private delegate uint SetInputFrameWindowDelegate(ulong hwnd, int width, int height);
    /// <summary>
    /// These three delegates take no arguments, and each returns a uint.
    /// </summary>
    private delegate uint ForceRepaintInputFrameDelegate();
    private delegate uint FrameCountGetter();
    private delegate uint EngineCallback();
}
