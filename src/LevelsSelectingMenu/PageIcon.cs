/*
 * Switches a page icon between its default and selected look by activating one of two child
 * objects. The flag starts false, so a Deselect before any Select leaves both objects as the
 * prefab set them.
 */
using UnityEngine;

namespace LevelsSelectingMenu
{
    public class PageIcon : MonoBehaviour
    {
        public GameObject defaultIconObject;
        public GameObject selectedIconObject;

        bool isSelected;

        public void Select()
        {
            if (!isSelected)
            {
                isSelected = true;
                defaultIconObject.SetActive(false);
                selectedIconObject.SetActive(true);
            }
        }

        public void Deselect()
        {
            if (isSelected)
            {
                isSelected = false;
                defaultIconObject.SetActive(true);
                selectedIconObject.SetActive(false);
            }
        }
    }
}
