/*
 * Declares a delegate type that takes no parameters and returns nothing.
 */
namespace EverydayReward
{
    public delegate void ClientDelegate();
}
