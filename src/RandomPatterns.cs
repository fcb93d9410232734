/*
 * Builds an endless map by placing pooled pattern objects end to end, each one starting at the
 * previous pattern's exit transform. When the player passes halfway along the newest pattern, the
 * pattern before the last is put to sleep and a new one is woken and placed. As a result, only the
 * last two built stay awake. Each new pattern also adds its exit point, offset by
 * backgroundOffset, to the procedural background system.
 */
using UnityEngine;
using UnityEngine.UI;
using ProceduralBackgrounds;

/// <summary>
/// Random map pattern generator
/// </summary>
public class RandomPatterns : MonoBehaviour
{
    public ProceduralBackgroundSystem proceduralBackgroundsSystem;
    public Vector3 backgroundOffset;

    public Transform player;

    public GameObject[] patterns;

    Pattern lastUsedPattern;
    Pattern previousPattern;

    Vector3 exitPoint;

    void OnDrawGizmos()
    {
        Gizmos.color = Color.yellow;
        Gizmos.DrawWireSphere(exitPoint, 0.3f);
    }

    void Start ()
    {
        CachePlayer ();
        // The background system must be cached before BuildNextPattern, which calls its AddPoint;
        // its instance is set in Awake, so it is ready here.
        CacheProceduralBackground ();
        SleepPatterns();
        // The first pattern is always index 0, placed at the origin.
        BuildNextPattern(0);
        UpdateExitPoint();
    }

    private void CachePlayer()
    {
        if (player == null) // we need to assign target if it wasnt at editor pannel
        {
            player = AbstractPlayableCharacter.instance.gameObject.transform;
        }
    }

    private void CacheProceduralBackground()
    {
        if (proceduralBackgroundsSystem == null)
            proceduralBackgroundsSystem = ProceduralBackgroundSystem.instance;
    }

    void SleepPatterns()
    {
        foreach (GameObject pattern in patterns)
            pattern.GetComponent<Pattern> ().Sleep ();
    }

    void UpdateExitPoint()
    {
        Vector3 lastUsedPatternPosition = lastUsedPattern.transform.position;
        Vector3 transitionPoint = lastUsedPattern.exitPoint.position;
        // Trigger point halfway between the pattern's origin and its exit: origin x 10 with exit x
        // 30 gives x 20.
        exitPoint = lastUsedPatternPosition + (transitionPoint - lastUsedPatternPosition) * 0.5f;
    }

    void Update ()
    {
        DynamicProcessPatterns ();
    }

    void DynamicProcessPatterns()
    {
        if (IsPlayerCrossedExitPoint ())
        {
            // Sleeps the pattern two steps back before building, so the one the player is on stays
            // awake.
            if (previousPattern != null)
                previousPattern.Sleep ();

            previousPattern = lastUsedPattern;
            BuildNextPattern();
            UpdateExitPoint ();
        }
    }

    bool IsPlayerCrossedExitPoint()
    {
        // Only x is compared, so the map is assumed to run in the positive x direction.
        if (player.position.x > exitPoint.x)
            return true;
        else
            return false;
    }
    
    /// <summary>
    /// Includes regeneration
    /// </summary>
    void BuildNextPattern(int specifiedIndex = -1)
    {
        Vector3 position = Vector3.zero;
        if (lastUsedPattern != null)
            position = lastUsedPattern.exitPoint.position;

        int patternIndex = 0;

        if (specifiedIndex <= -1)
            patternIndex = GenerateUniqueIndex();
        else
            patternIndex = specifiedIndex;
        
        lastUsedPatternIndex = patternIndex;
        lastUsedPattern = patterns[patternIndex].GetComponent<Pattern>();
        lastUsedPattern.Wakeup ();

        lastUsedPattern.transform.position = position;
        lastUsedPattern.Reinitialize();
        proceduralBackgroundsSystem.AddPoint(lastUsedPattern.exitPoint.position + backgroundOffset);
    }

    /// <summary>
    /// Starts at -1 so the first random roll is never bumped.
    /// </summary>
    int lastUsedPatternIndex = -1;
    
    int GenerateUniqueIndex()
    {
        int patternIndex = Random.Range(0, patterns.Length);

        // Only the immediately preceding index is avoided, by stepping to the next one with wrap.
        // With 4 patterns and a last index of 3, a roll of 3 becomes 0. With a single pattern the
        // wrap returns 0 again.
        if (patternIndex == lastUsedPatternIndex)
        {
            patternIndex++;
            if (patternIndex > patterns.Length - 1)
                patternIndex = 0;
        }

        return patternIndex;
    }
}
