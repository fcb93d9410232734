using System.Collections.Generic;
using System.IO;
using Gambling;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class GamblingTests
    {
        List<(CommonResultType type, Characters.UniqueCharacter character)> results;
        CharactersStoreKit classic, pale, ufo;

        /// <summary>A world with the catalogue (Classic owned by default, Pale regular and Ufo epic
        /// missing) and the gambling module reporting its draws as GambleMaster hooks it.</summary>
        GamblingModule StartWorld(string _data)
        {
            Engine.Start(_data);
            new GameObject("Characters list").AddComponent<CharactersList>();

            // Kits sit under an inactive object, so their store interface never wakes.
            GameObject kits = new GameObject("Kits");
            kits.SetActive(false);
            classic = Kit(kits, Characters.UniqueCharacter.ChickenClassic, Characters.CharacterRarity.Regular, true);
            pale = Kit(kits, Characters.UniqueCharacter.ChickenPale, Characters.CharacterRarity.Regular, false);
            ufo = Kit(kits, Characters.UniqueCharacter.ChickenUfo, Characters.CharacterRarity.Epic, false);
            new GameObject("Characters").AddComponent<Characters.Storage>().characters = new[] { classic, pale, ufo };

            GamblingModule module = new GameObject("Gambling module").AddComponent<GamblingModule>();
            results = new List<(CommonResultType, Characters.UniqueCharacter)>();
            module.delegateGamblingResult = (_type, _character) => results.Add((_type, _character));
            Engine.Frame();
            return module;
        }

        static CharactersStoreKit Kit(GameObject _parent, Characters.UniqueCharacter _character, Characters.CharacterRarity _rarity, bool _isDefault)
        {
            GameObject go = new GameObject(_character.ToString());
            go.transform.parent = _parent.transform;
            CharactersStoreKit kit = go.AddComponent<CharactersStoreKit>();
            kit.uniqCharacter = _character;
            kit.characterRarity = _rarity;
            kit.isUnlockedByDefault = _isDefault;
            return kit;
        }

        [Fact]
        public void FiveDuplicatesThenANewChickenAndTheCycleIsKeptAcrossLaunches()
        {
            string data = TestData.NewFolder();

            GamblingModule module = StartWorld(data);
            for (int i = 0; i < 3; i++) module.Process();
            Assert.All(results, r => Assert.Equal((CommonResultType.Duplicate, Characters.UniqueCharacter.ChickenClassic), r));

            module = StartWorld(data);
            for (int i = 0; i < 3; i++) module.Process();
            Assert.Equal(CommonResultType.Duplicate, results[0].type);
            Assert.Equal(CommonResultType.Duplicate, results[1].type);
            Assert.Equal(CommonResultType.NewChicken, results[2].type);
            Assert.NotEqual(Characters.UniqueCharacter.ChickenClassic, results[2].character);
            // The won chicken is saved as purchased.
            Assert.True((results[2].character == pale.uniqCharacter ? pale : ufo).IsPurchased());

            // A new cycle starts with a duplicate again.
            module.Process();
            Assert.Equal(CommonResultType.Duplicate, results[3].type);
            Assert.Empty(Engine.exceptions);
        }

        [Fact]
        public void NewChickensComeFromTheMissingOnesByRarityWeight()
        {
            string data = TestData.NewFolder();
            GamblingModule module = StartWorld(data);

            int paleWins = 0, ufoWins = 0;
            for (int cycle = 0; cycle < 320; cycle++)
            {
                for (int i = 0; i < 6; i++) module.Process();
                var win = results[results.Count - 1];
                Assert.Equal(CommonResultType.NewChicken, win.type);
                if (win.character == Characters.UniqueCharacter.ChickenPale) paleWins++;
                if (win.character == Characters.UniqueCharacter.ChickenUfo) ufoWins++;
                // The chicken goes missing again for the next cycle.
                File.Delete(Application.persistentDataPath + "/" + Characters.Files.GetFilenameByConcreteResultType(win.character));
            }

            // Duplicates only give the owned Classic.
            Assert.All(results.FindAll(r => r.type == CommonResultType.Duplicate), r => Assert.Equal(Characters.UniqueCharacter.ChickenClassic, r.character));
            // Weights 15 (regular) and 1 (epic): about 300 and 20 of 320.
            Assert.Equal(320, paleWins + ufoWins);
            Assert.InRange(ufoWins, 5, 45);
            Assert.Empty(Engine.exceptions);
        }
    }
}
