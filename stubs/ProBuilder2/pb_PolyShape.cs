// Stand-in for ProBuilder 2: the poly shape component (the game only names the type).
using UnityEngine;

namespace ProBuilder2.Common
{
    public class pb_PolyShape : MonoBehaviour
    {
    }
}
