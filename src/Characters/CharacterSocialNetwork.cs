namespace Characters
{
    /// <summary>
    /// The network a social character is unlocked by following, instead of by coins.
    /// </summary>
    public enum CharacterSocialNetwork
    {
        Facebook,
        Instagram
    }
}
