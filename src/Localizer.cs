/*
 * Loads two translation tables from JSON resources embedded in the executing assembly. One follows
 * the language the player selected in the game's Localization, and the other follows
 * Plugin.languageServer. Load fills the user table first, then the server table. The Localize
 * methods only read those dictionaries, so Load must run before any of them. Russian, English and
 * Spanish each pick their own resource, and any other name falls back to the English one.
 */
using fastJSON;
using System.IO;
using System.Reflection;
using UnityEngine;

namespace DiscordGuard
{
    public class Localizer
    {
        /// <summary>
        /// Holds the raw JSON text while a file is parsed; each load overwrites it, so after Load
        /// it holds the server file.
        /// </summary>
        private string json;

        /// <summary>
        /// Only the user table depends on this value, which is read again on every Load.
        /// </summary>
        private string language;

        private LocalizationData translationUser;

        private LocalizationData translationServer;

        public void Load()
        {
            LoadUser();
            LoadServer();
        }

        private void LoadUser()
        {
            language = Localization.instance.GetSelectedLanguage();
            Debug.Log("User" + language);
            var assembly = Assembly.GetExecutingAssembly();
            var resourceName = "DiscordGuard.english.json";
            // A name not matched here keeps the English default set above, so "German" loads
            // english.json.
            switch (language)
            {
                case "Russian":
                    resourceName = "DiscordGuard.russian.json";
                    break;
                case "English":
                    resourceName = "DiscordGuard.english.json";
                    break;
                case "Spanish":
                    resourceName = "DiscordGuard.spanish.json";
                    break;
            }
            using (Stream stream = assembly.GetManifestResourceStream(resourceName))
            using (StreamReader streamReader = new StreamReader(stream))
            {
                json = streamReader.ReadToEnd();
            }
            translationUser = JSON.ToObject<LocalizationData>(json);
            Debug.Log(resourceName);
        }

        /// <summary>
        /// Uses the same selection as LoadUser but keys it on the server language, so the two
        /// tables can differ.
        /// </summary>
        private void LoadServer()
        {
            var assembly = Assembly.GetExecutingAssembly();
            var resourceName = "DiscordGuard.english.json";
            Debug.Log("Server" + Plugin.languageServer);
            switch (Plugin.languageServer)
            {
                case "Russian":
                    resourceName = "DiscordGuard.russian.json";
                    break;
                case "English":
                    resourceName = "DiscordGuard.english.json";
                    break;
                case "Spanish":
                    resourceName = "DiscordGuard.spanish.json";
                    break;
            }
            using (Stream stream = assembly.GetManifestResourceStream(resourceName))
            using (StreamReader streamReader = new StreamReader(stream))
            {
                json = streamReader.ReadToEnd();
            }
            translationServer = JSON.ToObject<LocalizationData>(json);
            Debug.Log(resourceName);
        }

        /// <summary>
        /// TryGetValue leaves result null when the key is absent, so an unknown key returns null
        /// instead of throwing.
        /// </summary>
        public string LocalizeUser(string key)
        {
            translationUser.translations.TryGetValue(key, out var result);
            return result;
        }

        public string LocalizeServer(string key)
        {
            translationServer.translations.TryGetValue(key, out var result);
            return result;
        }

        /// <summary>
        /// Replaces every key found anywhere in text, in dictionary enumeration order, and a later
        /// key can also match text that an earlier replacement produced. For example, with "greet"
        /// mapped to "Hello", "greet all" becomes "Hello all".
        /// </summary>
        public string LocalizeText(string text, LanguageType languageType)
        {
            if (languageType == LanguageType.user)
            {
                foreach (var keyValuePair in translationUser.translations)
                {
                    if (text.Contains(keyValuePair.Key))
                    {
                        text = text.Replace(keyValuePair.Key, keyValuePair.Value);
                    }
                }
                return text;
            }
            // Any LanguageType other than user or server returns null.
            if (languageType != LanguageType.server)
            {
                return null;
            }

            foreach (var keyValuePair in translationServer.translations)
            {
                if (text.Contains(keyValuePair.Key))
                {
                    text = text.Replace(keyValuePair.Key, keyValuePair.Value);
                }
            }
            return text;
        }
    }
}
