namespace Characters
{
    /// <summary>
    /// Names of the per-character save files (CharacterSerializableData), relative to
    /// Application.persistentDataPath.
    /// </summary>
    public static class Files
    {
        public static string GetFilenameByConcreteResultType(UniqueCharacter _character)
        {
            return "character_" + _character.ToString();
        }
    }
}
