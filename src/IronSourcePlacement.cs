/// <summary>
/// Holds a placement name, reward name and reward amount that are set only in the constructor and
/// read through getters, since the class has no setters.
/// </summary>
public class IronSourcePlacement 
{
    string rewardName;
    int rewardAmount;
    string placementName;

    public IronSourcePlacement(string placementName, string rewardName, int rewardAmount)
    {
        this.placementName = placementName;
        this.rewardName = rewardName;
        this.rewardAmount = rewardAmount;
    }

    public string getRewardName()
    {
        return rewardName;
    }
    public int getRewardAmount()
    {
        return rewardAmount;
    }
    public string getPlacementName()
    {
        return placementName;
    }
    public override string ToString()
    {
        // For placement "Main", reward "Coins" and amount 5 this returns "Main : Coins : 5".
        return placementName + " : " + rewardName + " : " + rewardAmount;
    }
}
