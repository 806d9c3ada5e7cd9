/*
 * Picks one UI language and loads its XAML dictionary from Resources/languages, caching it for the
 * rest of the process. The language is the requested code if it is in LOCALS, else the OS culture
 * with '-' turned into '_', else en_US. InitAppLanguage puts the cached dictionary into a window.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;

namespace Launcher
{
    public class Localization
    {
        private static string DefaultLanguage = "en_US";
        private static List<string> LOCALS = new List<string> {
            "en_US",
            "zh_CN",
            "zh_HK",
            "zh_TW",
            "ja_JP",
            "fr_FR",
            "de_DE"
        };

        private static ResourceDictionary resourceDict;

        public static string GetOSLanguage()
        {
            // For example zh-TW becomes zh_TW. A neutral culture such as fr gives fr, which is not
            // in LOCALS and so falls back to en_US.
            return CultureInfo.CurrentCulture.Name.Replace('-', '_');
        }

        public static ResourceDictionary GetResourceDict()
        {
            return GetResourceDict(string.Empty);
        }

        public static ResourceDictionary GetResourceDict(string localize)
        {
            // Only the first call decides the language; later calls return the cached dictionary
            // and ignore their localize argument.
            if (resourceDict == null)
            {
                string lang = GetLanguage(localize);
                string resource = string.Format("/Resources/languages/{0}.xaml", lang);
                resourceDict = new ResourceDictionary()
                {
                    Source = new Uri(resource, UriKind.Relative),
                };
            }

            return resourceDict;
        }

        public static string GetLanguage(string language)
        {
            string lang = GetOSLanguage();
            if (LOCALS.Contains(language))
            {
                return language;
            }
            else if (LOCALS.Contains(lang))
            {
                return lang;
            }

            return DefaultLanguage;
        }

        public static void InitAppLanguage(Window window)
        {
            ResourceDictionary res = Localization.GetResourceDict();
            // Clearing first drops any dictionaries merged earlier, so the window holds only this
            // one.
            window.Resources.MergedDictionaries.Clear();
            window.Resources.MergedDictionaries.Add(res);
        }
    }
}
