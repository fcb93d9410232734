/*
 * Returns the word for "level" in the current region language, for use on level buttons. Any
 * language not listed falls back to English.
 */
namespace LevelsSelectingMenu
{
    public class ItemLocalizedLabel  
    {
        
        public static string GetLabel()
        {
            string levelRu = "УРОВЕНЬ";
            string levelEn = "LEVEL";
            string levelFr = "NIVEAU";
            string levelEs = "NIVEL";
            // German uses the same word as English.
            string levelDe = "LEVEL";
            // The EasyChinese and ChineseTraditional cases below return these two Chinese forms
            // respectively.
            string levelZh = "等级";
            string levelCh = "等級";
            string levelJp = "レベル";
            string levelKo = "레벨";
            string levelPt = "NÍVEL";
            

            switch (GetRegion())
            {
                case CylaLin.RegionLanguage.Russian:
                    return levelRu;
                case CylaLin.RegionLanguage.English:
                    return levelEn;
                case CylaLin.RegionLanguage.French:
                    return levelFr;
                case CylaLin.RegionLanguage.Spain:
                    return levelEs;
                case CylaLin.RegionLanguage.German:
                    return levelDe;
                case CylaLin.RegionLanguage.EasyChinese:
                    return levelZh;
                case CylaLin.RegionLanguage.ChineseTraditional:
                    return levelCh;
                case CylaLin.RegionLanguage.Japanese:
                    return levelJp;
                case CylaLin.RegionLanguage.Korean:
                    return levelKo;
                case CylaLin.RegionLanguage.Portugeese:
                    return levelPt;
            }

            // Reached for any RegionLanguage value that no case above matches.
            return levelEn;
        }

        static CylaLin.RegionLanguage GetRegion()
        {
            // The language is read again on every call, so a change of region is picked up the
            // next time a label is built.
            return CylaLin.Region.GetRegionLanguage();
        }
    }
}
