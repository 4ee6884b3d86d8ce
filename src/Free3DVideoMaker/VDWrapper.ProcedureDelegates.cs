/*
 * Declares the managed signatures of native library entry points used by VDWrapper, so that a
 * native function pointer can be called as a delegate. Every delegate here returns a uint status
 * code, and results come back through ref parameters that the native side writes into caller-owned
 * storage. None of these types carries an UnmanagedFunctionPointer attribute, so the platform
 * default calling convention applies. Each signature must match its native export's parameters and
 * layout exactly, or arguments and the stack are misread.
 */
using System.Drawing.Design;
using System.Runtime.InteropServices;
using DVDVideoSoft.AppFx;
using Free3DVideoMaker.Win32Interop;
using Free3DVideoMaker.VDInterop;
using DVDVideoSoft.Resources;
using DVDVideoSoft.DialogForms;
using System.Windows.Forms;

namespace Free3DVideoMaker
{
    public partial class VDWrapper
    {
        /// <summary>
        /// A ref parameter such as compressorId is passed by address, so the caller supplies the
        /// starting value and reads the updated one after the call returns.
        /// </summary>
        private delegate uint GetCurrentCompressorDelegate(ref ulong compressorId);
        private delegate uint EqualizeProcedure();
        private delegate uint KeepInputAspectRatioDelegate(bool keep);
        private delegate uint GetMethodsCountDelegate(ref uint methodsCount);
        private delegate uint CloseFileDelegate();
        private delegate uint GetCurrentFrameDelegate(ref long frameNumber);
        /// <summary>
        /// Plain bool and ref bool parameters marshal by default as the 4-byte Win32 BOOL, so the
        /// native side must use a 32-bit boolean, not a 1-byte one.
        /// </summary>
        private delegate uint IsBusyDelegate(ref bool busy);
        /// <summary>
        /// The options struct is passed by reference so the native side can fill it in place, which
        /// requires its field layout in VDInteropDefs to match the native struct.
        /// </summary>
        private delegate uint GetCompressorOptionsDelegate(ulong compressorId, ref VDInteropDefs.MediaCompressorOptions compressor);
        private delegate uint GetFramesCountDelegate(ref long framesCount);
        private delegate uint ShowOutputFrameDelegate(bool show);
        /// <summary>
        /// fileName is marshaled as a pointer to the first element of a caller-allocated buffer of
        /// 16-bit code units, and bufferSize is passed by address as a 32-bit value that the callee
        /// can both read and update.
        /// </summary>
        private delegate uint GetFileNameDelegate([MarshalAs(UnmanagedType.LPArray)] ushort[] fileName, [MarshalAs(UnmanagedType.U4)] ref uint bufferSize);
        private delegate uint GetVideoStreamOptionsDelegate(uint index, ref VDInteropDefs.VideoStreamOptions streamOptions);
        private delegate uint RepaintInputFrameDelegate();
        private delegate uint FlushProcedure();
        private delegate uint GetAudioStreamOptionsDelegate(uint index, ref VDInteropDefs.AudioStreamOptions streamOptions);
        private delegate uint KeepOutputAspectRatioDelegate(bool keep);
        private delegate uint GetFilterOptionsCountDelegate(ref uint filtersCount);
        private delegate uint GetMethodIdDelegate(ref int methodId);
        private delegate uint RepaintOutputFrameDelegate();
        private delegate uint GetFilterOptionsDelegate(uint nIndex, ref VDInteropDefs.FilterOptions filter);
        private delegate uint MoveFilterDelegate(ulong filterId, uint newGroupIndex);
        private delegate uint ResetOutputFrameSizeDelegate(int width, int height, bool recalculate);
        private delegate uint GetCurrentInputFrameDelegate(ref long frameNumber);
        private delegate uint ResetInputFrameSizeDelegate(int width, int height, bool recalculate);
        private delegate uint GetSizeDelegate(ref int width, ref int height);
        /// <summary>
        /// Compared with RequestInputFrameDelegate, this adds two flags ahead of the frame number;
        /// frame numbers are 64-bit in every signature here.
        /// </summary>
        private delegate uint RequestInputFrameExDelegate(bool exactFrame, bool forceUpdate, long frameNumber);
        private delegate uint BindPrimaryServerKeyDelegate(VDInteropDefs.KeyToBindWithPrimaryServer key);
        private delegate uint ExportProcedure();
        private delegate uint IsMediaFileOpenedDelegate(ref bool opened);
        private delegate uint ShowInputFrameDelegate(bool show);
        private delegate uint FilterOptionsSetter(ulong filterId, VDInteropDefs.FilterOptions filter);
        private delegate uint GetLastFrameDelegate(ref long frameNumber);
        private delegate uint StopConversionDelegate();
        private delegate uint MethodSelector(int methodId);
        private delegate uint GetMediaCompressorDelegate(uint index, ref VDInteropDefs.MediaCompressorOptions compressor);
        private delegate uint FilterCountFunc(ulong filterId);
        /// <summary>
        /// One call returns two separate error values, each written into its own 64-bit unsigned
        /// ref slot.
        /// </summary>
        private delegate uint GetLastErrorDelegate(ref ulong systemErrorCode, ref ulong customErrorCode);
        private delegate uint CopyOutputFrameDelegate();
        /// <summary>
        /// The window handle is taken as a 64-bit integer rather than IntPtr, so callers convert
        /// the handle value before passing it.
        /// </summary>
        private delegate uint SetOutputFrameWindowDelegate(ulong hwnd, int width, int height);
        private delegate uint RequestOutputFrameDelegate(long frameNumber);
        private delegate uint RequestInputFrameDelegate(long frameNumber);
        private delegate uint EnableFilterDelegate(ulong filterId);
        private delegate uint IsStartedDelegate(ref bool started);
        private delegate uint CropProcedure();
        private delegate uint BindSlaveServerKeyDelegate(VDInteropDefs.KeyToBindWithSlaveServer key);
        private delegate uint StopServerDelegate();

        private delegate uint GetSlaveServerKeyDelegate(ref VDInteropDefs.KeyToBindWithSlaveServer key);
        private delegate uint RequestOutputFrameExDelegate(bool exactFrame, bool forceUpdate, long frameNumber);
        private delegate uint ClearDelegate();
        private delegate uint StartServerDelegate(bool asPrimaryServer);
        private delegate uint SetCurrentCompressorDelegate(ulong compressorId);
        private delegate uint CountFiltersDelegate(ref uint filtersCount);
        private delegate uint GetCompressorsCountDelegate(ref uint compressorsCount);
        private delegate uint GetSwapStateDelegate(ref int swap);
        private delegate uint GetCurrentOutputFrameDelegate(ref long frameNumber);
        private delegate uint ForceRepaintOutputFrameDelegate();
        private delegate uint GetFilterParameterDelegate(ulong filterId, uint parameterIndex, ref VDInteropDefs.FilterParameter filterParameter);
        private delegate uint GetAudioStreamsCountDelegate(ref uint count);
        private delegate uint GetVideoStreamsCountDelegate(ref uint count);
        /// <summary>
        /// The string is marshaled as a pointer to a null-terminated UTF-16 copy that stays valid
        /// only for the duration of the call.
        /// </summary>
        private delegate uint OpenFileDelegate([MarshalAs(UnmanagedType.LPWStr)] string fileName);
        private delegate uint GetPrimaryServerKeyDelegate(ref VDInteropDefs.KeyToBindWithPrimaryServer key);
        private delegate uint CopyInputFrameDelegate();
        private delegate uint FrameRangeSetter(long startFrameNumber, long endFrameNumber);
    }
}
