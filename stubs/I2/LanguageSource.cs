// Stands in for I2 Localization's LanguageSource component: a table of languages and terms, filled by the game's data.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace I2.Loc
{
    public class LanguageSource : MonoBehaviour
    {
        // Language names, in the column order of every TermData.Languages.
        public List<string> mLanguages = new List<string>();
        public List<TermData> mTerms = new List<TermData>();

        private void Awake()
        {
            LocalizationManager.Sources.Add(this);
        }

        private void OnDestroy()
        {
            LocalizationManager.Sources.Remove(this);
        }

        // The term named `term`, or null. With allowCategoryMistmatch a term is also found by its
        // name without the "Category/" part.
        public TermData GetTermData(string term, bool allowCategoryMistmatch = false)
        {
            if (string.IsNullOrEmpty(term))
            {
                return null;
            }
            foreach (TermData data in mTerms)
            {
                if (data != null && data.Term == term)
                {
                    return data;
                }
            }
            if (allowCategoryMistmatch)
            {
                string key = WithoutCategory(term);
                foreach (TermData data in mTerms)
                {
                    if (data != null && WithoutCategory(data.Term) == key)
                    {
                        return data;
                    }
                }
            }
            return null;
        }

        // The column of `language`, or -1. AllowDiscartingRegion lets "English (Canada)" match
        // "English". SkipDisabled has no meaning here: no language is disabled.
        public int GetLanguageIndex(string language, bool AllowDiscartingRegion = true, bool SkipDisabled = true)
        {
            for (int i = 0; i < mLanguages.Count; i++)
            {
                if (string.Equals(mLanguages[i], language, StringComparison.Ordinal))
                {
                    return i;
                }
            }
            if (AllowDiscartingRegion && language != null)
            {
                string baseName = WithoutRegion(language);
                for (int i = 0; i < mLanguages.Count; i++)
                {
                    if (mLanguages[i] != null && WithoutRegion(mLanguages[i]) == baseName)
                    {
                        return i;
                    }
                }
            }
            return -1;
        }

        private static string WithoutCategory(string term)
        {
            int slash = term.LastIndexOf('/');
            return slash < 0 ? term : term.Substring(slash + 1);
        }

        private static string WithoutRegion(string language)
        {
            int bracket = language.IndexOf('(');
            return (bracket < 0 ? language : language.Substring(0, bracket)).Trim();
        }
    }
}
