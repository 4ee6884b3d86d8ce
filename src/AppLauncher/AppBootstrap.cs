/*
 * Starts a Windows Forms application by enabling visual styles, keeping the GDI+ text-rendering
 * default off, and calling a Housekeeper routine. It then shows a splash screen titled with the
 * executing assembly's simple name, using an image read from a manifest resource. Next it builds
 * the main form, hands it the splash, and runs the message loop on that form. Any exception while
 * showing the splash is swallowed, so startup continues without one. Only
 * CaughtAndHandledException from building the main form is caught; it closes the splash and
 * returns without a loop. The wrapper methods each make one framework call.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DVDVideoSoft.AppFxApi;
using DVDVideoSoft.Resources;
using DVDVideoSoft.Utils;

namespace AppLauncher
{
	internal static class AppBootstrap
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void RunApplication()
		{
			string appName = default;
			Free3DVideoMaker.Main mainForm = default;
			DVDVideoSoft.Utils.Splash splash = default;
			// These two calls have to come before any form or control is created, because
			// SetCompatibleTextRenderingDefault throws InvalidOperationException once a window
			// exists.
			ApplyVisualStyles();
			SetTextRenderingCompatibility(false);
			Cleanup();
			appName = (string)GetAssemblyNameText(GetAssemblyName(CurrentAssembly()));
			try
			{
				// The image stream comes from the assembly that holds CommonData, not from the
				// executing one, and the resource name is looked up in the string table. If the
				// resource is missing, or anything else fails, the empty catch leaves splash null.
				splash = DVDVideoSoft.Utils.Splash.ShowSplash(appName, new System.Drawing.Bitmap((System.IO.Stream)OpenResourceStream(TypeFromHandle(typeof(DVDVideoSoft.Resources.CommonData).TypeHandle).Assembly, ResourceHolder.Strings.GetString(11476))));
			}
			catch
			{
			}
			// Only CaughtAndHandledException is caught here; any other exception type leaves
			// RunApplication with the splash still open.
			try
			{
				mainForm = new Free3DVideoMaker.Main();
				mainForm.SetSplash(splash);
			}
			catch (DVDVideoSoft.AppFxApi.CaughtAndHandledException)
			{
				if (splash != null)
				{
					CloseForm(splash);
				}
				mainForm = null;
			}
			// mainForm is null only when the catch above ran.
			if (mainForm != null)
			{
				// On this path the splash is not closed here, since SetSplash has already passed
				// it to the main form.
				RunMainForm(mainForm);
				return;
			}
			if (splash != null)
			{
				CloseForm(splash);
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void ApplyVisualStyles()
		{
			System.Windows.Forms.Application.EnableVisualStyles();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetTextRenderingCompatibility(bool value)
		{
			System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(value);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void Cleanup()
		{
			// TextHolder.RunCleanup makes this same call.
			gZX62Iwmc03ep1MJjAR.Housekeeper.d3QRmDPzCxJ3P();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object CurrentAssembly()
		{
			return System.Reflection.Assembly.GetExecutingAssembly();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetAssemblyName(object assembly)
		{
			return ((System.Reflection.Assembly)assembly).GetName();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetAssemblyNameText(object assemblyName)
		{
			return ((System.Reflection.AssemblyName)assemblyName).Name;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static System.Type TypeFromHandle(System.RuntimeTypeHandle handle)
		{
			return System.Type.GetTypeFromHandle(handle);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object OpenResourceStream(object assembly, object resourceName)
		{
			// GetManifestResourceStream returns null when no resource has the given name.
			return ((System.Reflection.Assembly)assembly).GetManifestResourceStream((string)resourceName);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void CloseForm(object form)
		{
			((System.Windows.Forms.Form)form).Close();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void RunMainForm(object form)
		{
			// Application.Run blocks until this form closes.
			System.Windows.Forms.Application.Run((System.Windows.Forms.Form)form);
		}
	}
}
