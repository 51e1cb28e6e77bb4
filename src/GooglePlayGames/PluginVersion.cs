/*
 * Holds the plugin's version as compile-time constants: a display string, an integer, several key
 * strings and a minimum GMS core version code.
 */
namespace GooglePlayGames
{
    /// <summary>
    /// Plugin version of this library.
    /// </summary>
    public class PluginVersion
    {
        public const string VersionKeyCPP = "00911";

        public const string VersionKeyU5 = "00915";

        public const int VersionInt = 2337;  // == 0.9.21

        public const string VersionString = "0.9.21";

        public const string VersionKey = "00921";
        public const int MinGmsCoreVersionCode = 0;
    }
}
