using System.Runtime.CompilerServices;
using Free3DVideoMaker.Defs;

namespace FrameDisplay
{
	internal partial class FrameDisplayResetter
	{
        [MethodImpl(MethodImplOptions.NoInlining)]
		public static void ResetDisplayOptions(ref VideoFrameDisplayOptions _opts)
		{
			if (!IsBlocked())
			{
				_opts.X = 0;
				_opts.Y = 0;
				_opts.Width = 0;
			}
			// Height is set outside the check, so it is zeroed on every call, whatever IsBlocked
			// returns.
			_opts.Height = 0;
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
		public FrameDisplayResetter()
		{
			// The startup task runs before this instance is registered.
			RunStartupTask();
			RegisterInstance(this);
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsReady()
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsBlocked()
        {
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RunStartupTask()
        {
            RuntimeBootstrap.Initializer.Initialize();
        }
    }
}
