/*
 * Simulates, many times over, collecting a set number of chickens, either by winning gambles or by
 * buying them with eggs earned from duplicates. It then logs the average number of games played,
 * chickens won and chickens bought. Each game asks the assigned module for a result at the current
 * probability index. That index advances after every chicken gained and is clamped to the last
 * entry of the shared probability table.
 */
using UnityEngine;

namespace Gambling
{
    public class GamblingAlgorithmTester : MonoBehaviour
    {
        public GamblingModule module;

        private void Start()
        {
            // Runs 100 simulations of collecting 19 chickens, earning 10 eggs per duplicate, with
            // each chicken costing 150 eggs.
            Test(100, 19, 10, 150);
        }

        private void Test(int iterations, int chickensAmount, int eggsForDuplicate, int averageChickenPrice)
        {
            int currentIteration = iterations;

            float avTotalGamesPlayed = 0;
            float avTotalChickensWinned = 0;
            float avTotalChickensPurchased = 0;

            while (currentIteration > 0)
            {
                currentIteration--;

                int currentProbabilityIndex = 0;
                int currentChickensAmount = chickensAmount;
                
                int totalGamesPlayed = 0;
                int totalEggsEarned = 0;
                int totalChickensWinned = 0;
                int totalChickensPurchased = 0;
                // Each pass ends once every chicken is gained; even if the module only ever
                // returns Duplicate, purchases still finish the pass, since 15 duplicates buy one
                // chicken at these settings.
                while (currentChickensAmount > 0)
                {
                    totalGamesPlayed++;
                    bool result = GetSingleGame(currentProbabilityIndex);

                    if (result)
                    {
                        currentProbabilityIndex++;
                        if (currentProbabilityIndex > GamblingProbabilitySequence.probabilities.Length - 1)
                            currentProbabilityIndex = GamblingProbabilitySequence.probabilities.Length - 1;

                        currentChickensAmount--;
                        totalChickensWinned++;
                    }
                    else
                    {
                        totalEggsEarned += eggsForDuplicate;
                        // Example: at 10 eggs per duplicate and a price of 150, the 15th duplicate
                        // brings the total to 150, buys a chicken and leaves 0 eggs.
                        if (totalEggsEarned >= averageChickenPrice)
                        {
                            totalChickensPurchased++;
                            totalEggsEarned -= averageChickenPrice;
                            currentChickensAmount--;
                            currentProbabilityIndex++;
                            if (currentProbabilityIndex > GamblingProbabilitySequence.probabilities.Length - 1)
                                currentProbabilityIndex = GamblingProbabilitySequence.probabilities.Length - 1;
                        }
                    }
                }

                avTotalGamesPlayed += totalGamesPlayed;
                avTotalChickensWinned += totalChickensWinned;
                avTotalChickensPurchased += totalChickensPurchased;
                
            }

            Debug.Log("average total games played: " + (avTotalGamesPlayed / iterations).ToString());
            Debug.Log("average chickens winned: " + (avTotalChickensWinned / iterations).ToString());
            Debug.Log("average chickens purchased: " + (avTotalChickensPurchased / iterations).ToString());
        }

        private bool GetSingleGame(int _probability)
        {
            // Any result other than Duplicate, including None, counts as a win.
            if (module.GetBasicResult(_probability) == CommonResultType.Duplicate)
                return false;

            return true;
        }
    }
}
