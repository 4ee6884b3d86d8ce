using System;

namespace Free3DVideoMaker
{
	/// <summary>
	/// A failed engine call: the system error code (errno, or the loader's code) and the engine's
	/// own (custom) error code.
	/// </summary>
	public class VDException : Exception
	{
		public VDException(ulong systemError, ulong customError, string message)
			: base(message)
		{
			SystemError = systemError;
			CustomError = customError;
		}

		public ulong SystemError { get; private set; }

		public ulong CustomError { get; private set; }
	}
}
