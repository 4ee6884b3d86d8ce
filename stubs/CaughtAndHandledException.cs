// Stand-in for the maker's framework: the exception type its API uses
// for errors that were already reported to the user.

using System;

namespace DVDVideoSoft.AppFxApi
{
    public class CaughtAndHandledException : Exception
    {
        public CaughtAndHandledException()
        {
        }

        public CaughtAndHandledException(string message)
            : base(message)
        {
        }

        public CaughtAndHandledException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
