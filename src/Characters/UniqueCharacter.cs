namespace Characters
{
    /// <summary>
    /// Every character of the game. Saved and inspector values hold the number, so the order is
    /// fixed.
    /// </summary>
    public enum UniqueCharacter
    {
        ChickenClassic,
        ChickenPale,
        ChickenZelda,
        ChickenHuman,
        ChickenSuperman,
        ChickenCop,
        ChickenBlondy,
        ChickenDumb,
        ChickenHypno,
        ChickenBatman,
        ChickenDevil,
        ChickenDrakula,
        ChickenGreenish,
        ChickenKid,
        ChickenPinhead,
        ChickenPinky,
        ChickenPumpkin,
        ChickenRambo,
        ChickenRotten,
        ChickenUfo
    }
}
