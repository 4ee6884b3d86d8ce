/*
 * Holds a single string in an object-typed field that Value reads and SetValue replaces without
 * any checks, so a null can be stored and later returned. The constructor calls the same
 * Housekeeper member as AppBootstrap.Cleanup, passes the instance to rnb7hCX0ix8Q8roNWl, and only
 * then initialises text.
 */
namespace StateFlow
{
	internal partial class TextHolder
	{
		private object text;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TextHolder()
		{
			RunCleanup();
			rnb7hCX0ix8Q8roNWl(this);
			text = "";
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.Runtime.CompilerServices.SpecialName]
		public string Value()
		{
			// The cast holds as long as text is assigned only strings, as the constructor and
			// SetValue do.
			return (string)text;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.Runtime.CompilerServices.SpecialName]
		public void SetValue(string value)
		{
			text = value;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void RunCleanup()
		{
			gZX62Iwmc03ep1MJjAR.Housekeeper.d3QRmDPzCxJ3P();
		}
	}
}
