// The levels menu (LevelsMenu) and the level stores' cards.
namespace Host
{
    using System;
    using System.Linq;
    using CylaLin;
    using LevelsSelectingMenu;
    using UnityEngine;
    using UnityEngine.Events;
    using UnityEngine.UI;

    public static partial class Prefabs
    {
        /// <summary>The levels menu canvas; its opening clip ends in OnFadedIn, "hide" in OnFadedOut.</summary>
        public static GameObject levelsSelectingMenu => Make("Levels Selecting Menu", root =>
        {
            // Because the property is expression-bodied, every read runs Make and this builder
            // again, so each caller gets a menu object of its own.
            root.AddComponent<RectTransform>();
            root.AddComponent<Canvas>();
            LevelsMenu menu = root.AddComponent<LevelsMenu>();
            // Level items are spaced 100 apart and page icons 40 apart, in the canvas's units.
            menu.levelItemsSpacing = 100f;
            menu.pageIconsSpacing = 40f;
            // The arcade switch is the shared BoolParameter asset named isArcadeEnabled, the same
            // name the chickens catalogue reads, so both follow one setting.
            menu.isArcadeEnabled = Asset<BoolParameter>("isArcadeEnabled");
            menu.backgroundImage = Child(root, "Background").AddComponent<Image>();
            menu.animatorComponent = root.AddComponent<Animator>();
            menu.pagesPivot = Child(root, "Pages").AddComponent<RectTransform>();
            menu.iconsPivot = Child(root, "Page Icons").AddComponent<RectTransform>();
            // Next and Previous keep their GameObjects in the menu, while Close is wired to
            // OnCloseButton but not stored.
            menu.buttonNext = Button(root, "Next Page", menu.OnNextButton).gameObject;
            menu.buttonPrevious = Button(root, "Previous Page", menu.OnPreviousButton).gameObject;
            Button(root, "Close", menu.OnCloseButton);
            menu.labelOfStarsStatistics = Label(root, "Stars");
            // Pages use white while unlocked and black while locked.
            menu.pageColorDefault = Color.white;
            menu.pageColorLocked = Color.black;
            // LevelItem is handed over as the builder, so every level item made from this prefab
            // carries the setup in LevelItem.
            menu.levelItemPrefab = Engine.Prefab("Level Item", LevelItem);
            menu.pageItemPrefab = Engine.Prefab("Page", page =>
            {
                page.AddComponent<RectTransform>();
                // The chained assignment gives the Title label both to TextFontException and to
                // PageRepresentation, so both work on one text component.
                TextFontException fonts = page.AddComponent<TextFontException>();
                page.AddComponent<PageRepresentation>().label = fonts.textComponent = Label(page, "Title");
                // Only Russian and EasyChinese get a font of their own, Cyrillic and Chinese;
                // every other language keeps the label's font.
                fonts.exceptions = new[]
                {
                    new FontException { language = RegionLanguage.Russian, font = new Font { name = "Cyrillic" } },
                    new FontException { language = RegionLanguage.EasyChinese, font = new Font { name = "Chinese" } }
                };
            });
            menu.pageIconPrefab = Engine.Prefab("Page Icon", icon => PageIcon(icon));
            // The locked icon is the normal page icon with its Default child renamed Lock; that
            // rename is the lambda's only extra effect.
            menu.pageIconLockedPrefab = Engine.Prefab("Page Icon Locked", icon => PageIcon(icon).defaultIconObject.name = "Lock");
            // OnFadedIn is called from CallEventOnStart's onStart when the menu starts, while
            // OnFadedOut is attached as an event of the hide clip, so the fade-out handler waits
            // for that clip.
            root.AddComponent<CallEventOnStart>().onStart.AddListener(menu.OnFadedIn);
            Engine.AttachAnimationEvent(root, "hide", "OnFadedOut");
        });

        static void LevelItem(GameObject root)
        {
            // Builds one level button; the Button on the same object sends its clicks to the
            // item's OnButton.
            ItemRepresentation item = root.AddComponent<ItemRepresentation>();
            item.rectTransform = root.AddComponent<RectTransform>();
            item.baseImage = root.AddComponent<Image>();
            root.AddComponent<Button>().onClick.AddListener(item.OnButton);
            item.label = Label(root, "Label");
            item.starsPivot = Child(root, "Stars");
            // There are always three stars, indexed 0 to 2, each an Image under starsPivot; the
            // pivot and the lock start hidden.
            item.stars = new Image[3];
            for (int i = 0; i < 3; i++) item.stars[i] = Child(item.starsPivot, "Star").AddComponent<Image>();
            item.starsPivot.SetActive(false);
            item.lockSprite = Child(root, "Lock");
            item.lockSprite.SetActive(false);
            // Cell colours: green when complete, white when unlocked, black when locked; stars are
            // black when empty and yellow when filled.
            item.baseColorComplete = Color.green;
            item.baseColorUnlocked = Color.white;
            item.baseColorLocked = Color.black;
            item.starColorEmpty = Color.black;
            item.starColorFilled = Color.yellow;
        }

        static PageIcon PageIcon(GameObject root)
        {
            // The Default child stays visible while Selected starts hidden; the returned icon lets
            // the caller change its parts, as the locked icon does by renaming Default.
            root.AddComponent<RectTransform>();
            PageIcon icon = root.AddComponent<PageIcon>();
            icon.defaultIconObject = Child(root, "Default");
            icon.selectedIconObject = Child(root, "Selected");
            icon.selectedIconObject.SetActive(false);
            return icon;
        }

        /// <summary>The card prefab that a levels store's LevelsStoreInstantiator.prefabOfItem gets:
        /// tapping the card selects it; the selected card shows Play, or Buy while it is for sale.</summary>
        public static GameObject prefabOfItem(LevelsType type) => Make(type + " Level Card", root =>
        {
            // The card's tap area is 2 by 1.6 by 0.2; the Play and Buy buttons below get smaller
            // colliders of their own.
            root.AddComponent<BoxCollider>().size = new Vector3(2f, 1.6f, 0.2f);
            // Arcade gets an ArcadeLevelsStoreItem and every other type, Passable or Hardcore, a
            // PassableLevelsStoreItem; the cast gives the conditional a common type.
            AbstractLevelsStoreItem card = type == LevelsType.Arcade
                ? root.AddComponent<ArcadeLevelsStoreItem>() : (AbstractLevelsStoreItem)root.AddComponent<PassableLevelsStoreItem>();
            Animation animation = root.AddComponent<Animation>();
            GameObject shown = Child(root, "Default"), selected = Child(shown, "Selected");
            GameObject sale = Child(root, "Purchasing"), saleSelected = Child(sale, "Selected");
            TextMesh price = Child(sale, "Price").AddComponent<TextMesh>();
            AlignObjectWithTextMesh align = sale.AddComponent<AlignObjectWithTextMesh>();
            align.textMesh = price;
            align.alignedObject = Child(sale, "Coin").transform;
            // One Animation serves as both the idle and the select animation.
            Set(card, "idleAnimationComponent", animation);
            Set(card, "selectAnimationComponent", animation);
            Set(card, "defaultGraphics", shown);
            Set(card, "defaultSelectedGraphics", selected);
            Set(card, "defaultUnselectedGraphics", Child(shown, "Unselected"));
            Set(card, "lockedGraphics", Child(root, "Locked"));
            Set(card, "purchasingGraphics", sale);
            Set(card, "purchasingSelectedGraphics", saleSelected);
            Set(card, "purchasingUnselectedGraphics", Child(sale, "Unselected"));
            // Set returns the value it stored, so the New object can be hidden in the same
            // statement.
            Set(card, "newIcnObject", Child(root, "New")).SetActive(false);
            Set(card, "labelNumber", Child(root, "Number").AddComponent<TextMesh>());
            Set(card, "labelName", Child(shown, "Name").AddComponent<TextMesh>());
            Set(card, "labelPrice", price);
            Set(card, "labelPriceAlignmentComponent", align);
            // Both Selected children start hidden, so a fresh card shows its unselected graphics.
            selected.SetActive(false);
            saleSelected.SetActive(false);
            if (card is ArcadeLevelsStoreItem arcade)
            {
                // Arcade cards get a Highscore group whose Cup sprite is kept aligned with the
                // Score text by AlignWithTextMeshTwoPoint.
                GameObject score = Child(shown, "Highscore");
                arcade.highscoreAlignment = score.AddComponent<AlignWithTextMeshTwoPoint>();
                arcade.highscoreAlignment.textMesh = arcade.labelScore = Child(score, "Score").AddComponent<TextMesh>();
                arcade.cupSpriteRenderer = Child(score, "Cup").AddComponent<SpriteRenderer>();
                arcade.highscoreAlignment.alignedObject = arcade.cupSpriteRenderer.transform;
                // The index overload of Select makes one sprite per entry of
                // ArcadeCupSequence.cups, named by position, so three entries give Cup 0, Cup 1
                // and Cup 2; the threshold value itself is not used.
                arcade.cupSprites = ArcadeCupSequence.cups.Select((threshold, cup) => new Sprite { name = "Cup " + cup }).ToArray();
            }
            else if (card is PassableLevelsStoreItem passable)
            {
                // isHardLevelItem is true only for Hardcore; Passable cards leave it false.
                passable.isHardLevelItem = type == LevelsType.Hardcore;
                passable.crownObject = Child(shown, "Crown");
                passable.crownObject.SetActive(false);
                // Three star renderers, indexed 0 to 2, switch between the empty and filled
                // sprites set below; the crown starts hidden.
                passable.stars = new SpriteRenderer[3];
                for (int i = 0; i < 3; i++) passable.stars[i] = Child(shown, "Star").AddComponent<SpriteRenderer>();
                passable.emptyStarSprite = new Sprite { name = "Empty Star" };
                passable.starSprite = new Sprite { name = "Star" };
            }
            // A tap anywhere on the card's collider calls the card's SelectWithTap, found by name
            // through Action.
            root.AddComponent<Button3DEmpty>().onClick.AddListener(Action(card, "SelectWithTap"));
            // Play lives under the default Selected child and Buy under the purchasing Selected
            // child, so each button shows only together with the graphics it sits in.
            foreach (Button3DEmpty button in new[] { Button3D(selected, "Play", Action(card, "OnPlayButton")), Button3D(saleSelected, "Buy", Action(card, "OnPurchaseButton")) })
            {
                // Both buttons sit 0.4 below the card's centre and 0.2 toward negative z, with 1.2
                // by 0.6 by 0.2 colliders.
                button.transform.localPosition = new Vector3(0f, -0.4f, -0.2f);
                button.GetComponent<BoxCollider>().size = new Vector3(1.2f, 0.6f, 0.2f);
            }
        });

        /// <summary>Sets a card's inspector field that both card types have.</summary>
        static T Set<T>(Component target, string field, T value)
        {
            // Type.GetField with only a name finds public fields, looked up on the card's runtime
            // type; a name with no such field gives null and SetValue then throws
            // NullReferenceException, and a value of the wrong type makes SetValue throw
            // ArgumentException.
            target.GetType().GetField(field).SetValue(target, value);
            return value;
        }

        /// <summary>The target's public handler of that name, as a button's listener.</summary>
        static UnityAction Action(Component target, string method)
        {
            // CreateDelegate binds the named method on the target; a name with no matching
            // parameterless void method throws ArgumentException, so a misspelled handler fails
            // while the card is built rather than at the first click.
            return (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), target, method);
        }
    }
}
