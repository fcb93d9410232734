/*
 * Keeps a persistent singleton for background and level colour maps. A later copy calls OnLoad on
 * the surviving instance and then destroys itself. The maps pair backgrounds[i] with
 * shadedTextures[i] on a shared index.
 */
using UnityEngine;
using CylaLin;
using CylaLin.Triggers;

public class ColorSwither : MonoBehaviour {

	public Material shadedLevelMaterial;

	private SpriteRenderer spriteOfBackground;

	public Sprite[] backgrounds;
	public Texture[] shadedTextures;

	public static ColorSwither instance;

	public int index = 0;
	public int interval;
	private int time = 0;

	private void Awake() {
		CreateSingletonInstance();
	}

	private void CreateSingletonInstance() {
		if ( instance == null ) {
			instance = this;
			DontDestroyOnLoad( gameObject );
			OnLoad();
			OnFirstLoad();
		} else {
			instance.OnLoad();
			DestroyImmediate( gameObject );
		}
	}

	public void OnLoad() {
	}

	private void OnFirstLoad() {
	}
	
	private void GetBackgroundSpriteRenderer() {
		// Finds the background by the object name "BG".
		GameObject objWIthBackground = GameObject.Find("BG");
		spriteOfBackground = objWIthBackground.GetComponent<SpriteRenderer>();
	}

	private void ChangeLevelColor() {
		AssignMaps();
		EvaluateTimer();
	}

	private void AssignMaps() {
		spriteOfBackground.sprite = backgrounds[index];
		shadedLevelMaterial.mainTexture = shadedTextures[index];

		++index;
		// Wraps on the shadedTextures length. With three textures the index goes 0, 1, 2, 0.
		if ( index >= shadedTextures.Length ) {
			index = 0;
		}
	}

	private void AssignHardcoreMaps() {
		spriteOfBackground.sprite = backgrounds [0];
		shadedLevelMaterial.mainTexture = shadedTextures [0];
	}

	private void EvaluateTimer() {
		++time;
		// The counter goes 1 up to interval and then resets: with interval 3 it reads 1, 2, 3, 0.
		if ( time > interval ) {
			time = 0;
		}
	}
}
