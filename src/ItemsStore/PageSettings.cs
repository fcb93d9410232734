/*
 * Grid size and tile factory shared by Catalogue and every Page. The two counts multiplied give
 * the number of items per page.
 */
namespace ItemsStore
{
    [System.Serializable]
    public class PageSettings
    {
        public PageItemFactory factory;
        public IntParameter horizontalItems;
        public IntParameter verticalItems;
    }

}
