/*
 * Keeps a persisted, ordered list of result categories, and the list is refilled with the default
 * cycle once every entry has been checked.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Gambling
{
    [Serializable]
    public class GambleBasicSequence
    {
        /// <summary>
        /// Joined to the persistent data path with an explicit slash, unlike the popup data file
        /// name.
        /// </summary>
        public static string filename = "gm";
        
        public List<BasicResult> basicResults;

        /// <summary>
        /// Builds the default cycle of five Duplicate results followed by one NewChicken, all
        /// unchecked, so the cycle holds one new chicken per six entries.
        /// </summary>
        public static GambleBasicSequence Create()
        {
            GambleBasicSequence m = new GambleBasicSequence
            {
                basicResults = new List<BasicResult>()
            };

            m.basicResults.Add(new BasicResult(CommonResultType.Duplicate));
            m.basicResults.Add(new BasicResult(CommonResultType.Duplicate));
            m.basicResults.Add(new BasicResult(CommonResultType.Duplicate));
            m.basicResults.Add(new BasicResult(CommonResultType.Duplicate));
            m.basicResults.Add(new BasicResult(CommonResultType.Duplicate));
            m.basicResults.Add(new BasicResult(CommonResultType.NewChicken));

            return m;
        }

        public static void Save(GambleBasicSequence _sequenceToSave)
        {
            CylaLin.Serializer.Serialize(_sequenceToSave, Application.persistentDataPath + "/" + filename);
        }

        public static GambleBasicSequence Load()
        {
            return CylaLin.Serializer.Deserialize<GambleBasicSequence>(Application.persistentDataPath + "/" + filename);
        }

        /// <summary>
        /// Returns at the first unchecked entry, so the list is replaced only when every entry is
        /// checked; an empty list also counts as fully checked and gets refilled.
        /// </summary>
        public void Initialize()
        {
            for (int i = 0; i < basicResults.Count; i++)
            {
                if (!basicResults[i].isChecked)
                    return;
            }

            basicResults = Create().basicResults;
        }
    }
}
