/*
 * Zeroes a frame's display position and size through a ref, so the caller's own options change.
 */
using System.Runtime.CompilerServices;
using Free3DVideoMaker.Defs;

namespace FrameLayout
{
	internal class FrameLayoutHelper
	{
		/// <summary>
		/// The attribute stops the runtime from inlining this method into its callers.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void ResetFrameBounds(ref VideoFrameDisplayOptions options)
		{
			options.X = 0d;
			options.Y = 0d;
			options.Width = 0d;
			options.Height = 0d;
		}
	}
}
