/*
 * Turns Application.systemLanguage, the device language that Unity reports, into the game's
 * RegionLanguage values with one stateless switch. The setting is read fresh on every call and
 * nothing is cached, so a later call can give another result if the device language has changed.
 */
namespace CylaLin
{
    using UnityEngine;

    public static class Region
    {
        /// <summary>
        /// The device's language, or English for a language the game has no texts for.
        /// </summary>
        public static RegionLanguage GetRegionLanguage()
        {
            switch (Application.systemLanguage)
            {
                case SystemLanguage.Russian:
                    return RegionLanguage.Russian;

                case SystemLanguage.French:
                    return RegionLanguage.French;

                case SystemLanguage.Spanish:
                    return RegionLanguage.Spain;

                case SystemLanguage.German:
                    return RegionLanguage.German;

                // The generic Chinese value and ChineseSimplified both map to EasyChinese. Only
                // ChineseTraditional gets a value of its own.
                case SystemLanguage.Chinese:
                case SystemLanguage.ChineseSimplified:
                    return RegionLanguage.EasyChinese;

                case SystemLanguage.ChineseTraditional:
                    return RegionLanguage.ChineseTraditional;

                case SystemLanguage.Japanese:
                    return RegionLanguage.Japanese;

                case SystemLanguage.Korean:
                    return RegionLanguage.Korean;

                case SystemLanguage.Portuguese:
                    return RegionLanguage.Portugeese;

                // Every language not listed above ends here, SystemLanguage.Unknown included; for
                // example, Italian returns English.
                default:
                    return RegionLanguage.English;
            }
        }
    }
}
