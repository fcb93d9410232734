/*
 * Declares a delegate type that takes no parameters and returns nothing.
 */
namespace EverydayCollecting
{
    public delegate void EverydayCollectingDelegate();
}
