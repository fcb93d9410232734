/*
 * Pairs one unique character with an integer probability value given at construction.
 */
namespace Gambling
{
	public class ConcreteResult
	{
		public Characters.UniqueCharacter _uniqCharacter;

		public int probability;

		public ConcreteResult(Characters.UniqueCharacter character, int _probability)
		{
			_uniqCharacter = character;
			probability = _probability;
		}
	}
}
