using System;
using System.Runtime.InteropServices;
using Free3DVideoMaker.Win32Interop;

namespace Free3DVideoMaker
{
	/// <summary>
	/// Keeps the name of one engine procedure and, once bound, the delegate that calls it. A name
	/// the library does not export leaves the delegate empty (null).
	/// </summary>
	internal class NativeProcedureHolder<T> where T : class
	{
		private readonly string procedureName;
		private T procedure;

		public NativeProcedureHolder(string procedureName)
		{
			this.procedureName = procedureName;
		}

		public string ProcedureName
		{
			get { return procedureName; }
		}

		public T Procedure
		{
			get { return procedure; }
		}

		/// <summary>
		/// Looks the procedure up in the loaded module and makes the delegate from its address.
		/// </summary>
		public void Init(IntPtr module)
		{
			IntPtr address = Win32SysUtils.GetProcAddress(module, procedureName);
			procedure = address == IntPtr.Zero ? null : (T)(object)Marshal.GetDelegateForFunctionPointer(address, typeof(T));
		}

		public void Clear()
		{
			procedure = null;
		}
	}
}
