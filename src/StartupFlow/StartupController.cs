using System.Runtime.CompilerServices;
using Free3DVideoMaker.Defs;

namespace StartupFlow
{
    internal partial class StartupController
    {
        private object text;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public StartupController()
        {
            // The startup task runs before this instance is registered; text is left as an empty
            // string, not null.
            if (IsEnabled())
            {
                if (!IsDisabled())
                {
                    RunStartupTask();
                    RegisterInstance(this);
                }
                text = "";
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
		public string Text()
        {
            // Only strings are stored, so the cast holds; null from SetText comes back as null.
            return (string)text;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
		public void SetText(string value)
        {
            text = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RunStartupTask()
        {
            RuntimeBootstrap.Initializer.Initialize();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsEnabled()
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsDisabled()
        {
            return false;
        }
    }
}
