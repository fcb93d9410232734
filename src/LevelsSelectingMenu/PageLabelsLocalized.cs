using UnityEngine;

namespace LevelsSelectingMenu
{
    /// <summary>
    /// All labels for the page's pivot.
    /// </summary>
    public class PageLabelsLocalized
    {
        /// <summary>
        /// Difficulty titles indexed by the first column of PageRepresentation.labelsScheme. Each
        /// entry lists languages in the LocalizedLabel constructor order: Russian, English, French,
        /// Spanish, German, Simplified Chinese, Traditional Chinese, Japanese, Korean, Portuguese.
        /// Reordering or removing entries shifts which title each page shows, and the scheme refers
        /// to indices 0 through 5, so all six entries must stay.
        /// </summary>
        public static LocalizedLabel[] labels =
        {
            //Difficulty 1
            new LocalizedLabel("ЭЛЕМЕНТАРНЫЕ"	//RU
                               , "BEGINNER"     //ENG
                               , "DÉBUTANT"    // FRANCE
                               , "PRINCIPIANTE" // SPAIN
                               , "ANFÄNGER" //GERMAN
                               , "初学者" //CHIN
                               , "新手"  //CHIN 2
                               , "ビギナー" //JAP
                               , "초보" // Kor
                               ,"PRINCIPIANTE"),    // PORTUG


            //Difficulty 2
            new LocalizedLabel("ОЧЕНЬ ЛЕГКИЕ"	//RU
                             , "VERY EASY"    //ENG
                             , "TRÈS FACILE" // FRANCE
                              , "MUY FÁCIL"  // SPAIN
                             , "SEHR EINFACH" //GERMAN
                             , "非常容易" //CHIN
                             , "非常簡單" //CHIN2
                             , "ベリーイージー" //JAP
                             , "아주 쉬움" // Kor
                                ,"MUITO FÁCIL"), // PORTUG

            //Difficulty 3
            new LocalizedLabel("ЛЕГКИЕ"         //RU
                             , "EASY"           //ENG
                             , "FACILE"         // FRANCE
                              , "FÁCIL"         // SPAIN
                             , "EINFACH"        // GERMAN
                            , "容易" //CHIN
                             , "簡單" //CHIN2
                             , "イージー" //JAP
                             , "쉬움" // Kor
                                ,"FÁCIL"), // PORTUG

            //Difficulty 4
            new LocalizedLabel("НЕПРОСТЫЕ"    //RU
                             , "MEDIUM"     //ENG
                             , "MOYEN"     // FRANCE
                              , "MEDIO"     // SPAIN
                             , "MITTEL"     // GERMAN
                        , "中等" //CHIN
                             , "中等" //CHIN2
                             , "ノーマル" //JAP
                             , "보통" // Kor
                                ,"MÉDIO"),  // PORTUG

            //Difficulty 5
            new LocalizedLabel("СЛОЖНЫЕ"    //RU
                             , "DIFFICULT"  //ENG
                             , "DIFFICILE" // FRANCE
                              , "DIFÍCIL"   // SPAIN
                             , "SCHWER"     // GERMAN
                                    , "困难" //CHIN
                             , "困難" //CHIN2
                             , "ハード" //JAP
                             , "어려움" // Kor
                                ,"DIFÍCIL"), // PORTUG

            //Difficulty 6
            new LocalizedLabel("АДСКИЕ"     //RU
                             , "HELLISH"    //ENG
                             , "INFERNAL"  // FRANCE
                             , "INFERNAL"  // SPAIN
                             , "HÖLLISCH"   // GERMAN
                                    , "地狱" //CHIN
                             , "地獄" //CHIN2
                             , "インフェルノ" //JAP
                             , "극악" // Kor
                                ,"INFERNAL")    // PORTUG
        };
    }
}
