// Stand-in for the maker's framework: its update server. There is no server
// to ask, so it answers without a network that the running version is the latest.

using System;

namespace DVDVideoSoft.AppFx
{
    public class UpdateCheckResult
    {
        public string ApplicationName { get; set; }
        public Version CurrentVersion { get; set; }
        public Version LatestVersion { get; set; }

        public bool IsUpdateAvailable
        {
            get { return LatestVersion != null && CurrentVersion != null && LatestVersion > CurrentVersion; }
        }
    }

    public static class UpdateService
    {
        public static UpdateCheckResult CheckForUpdates(string applicationName, Version currentVersion)
        {
            return new UpdateCheckResult
            {
                ApplicationName = applicationName,
                CurrentVersion = currentVersion,
                LatestVersion = currentVersion
            };
        }
    }
}
