/*
 * Inspector-editable pairing of a material with shadow cast and receive flags.
 */
using UnityEngine;

[System.Serializable]
public class RendererQualityLevel
{
	public Material material;

	public bool castShadows;
	public bool recieveShadows;

}
