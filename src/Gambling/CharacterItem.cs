/*
 * Describes one character as a gambling entry. Its rarity becomes a selection weight, and
 * SavePurchasing marks the character as purchased in that character's own data file.
 */
using CylaLin;

namespace Gambling
{
	public class CharacterItem
	{
		public Characters.UniqueCharacter concreteResultType;
		public bool isOwned;
		public float probability;
		public string filename;

		public CharacterItem(Characters.UniqueCharacter _uniqCharacter, bool _isOwned, Characters.CharacterRarity _rarity, string _filename)
		{
			this.concreteResultType = _uniqCharacter;
			this.isOwned = _isOwned;
			this.probability = GetWeightFromRarityType(_rarity);
			this.filename = _filename;
		}

		/// <summary>
		/// The weights are relative, so a Regular entry weighs 15 times an Epic one and 3.75 times
		/// a Rare one; any other rarity gets 0.
		/// </summary>
		private int GetWeightFromRarityType(Characters.CharacterRarity _rarity)
		{
			switch (_rarity)
			{
				case Characters.CharacterRarity.Regular:
					return 15;
				case Characters.CharacterRarity.Rare:
					return 4;
				case Characters.CharacterRarity.Epic:
					return 1;
			}

			return 0;
		}

		public void SavePurchasing()
		{
			CharacterSerializableData serializableData = CharacterSerializableData.Load(this.filename);
			// When loading gives null, a new record is created so the purchase flag is still
			// saved.
			if (serializableData == null)
			{
				serializableData = new CharacterSerializableData();
			}
			serializableData._isPurchased = true;
			CharacterSerializableData.Save(serializableData, this.filename);
		}
	}
}
