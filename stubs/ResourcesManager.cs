// Stand-in for the maker's framework: its shared resources (string ids,
// string table and the assembly that carries the splash logo).

namespace DVDVideoSoft.AppFx
{
    public enum ResIDs
    {
        ID_STR_VIEWING
    }
}

namespace DVDVideoSoft.Resources
{
    /// <summary>
    /// Marks the assembly that carries the shared resources. It embeds the splash
    /// logo (a blank placeholder image) under the manifest name "s11476".
    /// </summary>
    public class CommonData
    {
    }

    public static class ResourcesManager
    {
        /// <summary>
        /// The maker's string table is not here: each id is given back as its name.
        /// </summary>
        public static string GetString(DVDVideoSoft.AppFx.ResIDs id)
        {
            return id.ToString();
        }
    }
}
