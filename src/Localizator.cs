/*
 * Loads two translation tables from JSON resources embedded in the assembly: one for the player's
 * selected game language and one for the server language in Plugin.languageServer. Lookups and
 * text substitution then read from either table. Load must run before any Localize method, because
 * both tables stay null until then, and isLoaded records that it has run. Both loaders reuse the
 * json field as a scratch buffer.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using fastJSON;

namespace DiscordGuard;

public class DiscordLocalizer
{
    private string json;
    private string language;
    private LocalizationData translationUser;
    private LocalizationData translationServer;
    public Localization localizationServer = new();

    public bool isLoaded = false;

    public void Load() {
        LoadUser();
        LoadServer();
        isLoaded = true;
    }

    private void LoadUser() {
        language = Localization.instance.GetSelectedLanguage();
        var assembly = Assembly.GetExecutingAssembly();
        var resourceName = "DiscordGuard.oldTranslations.english.json";

        // Any language other than the three listed keeps the English resource.
        switch (language) {
            case "Russian": resourceName = "DiscordGuard.oldTranslations.russian.json"; break;
            case "English": resourceName = "DiscordGuard.oldTranslations.english.json"; break;
            case "Spanish": resourceName = "DiscordGuard.oldTranslations.spanish.json"; break;
        }

        using (var stream = assembly.GetManifestResourceStream(resourceName)) {
            using (var reader = new StreamReader(stream)) {
                json = reader.ReadToEnd();
            }
        }

        translationUser = JSON.ToObject<LocalizationData>(json);
    }

    private void LoadServer() {
        var assembly = Assembly.GetExecutingAssembly();
        string resourceName = "DiscordGuard.oldTranslations.english.json";

        switch (Plugin.languageServer) {
            // Each case also switches localizationServer to the same language, so an unmatched
            // server language loads English text but leaves localizationServer unchanged.
            case "Russian": resourceName = "DiscordGuard.oldTranslations.russian.json"; localizationServer.SetupLanguage("Russian"); break;
            case "English": resourceName = "DiscordGuard.oldTranslations.english.json"; localizationServer.SetupLanguage("English"); break;
            case "Spanish": resourceName = "DiscordGuard.oldTranslations.spanish.json"; localizationServer.SetupLanguage("Spanish"); break;
        }

        using (var stream = assembly.GetManifestResourceStream(resourceName)) {
            using (var reader = new StreamReader(stream)) {
                json = reader.ReadToEnd();
            }
        }

        translationServer = JSON.ToObject<LocalizationData>(json);
    }

    public string LocalizeUser(string key) {
        string result;

        // A missing key leaves result null, so callers get null rather than the key itself.
        translationUser.translations.TryGetValue(key, out result);

        return result;
    }

    public string LocalizeServer(string key) {
        string result;

        translationServer.translations.TryGetValue(key, out result);

        return result;
    }

    /// <summary>
    /// Replaces every key found in text with its value, in dictionary enumeration order, so a later
    /// entry can rewrite an earlier one's output: if "a"→"b" comes before "b"→"c", "a" ends up as
    /// "c".
    /// </summary>
    public string LocalizeText(string text, LanguageType languageType) {
        if (languageType == LanguageType.user) {
            foreach (KeyValuePair<string, string> entry in translationUser.translations) {
                if (text.Contains(entry.Key)) {
                    text = text.Replace(entry.Key, entry.Value);
                }
            }

            return text;
        }
        if (languageType == LanguageType.server) {
            foreach (KeyValuePair<string, string> entry in translationServer.translations) {
                if (text.Contains(entry.Key)) {
                    text = text.Replace(entry.Key, entry.Value);
                }
            }

            return text;
        }

        // Reached for any LanguageType other than user or server.
        return null;
    }
}

/// <summary>
/// Mirrors the JSON resources, whose translations object maps keys to localized text.
/// </summary>
public class LocalizationData
{
    public Dictionary<string, string> translations = new();
}
