/*
 * The press and release hooks swap spriteRenderer's sprite between pressedSprite and
 * defaultSprite.
 */
using UnityEngine;
public class Button3DSwapSprite : Button3D
{
	[Header("Sprites")]
	public Sprite defaultSprite;
	public Sprite pressedSprite;
	/// <summary>
	/// This renderer must be assigned for either hook to work.
	/// </summary>
	public SpriteRenderer spriteRenderer;

	public override void PressingAction()
	{
		spriteRenderer.sprite = pressedSprite;
	}

	public override void ReleasingAction()
	{
		spriteRenderer.sprite = defaultSprite;
	}
}
