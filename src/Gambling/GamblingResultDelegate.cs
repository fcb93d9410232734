/*
 * A callback type that receives a CommonResultType and a UniqueCharacter and returns nothing.
 */
namespace Gambling
{
    public delegate void GamblingResultDelegate(CommonResultType _commonResultType, Characters.UniqueCharacter _uniqCharacter);
}
