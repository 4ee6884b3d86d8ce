using System.Runtime.CompilerServices;
using Free3DVideoMaker.Defs;

namespace FrameLayout
{
	/// <summary>
	/// Clears a frame's position and size before a new layout is applied.
	/// </summary>
	internal class FrameLayoutHelper
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void ResetFrameBounds(ref VideoFrameDisplayOptions e)
		{
			e.X = 0d;
			e.Y = 0d;
			e.Width = 0d;
			e.Height = 0d;
		}
	}
}
