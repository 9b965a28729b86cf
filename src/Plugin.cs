/*
 * Holds the server language, English unless set first, and on Awake creates and loads the static
 * shared localizer.
 */
using BepInEx;

namespace DiscordGuard
{
    [BepInPlugin("DiscordGuard", "DiscordGuard", "1.0.0")]
    public class Plugin : BaseUnityPlugin
    {
        public static string languageServer = "English";

        public static Localizer localizer;

        private void Awake()
        {
            localizer = new Localizer();
            localizer.Load();
        }
    }
}
