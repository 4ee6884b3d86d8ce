// Stand-in for the obfuscator's start hook.

namespace gZX62Iwmc03ep1MJjAR
{
    public static class Housekeeper
    {
        public static void d3QRmDPzCxJ3P()
        {
            // The obfuscator's runtime would do its own start-up work here.
            // There is no obfuscator runtime in this build, so this does nothing.
        }
    }
}
