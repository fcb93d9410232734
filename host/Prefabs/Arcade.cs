// The arcade's prefabs: its menu, the lose scenario with the score achievements, the new-highscore
// debrief, the score summary, the daily challenge's popup, and the pieces of its track (the ground
// segment of the loop, the sky). The transitions to and from the arcade are in Title.cs.
namespace Host
{
    using System.Linq;
    using CylaLin.Achievements;
    using CylaLin.GameEvents;
    using EverydayCollecting;
    using UnityEngine;

    public static partial class Prefabs
    {
        /// <summary>The scores that unlock an achievement of the game service.</summary>
        static readonly int[] achievementScores = { 10, 25, 50 };

        /// <summary>The achievement of a score: an asset, saved under its own file once earned.</summary>
        static Achievement AchievementOfScore(int score)
        {
            Achievement achievement = Asset<Achievement>("achievement " + score);
            achievement.id = "score_" + score;
            achievement.filename = "ach_" + score;
            return achievement;
        }

        /// <summary>The score achievements, as AchievementsManager lists them.</summary>
        public static Achievement[] ScoreAchievements() => achievementScores.Select(AchievementOfScore).ToArray();

        /// <summary>The arcade menu: it fades in, then its buttons act; "hide" fades it out. The
        /// badge tells of a chicken the coins can buy.</summary>
        public static GameObject arcadeNavMenu => Make("Arcade Nav Menu", root =>
        {
            root.AddComponent<Canvas>();
            ArcadeNavMenu menu = root.AddComponent<ArcadeNavMenu>();
            menu.animatorComponent = Animated(root, Engine.DefaultState, "OnFadedIn", "hide", "OnFadedOut");
            menu.characterNotification = Label(root, "Affordable Chicken", "!").gameObject;
            menu.onButtonPlay = Asset<GameEvent>("onButtonPlay");
            menu.onEachButtonPlay = Asset<GameEvent>("onEachButtonPlay");
            Button(root, "Play", menu.OnPlayButton);
            Button(root, "Chicks", menu.OnChicksButton);
            Button(root, "Leaders", menu.OnLeadersButton).gameObject.AddComponent<PlayGamesButton>();
            Button(root, "Achievements", menu.OnAchievementsButton);
            Button(root, "Levels", menu.OnLevelsButton);
            Button(root, "Settings", menu.OnSettingsButton);
        });

        /// <summary>The end of a run: experience at 10 points, achievements at 10, 25 and 50.</summary>
        public static GameObject arcadeLoseScenario => Make("Arcade Lose Scenario", root =>
        {
            ArcadeLoseScenario lose = root.AddComponent<ArcadeLoseScenario>();
            lose.scoresToExperience = Asset<IntParameter>("scoresToExperience");
            lose.scoresToExperience.value = 10;
            lose.playerExperience = Asset<IntParameter>("playerExperience");
            lose.eventOnExperienceGet = Asset<GameEvent>("eventOnExperienceGet");
            lose.onArcadeLose = Asset<GameEvent>("onArcadeLose");
            lose.lastRoundScore = Asset<IntParameter>("lastRoundScore");
            lose.achievements = achievementScores.Select(score => new ScoreAchievement { achievement = AchievementOfScore(score), score = score }).ToList();
        });

        /// <summary>The new highscore: the number on its red tape with a star after it, then "new record".</summary>
        public static GameObject debriefHighscorePrefab => Make("Debrief Highscore", root =>
        {
            root.AddComponent<Canvas>();
            DebriefHighscore debrief = root.AddComponent<DebriefHighscore>();
            debrief.scoreRibbonObject = Child(root, "Score Ribbon");
            debrief.spriteOfRedTape = debrief.scoreRibbonObject.AddComponent<SpriteRenderer>();
            debrief.highscoreText = Child(debrief.scoreRibbonObject, "Highscore").AddComponent<TextMesh>();
            debrief.scoreAlignComponent = debrief.scoreRibbonObject.AddComponent<AlignWithTextMeshTwoPoint>();
            debrief.scoreAlignComponent.textMesh = debrief.highscoreText;
            debrief.scoreAlignComponent.alignedObject = Child(debrief.scoreRibbonObject, "Star").transform;
            debrief.highscoreAnimation = Child(root, "Highscore Animation").AddComponent<Animation>();
            debrief.newRecordLabel = Label(root, "New Record", "NEW RECORD").gameObject;
        });

        /// <summary>The run's score beside the best, which ScoresUI shows when no highscore was beaten.</summary>
        public static GameObject scoreSummary => Make("Score Summary", root =>
        {
            root.AddComponent<RectTransform>();
            ScoresUISummary summary = root.AddComponent<ScoresUISummary>();
            summary.currentScoreLabel = Child(root, "Round Score").AddComponent<TextMesh>();
            summary.topScoreLabel = Child(root, "Best Score").AddComponent<TextMesh>();
        });

        /// <summary>The daily challenge's reward: 50 coins; Close fades it out.</summary>
        public static GameObject everydayCollectingPopup => Make("Everyday Collecting Popup", root =>
        {
            root.AddComponent<Canvas>();
            EverydayCollectingChallengePopup popup = root.AddComponent<EverydayCollectingChallengePopup>();
            popup.coinsToReward = 50;
            popup.animatorComponent = Animated(root, "hide", "OnFadedOut");
            Label(root, "Challenge Message", "CHALLENGE COMPLETE");
            Button(root, "Close", popup.OnCloseButton);
        });

        /// <summary>A ground segment of the arcade's loop, 40 long.</summary>
        public static GameObject prefabOfPattern => Make("Ground Segment", root =>
        {
            root.AddComponent<EndlessPattern>();
            GameObject ground = Child(root, "Ground");
            ground.transform.localPosition = new Vector3(0f, -0.5f, 0f);
            ground.AddComponent<BoxCollider>().size = new Vector3(40f, 1f, 1f);
        });

        /// <summary>The sky behind the arcade, with its far and middle layers.</summary>
        public static GameObject prefabOfBackground => Make("Sky", root =>
        {
            PatternBackground background = root.AddComponent<PatternBackground>();
            background.far = Child(root, "Far");
            background.middle = Child(root, "Middle");
        });
    }
}
