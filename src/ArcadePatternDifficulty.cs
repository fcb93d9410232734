/*
 * Picks a difficulty set at start from the player's experience level. Level 4 sets up easy and
 * level 5 normal, both with the arcade decorator off. Above 5 it sets up hard with the decorator
 * on. Below 4 nothing is set up and the decorator flag keeps its value.
 */
using UnityEngine;

public class ArcadePatternDifficulty : MonoBehaviour
{
    public IntParameter playerExperience;
    public DifficultySet easy;
    public DifficultySet normal;
    public DifficultySet hard;
    public BoolParameter isArcadeDecoratorEnabled;

    void Start()
    {
        switch (playerExperience.value)
        {
            case 4:
                easy.Setup();
                isArcadeDecoratorEnabled.value = false;

                break;

            case 5:
                normal.Setup();
                isArcadeDecoratorEnabled.value = false;

                break;

            default:
                if (playerExperience.value > 5)
                {
                    isArcadeDecoratorEnabled.value = true;
                    hard.Setup();
                }

                break;
        }
    }
}
