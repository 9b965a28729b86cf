/*
 * Checks the localizer by setting the game's selected language and the server language, running
 * the plugin's Awake as the loader would, and reading the static localizer it leaves behind. The
 * cases expect keys to be looked up per language, English when the server language is German, null
 * for an unknown key or LanguageType, and every key in a text to be replaced. One case builds a
 * DiscordLocalizer directly and expects it to load and hold the server language.
 */
using System.Reflection;
using DiscordGuard;
using Xunit;

// The tests set Localization.instance and Plugin.languageServer, which are shared.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DiscordGuard.Tests
{
    public class LocalizerTests
    {
        // Sets the languages and calls Awake by name, as the game and the loader do.
        private static Localizer Start(string user, string server)
        {
            Localization.instance.SetupLanguage(user);
            Plugin.languageServer = server;
            // Awake is private, so it is found with non-public instance flags; Invoke gets null
            // because Awake takes no arguments.
            typeof(Plugin).GetMethod("Awake", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(new Plugin(), null);
            return Plugin.localizer;
        }

        [Fact]
        public void AwakeLoadsTablesInTheirLanguagesAndEnglishForUnlisted()
        {
            Assert.Equal("Вас выгнали с сервера", Start("Russian", "German").LocalizeUser("$dg_kicked"));
            // Plugin.localizer is the instance Start just returned, so this reads the server table
            // from the same load.
            Assert.Equal("You have been kicked from the server", Plugin.localizer.LocalizeServer("$dg_kicked"));
        }

        [Fact]
        public void LocalizeUserAndServerLookUpOneKey()
        {
            var localizer = Start("Spanish", "Russian");
            Assert.Equal("Bienvenido al servidor", localizer.LocalizeUser("$dg_welcome"));
            Assert.Equal("Добро пожаловать на сервер", localizer.LocalizeServer("$dg_welcome"));
            Assert.Null(localizer.LocalizeUser("$dg_missing"));
        }

        [Fact]
        public void LocalizeTextReplacesEveryKey()
        {
            var localizer = Start("English", "Spanish");
            Assert.Equal("Welcome to the server! You have been kicked from the server",
                localizer.LocalizeText("$dg_welcome! $dg_kicked", LanguageType.user));
            Assert.Equal("Bienvenido al servidor!", localizer.LocalizeText("$dg_welcome!", LanguageType.server));
            // The value 2 is neither user nor server, and the test expects null rather than an
            // exception.
            Assert.Null(localizer.LocalizeText("$dg_welcome", (LanguageType)2));
        }

        [Fact]
        public void DiscordLocalizerLoadsOlderTablesAndSetsUpServerLanguage()
        {
            Localization.instance.SetupLanguage("English");
            Plugin.languageServer = "Russian";
            var localizer = new DiscordLocalizer();
            localizer.Load();
            Assert.True(localizer.isLoaded);
            Assert.Equal("Russian", localizer.localizationServer.GetSelectedLanguage());
            Assert.Equal("Добро пожаловать на сервер", localizer.LocalizeServer("$dg_welcome"));
            Assert.Equal("Welcome to the server", localizer.LocalizeText("$dg_welcome", LanguageType.user));
        }
    }
}
