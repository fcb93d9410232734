// Stand-in for ProBuilder 2: the default material given to new faces.
using UnityEngine;

namespace ProBuilder2.Common
{
    public static class pb_Constant
    {
        static Material defaultMaterial;

        public static Material DefaultMaterial
        {
            get
            {
                if (defaultMaterial == null)
                {
                    defaultMaterial = new Material();
                    defaultMaterial.name = "Default_Prototype";
                }
                return defaultMaterial;
            }
        }
    }
}
