using System;

namespace Free3DVideoMaker
{
    internal static class Program
    {
        /// <summary>
        /// Windows Forms and the clipboard need the UI thread in a single-threaded apartment.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            AppLauncher.AppBootstrap.RunApplication();
        }
    }
}
