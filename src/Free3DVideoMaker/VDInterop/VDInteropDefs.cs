using System.Runtime.InteropServices;

namespace Free3DVideoMaker.VDInterop
{
    /// <summary>
    /// The structs passed to and from the video engine. Each layout matches the engine's own
    /// (stubs/native/engine.c) field for field; strings are fixed UTF-16 arrays.
    /// </summary>
    public static class VDInteropDefs
    {
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct CodecOptions
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
            public string name;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string desc;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct MediaFileOptions
        {
            public long firstVideoFramePos;
            public long lastVideoFramePos;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct VideoStreamOptions
        {
            public CodecOptions codec;
            public int width;
            public int height;
            public double frameRate;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct AudioStreamOptions
        {
            public CodecOptions codec;
            public int sampleRate;
            public int channels;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct MediaCompressorOptions
        {
            public ulong id;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
            public string name;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string desc;
        }

        /// <summary>
        /// Named in the filter procedures' signatures only; no member of the program reads them.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct FilterOptions
        {
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct FilterParameter
        {
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct KeyToBindWithPrimaryServer
        {
            public ulong key;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct KeyToBindWithSlaveServer
        {
            public ulong key;
        }

        /// <summary>
        /// Called by the engine during a conversion with the percent done.
        /// </summary>
        public delegate void ConversionProgressDelegate(int percent);

        [StructLayout(LayoutKind.Sequential)]
        public struct FileConversionCallbackOptions
        {
            public ConversionProgressDelegate onProgress;
        }
    }
}
