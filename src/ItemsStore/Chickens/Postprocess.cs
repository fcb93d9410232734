/*
 * Runs once the catalogue has been built. It selects the character currently in use and scrolls to
 * its page, then refreshes every tile's affordability alert from the coin balance.
 */
using ItemsStore;
using CylaLin;

using UnityEngine;

namespace ItemsStore.Chickens
{

    public class Postprocess : MonoBehaviour
    {
        public bool forceDebug;
        public Characters.UniqueCharacter debugCharacter;
    
        /// <summary>
        /// Must run after Catalogue.BuildPages, because both steps walk Catalogue.Instance.Pages.
        /// </summary>
        public void OnCatalogueCreated()
        {
            FocusStoreOnCurrentChicken();
            UpdateAvailability();
        }

        void FocusStoreOnCurrentChicken()
        {
            // debugCharacter is used when forceDebug is set, and also when no AvatarMessage
            // instance exists.
            Characters.UniqueCharacter cCharacter = debugCharacter;
            if (!forceDebug)
            {
                if (AvatarMessage.instance != null)
                {
				    cCharacter = AvatarMessage.instance.character;
                }
            }
            else
            { 
                Debug.Log ("ItemsStore: TURN OFF FORCE DEBUG");
            }

            SelectCharacter(cCharacter);
        }

        void SelectCharacter(Characters.UniqueCharacter character)
        {
            int pageIndex = 0;
            foreach (Page page in Catalogue.Instance.Pages)
            {
                foreach (PageItem pageItem in page.PageItems)
                {
                    // Every tile is cast to ChickenPageItem. The search stops at the first match;
                    // if no tile matches, nothing is selected and the page stays where it is.
                    if ((pageItem as ChickenPageItem).GetData().uniqCharacter == character)
                    {
                        // ForceSelect goes through Catalogue.OnItemPicked but does not raise
                        // onPageItemPicked. GotoPage then snaps straight to the page the swipe was
                        // heading for.
                        pageItem.ForceSelect();
                        Catalogue.Instance.GotoPage(pageIndex);
                        return;
                    }
                }

                pageIndex++;
            }
        }

        public void UpdateAvailability()
        {
            Debug.Log("update availability!!!!!!!!!!!!");
            // 800 coins is used when there is no CoinsStorage instance.
            int amountOfCoins = 800;
            if (CoinsStorage.instance != null)
            {
                amountOfCoins = CoinsStorage.instance.GetCoins();    
            }

            Debug.Log(amountOfCoins);
            foreach (Page page in Catalogue.Instance.Pages)
            {
                foreach (PageItem pageItem in page.PageItems)
                {
                    pageItem.UpdateAvailability(amountOfCoins);
                }
            }
        }
    }
}
