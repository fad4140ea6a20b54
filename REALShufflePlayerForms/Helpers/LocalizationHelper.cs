/*
 * Decides which UI language the app uses. The user's choice is kept as a language code in
 * lang.config in the app folder. SetLanguage turns that code into a TranslateLanguage and assigns
 * it to Strings.CurrentLanguage. GetCurrentEffectiveLanguage goes the other way and turns the
 * platform language into a code when nothing is stored. Both fall back to the platform service's
 * language when the file is absent, unreadable or holds an unknown code.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using PCLExt.FileStorage;
using REALShufflePlayer.Forms.Extensions;
using REALShufflePlayer.Forms.Interfaces;
using REALShufflePlayer.Forms.Localization;
using REALShufflePlayer.Shared.Helpers;
using REALShufflePlayer.Shared.Models;
using Xamarin.Forms;

namespace REALShufflePlayer.Forms.Helpers
{
    [Localizable(false)]
    static class LocalizationHelper
    {
        /// <summary>
        /// Returns the stored code when there is one. Otherwise it maps the platform language to
        /// its code, and any unlisted language becomes "en-US". With nothing stored and no platform
        /// service registered, the result is null.
        /// </summary>
        internal static async Task<string> GetCurrentEffectiveLanguage()
        {
            var lang = await GetCurrentUserDefinedLanguage();
            if (lang == null)
            {
                var platformService = DependencyService.Get<IPlatformService>();
                if (platformService != null)
                {
                    switch (platformService.GetLanguage())
                    {
                        case TranslateLanguage.English:
                            return "en-US";
                        case TranslateLanguage.German:
                            return "de";
                        case TranslateLanguage.Turkish:
                            return "tr";
                        case TranslateLanguage.Spanish:
                            return "es";
                        case TranslateLanguage.French:
                            return "fr";
                        case TranslateLanguage.Italian:
                            return "it";
                        default:
                            return "en-US";
                    }
                }
            }
            return lang;
        }

        /// <summary>
        /// Returns the file text only if it equals an entry of Language.AvailableLanguages exactly,
        /// so the file must hold just the code, such as "de". Other content, a missing file or a
        /// read error (which is reported, not thrown) all give null. ConfigureAwait(false) lets the
        /// continuations run off the caller's thread.
        /// </summary>
        internal static async Task<string> GetCurrentUserDefinedLanguage()
        {
            try
            {
                var file = await FileSystemHelper.AppFolder.TryGetFile("lang.config").ConfigureAwait(false);
                if (file != null)
                {
                    using (var stream = await file.OpenReadAsync().ConfigureAwait(false))
                    using (var streamReader = new System.IO.StreamReader(stream))
                    {
                        var content = await streamReader.ReadToEndAsync().ConfigureAwait(false);
                        return Language.AvailableLanguages.FirstOrDefault(l => l == content);
                    }
                }
            }
            catch (Exception ex)
            {
                DebugHelper.Report(ex);
            }
            return null;
        }

        /// <summary>
        /// Starts from Default and keeps it when no code is stored or the code is not one of the
        /// six handled. Default then means the platform language is used. With no platform service
        /// registered, Default itself is assigned to Strings.CurrentLanguage.
        /// </summary>
        internal static async Task SetLanguage()
        {
            var outputLanguage = TranslateLanguage.Default;
            var userLanguage = await GetCurrentUserDefinedLanguage().ConfigureAwait(false);
            if (!string.IsNullOrEmpty(userLanguage))
            {
                switch (userLanguage)
                {
                    case "en-US":
                        outputLanguage = TranslateLanguage.English;
                        break;
                    case "de":
                        outputLanguage = TranslateLanguage.German;
                        break;
                    case "tr":
                        outputLanguage = TranslateLanguage.Turkish;
                        break;
                    case "es":
                        outputLanguage = TranslateLanguage.Spanish;
                        break;
                    case "fr":
                        outputLanguage = TranslateLanguage.French;
                        break;
                    case "it":
                        outputLanguage = TranslateLanguage.Italian;
                        break;
                }
            }
            if (outputLanguage == TranslateLanguage.Default)
            {
                var platformService = DependencyService.Get<IPlatformService>();
                if (platformService != null)
                {
                    outputLanguage = platformService.GetLanguage();
                }
            }
            Strings.CurrentLanguage = outputLanguage;
        }
    }
}
