namespace ItemsStore
{
    /// <summary>
    /// Told the index of the page the catalogue now shows.
    /// </summary>
    public delegate void OnPageSelected(int page);
}
