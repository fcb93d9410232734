using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
    public class GameplayStateTests
    {
        [Fact]
        public void EachEndlessRoundStartsAtZeroAndKnowsTheSavedHighscore()
        {
            Engine.Start(TestData.NewFolder());
            Engine.RegisterScene("round", () => { });
            EndlessLevelSerializableData.Save(new EndlessLevelSerializableData { isUnlocked = true, highscore = "42" }, "endless_test");
            LevelSummaryMessage.GenerateLevelSummaryMessage(new LevelSummary("endless_test", 0, "Arcade", "round", ""));
            new GameObject("Gameplay Data").AddComponent<GameplayData>();
            Procedures procedures = new GameObject("Procedures").AddComponent<Procedures>();

            procedures.Level_Start_Endless();
            procedures.AddScore(1);
            procedures.AddScore(1);
            procedures.AddScore(1);
            procedures.HeroPassive();

            Assert.Equal(3, GameplayData.instance.GetScore());
            Assert.Equal("42", GameplayData.instance.GetHighScoreAsString());
            Assert.False(GameplayData.instance.isHeroAlive);

            // The next round is a new scene: the data is kept and starts over.
            SceneManager.LoadScene("round");
            Engine.Frame();
            procedures = new GameObject("Procedures").AddComponent<Procedures>();
            procedures.Level_Start_Endless();

            Assert.Equal(0, GameplayData.instance.GetScore());
            Assert.Equal(42, GameplayData.instance.GetHighScore());
            Assert.True(GameplayData.instance.isHeroAlive);
            Assert.Empty(Engine.exceptions);
        }

        [Fact]
        public void AScoreGivesTheCupOfTheLastThresholdItReaches()
        {
            Engine.Start(TestData.NewFolder());
            DebriefingArcadeCupProgressbar bar = new GameObject("Cup Progressbar").AddComponent<DebriefingArcadeCupProgressbar>();
            bar.currentCupLabel = new GameObject("Current label").AddComponent<TextMesh>();
            bar.nextCupLabel = new GameObject("Next label").AddComponent<TextMesh>();
            bar.progressTransform = new GameObject("Progress").transform;
            bar.endPointTransform = new GameObject("End point").transform;
            bar.currentCup = new GameObject("Current cup").AddComponent<SpriteRenderer>();
            bar.nextCup = new GameObject("Next cup").AddComponent<SpriteRenderer>();
            bar.cupSprites = new Sprite[ArcadeCupSequence.cups.Length];

            int[] scores = { 1, 9, 10, 24, 25, 49, 50, 99, 100, 199, 200, 499, 500, 5000 };
            int[] cups = { 0, 0, 1, 1, 2, 2, 3, 3, 4, 4, 5, 5, 6, 6 };
            for (int i = 0; i < scores.Length; i++)
            {
                bar.Initialize(0, scores[i], scores[i]);
                Assert.Equal(cups[i], bar.GetIndexOfNextCupSprite());
            }
            Assert.Empty(Engine.exceptions);
        }
    }
}
