/*
 * Fans each added point out to every background in its array, in array order. Awake keeps the
 * first instance as the static access point, and later instances leave it unchanged.
 */
using UnityEngine;
using ProceduralBackgrounds;

public class ProceduralBackgroundSystem : MonoBehaviour
{
    public static ProceduralBackgroundSystem instance;

    public ProceduralBackground[] backgrounds;

    void Awake()
    {
        if (instance == null)
            instance = this;
    }

    public void AddPoint(Vector3 _point)
    {
        for (int i = 0; i < backgrounds.Length; i++)
            backgrounds[i].AddPoint (_point);
    }
}
