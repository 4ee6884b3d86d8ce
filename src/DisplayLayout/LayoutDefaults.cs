/*
 * Resets a display options value to a zero-sized rectangle at the origin, and builds instances by
 * running InitTrace and then J9tJLNcU8xxsfH5I02 on the new object, with every member marked to
 * stay out of inlining.
 */
using System.Runtime.CompilerServices;
using Free3DVideoMaker.Defs;

namespace DisplayLayout
{
    partial class LayoutDefaults
    {
    
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ApplyLayout(ref VideoFrameDisplayOptions options)
        {
            // Because options is passed by ref, the caller's own variable receives these zeros.
            options.X = 0;
            options.Y = 0;
            options.Width = 0;
            options.Height = 0;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LayoutDefaults()
        {
            InitTrace();
            J9tJLNcU8xxsfH5I02(this);
        }
        
        /// <summary>
        /// Both checks return constants, so IsVisible is always true and IsHidden always false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsVisible() { return true; }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsHidden() { return false; }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitTrace() { TraceHost.zRlI5lr0DKsNQExFm0A.nyQf5shzQKPg6(); }
    }
}
