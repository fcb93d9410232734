/*
 * Declares a delegate type that takes no parameters and returns nothing.
 */
namespace LevelsSelectingMenu
{
    public delegate void ItemButtonDelegate();
}
