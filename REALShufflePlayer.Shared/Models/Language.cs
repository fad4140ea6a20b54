/*
 * Represents one supported interface language by its code, checked against a fixed list, and gives
 * the language's name in its own tongue. ToString returns that name so instances can be shown
 * directly. AvailableLanguagesList builds one instance per listed code, in list order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace REALShufflePlayer.Shared.Models
{
    [System.ComponentModel.Localizable(false)]
    public class Language
    {
        public string Code { get; set; }
        /// <summary>
        /// Each code here needs a matching case in NativeName, or reading NativeName for it throws.
        /// </summary>
        public static List<string> AvailableLanguages = new List<string>
        {
            "en-US",
            "de",
            "es",
            "fr",
            "it",
            "tr"
        };

        public Language(string code)
        {
            // Contains matches exactly and case-sensitively, so "en" or "EN-US" is rejected with
            // NotImplementedException.
            if (!AvailableLanguages.Contains(code))
            {
                throw new NotImplementedException("Language code unknown: " + code);
            }
            Code = code;
        }

        public string NativeName
        {
            get
            {
                // Code has a public setter, so the default branch can still be reached after
                // construction.
                switch (Code)
                {
                    case "en-US":
                        return "English";
                    case "de":
                        return "Deutsch";
                    case "es":
                        return "Español";
                    case "fr":
                        return "Français";
                    case "it":
                        return "Italiano";
                    case "tr":
                        return "Türkçe";
                    default:
                        throw new NotImplementedException("Language code unknown: " + Code);
                }
            }
        }

        public static List<Language> AvailableLanguagesList()
        {
            var list = new List<Language>();
            foreach (var str in AvailableLanguages)
            {
                list.Add(new Language(str));
            }
            return list;
        }

        public override string ToString()
        {
            return NativeName;
        }

    }
}
