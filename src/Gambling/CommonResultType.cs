/*
 * Outcome categories a gamble result can take, including an explicit none.
 */
namespace Gambling
{
	public enum CommonResultType
	{
		Duplicate,
		NewChicken,
		None
	}
}
