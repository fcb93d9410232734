/*
 * Records a launch in the player statistics, sets the frame rate target, then picks the first
 * scene. With the arcade flag on it loads the random scene at once. Otherwise it builds every
 * configured instantiation set, the coin storage and music, posts a Passable game-mode message and
 * loads the adventure title scene. None of those objects are created in the arcade branch.
 */
using System.Collections.Generic;
using UnityEngine;
using CylaLin.Containers;
using UnityEngine.SceneManagement;
using Main;
using CylaLin.LevelsControl;

public class GameScenario : MonoBehaviour {
    public BoolParameter isArcadeEnabled;

    public List<InstantiationSet> instantiationSets;

    void Start() {
        ProcessStatistics();
        Framerate();

        if (isArcadeEnabled.value == true) {
            SceneManager.LoadScene("_monoScene_random");
        } else {
            foreach (InstantiationSet _set in instantiationSets) {
                _set.Instantiate();
            }
            InstantiateCoinsStorage();
            InstantiateMusic();

            GameModeMessage.Create(GameMode.Passable);

            SceneManager.LoadScene("Title Adventure scene");
        }
    }

    void ProcessStatistics() {
        ProcessPlayerStatistics();
    }

    void Framerate() {
        IOSTargetFramerate();
        AndroidTargetFramerate();
        StandaloneTargetFramerate();
    }

    void ProcessPlayerStatistics() {
        // A null result means no saved statistics exist yet. In that case a fresh record is saved
        // instead of counting this launch, so the first launch leaves the count at whatever a new
        // record starts with.
        StatisticsSerializableData _statistics = PlayerStatistics.GetData();

        if (_statistics != null) {
            IncreaseAmountOfLaunches(_statistics);
            SaveStatistics(_statistics);
        } else {
            CreatePlayerStatistics();
        }
    }

    void IncreaseAmountOfLaunches(StatisticsSerializableData _statistics) {
        // This is a read-modify-write: for example, 4 stored launches become 5. SaveStatistics
        // must follow, or the increment stays only in memory.
        _statistics.SetAmountOfLaunches(_statistics.GetAmountOfLaunches() + 1);
    }
    void SaveStatistics(StatisticsSerializableData _statistics) {
        PlayerStatistics.Save(_statistics);
    }

    void CreatePlayerStatistics() {
        StatisticsSerializableData _statistics = new StatisticsSerializableData();
        PlayerStatistics.Save(_statistics);
    }

    void IOSTargetFramerate() {
    }

    void AndroidTargetFramerate() {
        // Framerate calls this without any platform check, so the 60 fps target applies on every
        // platform this runs on.
        Application.targetFrameRate = 60;
    }

    void StandaloneTargetFramerate() {
    }

    void InstantiateCoinsStorage() {
        CoinsStorage.Create();
    }

    void InstantiateMusic() {
        // The existence check keeps a single Music object, so a later pass through this scene
        // reuses the current one.
        if (!Music.Instance) {
            new GameObject("Music").AddComponent<Music>();
        }
    }
}
