// Does the game's and the loader's part: sets both languages, then calls the plugin's Awake by name.
using System.Reflection;
using DiscordGuard;

Localization.instance.SetupLanguage(args[0]);
Plugin.languageServer = args[1];
var plugin = new Plugin();
typeof(Plugin).GetMethod("Awake", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(plugin, null);
