/*
 * Zeroes all four fields of a caller's display-options struct in place.
 */
using Free3DVideoMaker.Defs;

namespace VideoFrameLayout
{
    internal class DisplayOptionsReset
    {
        /// <summary>
        /// Passing by ref makes the zeroing reach the caller's variable.
        /// </summary>
        public static void ResetDisplayOptions(ref VideoFrameDisplayOptions options)
        {
            options.X = 0d;
            options.Y = 0d;
            options.Width = 0d;
            options.Height = 0d;
        }
    }
}
