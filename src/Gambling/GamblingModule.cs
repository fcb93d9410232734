using System.Collections.Generic;
using UnityEngine;

namespace Gambling
{
    /// <summary>
    /// Makes the draws of the gamble machine: the saved GambleBasicSequence says whether a draw is a
    /// duplicate or a new chicken, then a character is picked by rarity weight among the owned ones
    /// (duplicate) or the missing ones (new chicken, saved as purchased).
    /// </summary>
    public class GamblingModule : MonoBehaviour
    {
        public static GamblingModule instance;

        public GamblingResultDelegate delegateGamblingResult;

        void Awake()
        {
            Singleton();
        }

        void Singleton()
        {
            if (instance == null)
            {
                instance = this;
            }
        }

        public void Process()
        {
            CommonResultType _commonResultType = GetResultFromSequence();

            FillListOfCharacters();

            List<ConcreteResult> _concreteResults = GetConcreteResults(_commonResultType);
            // With every character owned a new chicken turns into a duplicate, and the other way
            // round with none owned.
            if (_concreteResults.Count == 0)
            {
                _commonResultType = _commonResultType == CommonResultType.NewChicken ? CommonResultType.Duplicate : CommonResultType.NewChicken;
                _concreteResults = GetConcreteResults(_commonResultType);
            }

            Characters.UniqueCharacter _uniqCharacter = PickConcreteResult(_concreteResults);

            if (_commonResultType == CommonResultType.NewChicken)
            {
                CharactersList.instance.GetCharacterItemByConcreteType(_uniqCharacter).SavePurchasing();
            }

            if (delegateGamblingResult != null)
            {
                delegateGamblingResult(_commonResultType, _uniqCharacter);
            }
        }

        /// <summary>
        /// Result of a draw at a step of GamblingProbabilitySequence, as GamblingAlgorithmTester
        /// plays it.
        /// </summary>
        public CommonResultType GetBasicResult(int probabilityIndex)
        {
            if (Random.Range(0, 100) < GamblingProbabilitySequence.probabilities[probabilityIndex])
                return CommonResultType.NewChicken;

            return CommonResultType.Duplicate;
        }

        /// <summary>
        /// Takes the first unchecked entry of the saved sequence and saves it checked, so the cycle
        /// goes on across sessions.
        /// </summary>
        CommonResultType GetResultFromSequence()
        {
            GambleBasicSequence _sequence = GambleBasicSequence.Load();
            if (_sequence == null)
            {
                _sequence = GambleBasicSequence.Create();
            }
            _sequence.Initialize();

            BasicResult _basicResult = _sequence.basicResults.Find(_result => !_result.isChecked);
            _basicResult.isChecked = true;
            GambleBasicSequence.Save(_sequence);

            return _basicResult.resultType;
        }

        void FillListOfCharacters()
        {
            CharactersList.instance.ClearListOfCharacters();

            foreach (CharactersStoreKit _kit in Characters.Storage.Instance.characters)
            {
                // Social chickens are unlocked by following only, so they are never drawn.
                if (_kit.isSocial) continue;
                CharactersList.instance.listOfCharacters.Add(new CharacterItem(_kit.uniqCharacter, _kit.IsPurchased(), _kit.characterRarity,
                    Characters.Files.GetFilenameByConcreteResultType(_kit.uniqCharacter)));
            }
        }

        /// <summary>
        /// A duplicate is one of the owned characters, a new chicken one of the missing ones.
        /// </summary>
        List<ConcreteResult> GetConcreteResults(CommonResultType _commonResultType)
        {
            bool _isOwned = _commonResultType == CommonResultType.Duplicate;
            List<ConcreteResult> _concreteResults = new List<ConcreteResult>();

            foreach (CharacterItem _item in CharactersList.instance.listOfCharacters)
            {
                if (_item.isOwned == _isOwned)
                {
                    _concreteResults.Add(new ConcreteResult(_item.concreteResultType, (int)_item.probability));
                }
            }

            return _concreteResults;
        }

        /// <summary>
        /// Weighted pick: weights 15, 4 and 1 give shares of 15/20, 4/20 and 1/20.
        /// </summary>
        Characters.UniqueCharacter PickConcreteResult(List<ConcreteResult> _concreteResults)
        {
            int _total = 0;
            foreach (ConcreteResult _result in _concreteResults)
            {
                _total += _result.probability;
            }

            int _point = Random.Range(0, _total);
            foreach (ConcreteResult _result in _concreteResults)
            {
                if (_point < _result.probability)
                    return _result._uniqCharacter;

                _point -= _result.probability;
            }

            return _concreteResults[_concreteResults.Count - 1]._uniqCharacter;
        }
    }
}
