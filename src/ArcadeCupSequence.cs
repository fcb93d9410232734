/// <summary>
/// The arcade cups: the score each cup starts at, in rising order. The cup of a score is the last
/// threshold it reaches; cup 0 starts at 0, so every score has one.
/// </summary>
public static class ArcadeCupSequence
{
    public static int[] cups = new int[] { 0, 10, 25, 50, 100, 200, 500 };

    public static int GetCupForHighscore(int _highscore)
    {
        int _cup = 0;

        for (int i = 0; i < cups.Length; i++)
        {
            if (_highscore >= cups[i])
            {
                _cup = i;
            }
        }

        return _cup;
    }
}
