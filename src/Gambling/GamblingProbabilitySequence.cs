namespace Gambling
{
    public static class GamblingProbabilitySequence
    {
        /// <summary>
        /// Chance in percent that a draw gives a new chicken, by the number of characters gained so
        /// far; the last step holds for every later draw.
        /// </summary>
        public static int[] probabilities = { 35, 30, 25, 20, 17, 15, 12, 10 };
    }
}
