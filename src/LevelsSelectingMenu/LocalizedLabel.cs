/*
 * Holds one string in ten languages and returns the one matching the region language reported by
 * CylaLin.Region, falling back to English for any language it has no case for. Instances are built
 * once with all translations, in the fixed parameter order of the constructor, and are read only
 * through GetLocalized.
 */
using UnityEngine;
using CylaLin;

namespace LevelsSelectingMenu
{
    /// <summary>
    /// Storing localized variants of the string.
    /// </summary>
    public class LocalizedLabel
    {
        /// <summary>
        /// Russian variation.
        /// </summary>
        string _rus;
        /// <summary>
        /// English variation.
        /// </summary>
        string _eng;
        /// <summary>
        /// France variation.
        /// </summary>
        string _france;
        /// <summary>
        /// Spain variation.
        /// </summary>
        string _spain;
        /// <summary>
        /// German variation.
        /// </summary>
        string _german;
        /// <summary>
        /// Chineese simplified variation.
        /// </summary>
        string _chinese;
        /// <summary>
        /// Chineese traditional variation.
        /// </summary>
        string _chineseTr;
        /// <summary>
        /// Japanen variation.
        /// </summary>
        string _japan;
        /// <summary>
        /// Korean variation.
        /// </summary>
        string _korean;
        /// <summary>
        /// Portugesse variation.
        /// </summary>
        string _portugesse;

        /// <summary>
        /// The arguments are positional, so passing translations in a different order silently maps
        /// them to the wrong language.
        /// </summary>
        public LocalizedLabel(string rus, string eng, string france, string spain, string german
                              , string chinese, string chineseTr, string japan, string korean, string portugesse)
        {
            _rus = rus;
            _eng = eng;
            _france = france;
            _spain = spain;
            _german = german;
            _chinese = chinese;
            _chineseTr = chineseTr;
            _japan = japan;
            _korean = korean;
            _portugesse = portugesse;
        }

        /// <summary>
        /// Queries the region language on every call rather than caching it, so a language change
        /// takes effect the next time a label is built.
        /// </summary>
        public string GetLocalized()
        {
            RegionLanguage _region = GetRegion();

            switch (_region)
            {
                case RegionLanguage.Russian:
                    return _rus;

                case RegionLanguage.English:
                    return _eng;

                case RegionLanguage.French:
                    return _france;

                case RegionLanguage.Spain:
                    return _spain;

                case RegionLanguage.German:
                    return _german;

                case RegionLanguage.EasyChinese:
                    return _chinese;

                case RegionLanguage.ChineseTraditional:
                    return _chineseTr;

                case RegionLanguage.Japanese:
                    return _japan;

                case RegionLanguage.Korean:
                    return _korean;

                case RegionLanguage.Portugeese:
                    return _portugesse;
            }

            // Reached for any language without a case above, which then gets the English text.
            return _eng;
        }

        /// <summary>
        /// Wraps the region lookup so GetLocalized has a single point to ask for the current
        /// language.
        /// </summary>
        RegionLanguage GetRegion()
        {
            return CylaLin.Region.GetRegionLanguage();
        }
    }
}
