/*
 * Stores a label string in an object-typed field. The constructor calls the trace hook and
 * qUEQHoHjj7dPRhM3FA only when IsDisabled returns false, which it always does, and then clears the
 * label.
 */
using System.Runtime.CompilerServices;

namespace StateFlow
{
    partial class LabelState
    {
        /// <summary>
        /// GetLabelText casts this back to string; the cast holds because only strings are ever
        /// stored here.
        /// </summary>
        object labelText;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LabelState()
        {
            if (!IsDisabled())
            {
                RunTraceHook();
                qUEQHoHjj7dPRhM3FA(this);
            }
            // This runs after the guarded calls, so every new instance starts with an empty label.
            labelText = "";
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetLabelText() { return (string)labelText; }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetLabelText(string value) { labelText = value; }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RunTraceHook() { TraceHost.zRlI5lr0DKsNQExFm0A.nyQf5shzQKPg6(); }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsEnabled() { return true; }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsDisabled() { return false; }
    }
}
