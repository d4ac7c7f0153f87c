// Stands in for I2 Localization's LocalizationManager: the current language by name.
using System.Collections.Generic;

namespace I2.Loc
{
    public static class LocalizationManager
    {
        // The live language sources, in the order they woke.
        internal static readonly List<LanguageSource> Sources = new List<LanguageSource>();

        private static string currentLanguage;

        // Until it is set, the first language of the first source (as I2 does when no language was chosen).
        public static string CurrentLanguage
        {
            get
            {
                if (!string.IsNullOrEmpty(currentLanguage))
                {
                    return currentLanguage;
                }
                foreach (LanguageSource source in Sources)
                {
                    if (source != null && source.mLanguages != null && source.mLanguages.Count > 0)
                    {
                        return source.mLanguages[0];
                    }
                }
                return string.Empty;
            }
            set
            {
                currentLanguage = value;
            }
        }
    }
}
