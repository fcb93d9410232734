using UnityEngine;
using CylaLin;

public class RegionBasedGameObject : MonoBehaviour
{
	public RegionLanguage editorLanguage;
	public RegionGameObject[] objects;

	void Start()
	{
#if !UNITY_EDITOR
		ShowGameObjectByRegion(Region.GetRegionLanguage());
#else
		ShowGameObjectByRegion(editorLanguage);
#endif
	}

	void ShowGameObjectByRegion(RegionLanguage _language)
	{
		foreach (var regioner in objects)
		{
			regioner.gameObject.SetActive(false);
			if (regioner.language == _language)
				regioner.gameObject.SetActive(true);
		}
	}
}

[System.Serializable]
public class RegionGameObject
{
	public string name;
	public RegionLanguage language;
	public GameObject gameObject;
}
