// Stand-in for the obfuscator's hidden-string table. It decodes nothing:
// each id is given back as a name made from it ("s" + id).

using System.Globalization;

public static class ResourceHolder
{
    public static class Strings
    {
        public static string GetString(int id)
        {
            return "s" + id.ToString(CultureInfo.InvariantCulture);
        }

        public static string Get(int id)
        {
            return GetString(id);
        }
    }
}
