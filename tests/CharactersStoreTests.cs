using Characters;
using CylaLin;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class CharactersStoreTests
    {
        [Theory]
        [InlineData(CharacterRarity.Regular, 300)]
        [InlineData(CharacterRarity.Rare, 500)]
        [InlineData(CharacterRarity.Epic, 800)]
        public void TappingPurchaseShowsAndChargesThePriceOfTheRarity(CharacterRarity rarity, int price)
        {
            string data = TestData.NewFolder();
            Engine.Start(data);
            Serializer.Serialize(new CoinsSerializableData { value = (price + 50).ToString() }, data + "/coinsdata");

            GameObject itemInterfacePrefab = Engine.Prefab("Item Interface", go =>
            {
                CharacterStoreItemInterface itemInterface = go.AddComponent<CharacterStoreItemInterface>();
                itemInterface.purchaseForCoinsButton = new GameObject("Purchase Button");
                itemInterface.purchaseForCoinsButton.transform.SetParent(go.transform);
                itemInterface.purchaseForCoinsButton.AddComponent<BoxCollider>().size = new Vector3(2f, 2f, 2f);
                // The handler's name has a Cyrillic 'С' (CharacterStoreItemInterface.cs:18).
                itemInterface.purchaseForCoinsButton.AddComponent<Button3DEmpty>().onClick.AddListener(itemInterface.OnPurchaseFor\u0421oinsButton);
                itemInterface.tapAnimatedObject = new GameObject("Tap");
                itemInterface.tapAnimatedObject.transform.SetParent(go.transform);
                itemInterface.AcceptButtonAnimation = new GameObject("Accept Button");
                itemInterface.AcceptButtonAnimation.transform.SetParent(go.transform);
                GameObject priceLabel = new GameObject("Price");
                priceLabel.transform.SetParent(go.transform);
                itemInterface.coinsPriceLabel = priceLabel.AddComponent<TextMesh>();
                itemInterface.coinsPriceAlignment = priceLabel.AddComponent<AlignObjectWithTextMesh>();
                itemInterface.coinsPriceAlignment.textMesh = itemInterface.coinsPriceLabel;
                itemInterface.coinsPriceAlignment.alignedObject = itemInterface.tapAnimatedObject.transform;
            });
            GameObject kitPrefab = Engine.Prefab("Chicken Pale Kit", go =>
            {
                CharactersStoreKit kit = go.AddComponent<CharactersStoreKit>();
                kit.uniqCharacter = UniqueCharacter.ChickenPale;
                kit.characterRarity = rarity;
                kit.itemInterfacePrefab = itemInterfacePrefab;
                kit.itemMesh = go.AddComponent<MeshRenderer>();
                kit.shrinkGrowAnimation = go.AddComponent<Animation>();
                GameObject model = new GameObject("Model");
                model.transform.SetParent(go.transform);
                kit.characterTurnAnimation = model.AddComponent<Animation>();
            });

            Engine.RegisterScene("Characters Store", () =>
            {
                GameObject camera = new GameObject("Main Camera");
                camera.tag = "MainCamera";
                camera.transform.position = new Vector3(0f, 0f, -10f);
                camera.AddComponent<Camera>().orthographic = true;

                new GameObject("Coins Storage").AddComponent<CoinsStorage>();

                // Fields are set before Awake, as a scene file does.
                GameObject characters = new GameObject("Characters");
                characters.SetActive(false);
                characters.AddComponent<Storage>().characters = new[] { kitPrefab.GetComponent<CharactersStoreKit>() };
                characters.SetActive(true);

                CharactersStoreCoinsUI coinsUi = new GameObject("Coins UI").AddComponent<CharactersStoreCoinsUI>();
                coinsUi.label = coinsUi.gameObject.AddComponent<Text>();
                coinsUi.animatorComponent = coinsUi.gameObject.AddComponent<Animator>();

                SlidingStore slidingStore = new GameObject("Sliding Store").AddComponent<SlidingStore>();
                slidingStore.itemsSpacing = 5f;
                slidingStore.movingSpeed = 10f;

                GameObject buttonsManager = new GameObject("Buttons Manager");
                buttonsManager.AddComponent<Button3DManager>();
                GameObject swipesManager = new GameObject("Swipes Manager");
                ScreenInputManager swipes = swipesManager.AddComponent<ScreenInputManager>();
                swipes.onSwipeLeft.AddListener(slidingStore.GoRight);
                swipes.onSwipeRight.AddListener(slidingStore.GoLeft);

                CharactersStore store = new GameObject("Characters Store").AddComponent<CharactersStore>();
                store.coinsUiComponent = coinsUi;
                store.coinsUILabel = coinsUi.label;
                store.buttonsManager = buttonsManager;
                store.swipesManager = swipesManager;

                GameObject storage = new GameObject("Characters Storage");
                storage.SetActive(false);
                storage.AddComponent<CharactersStorage>().slidingStore = slidingStore;
                storage.SetActive(true);
            });
            Engine.Boot();
            Engine.Frame();

            TextMesh shownPrice = GameObject.Find("Price").GetComponent<TextMesh>();
            Assert.Equal(price.ToString(), shownPrice.text);

            Engine.Tap(Screen.width / 2f, Screen.height / 2f);
            Engine.Wait(1f);

            Assert.Equal("50", GameObject.Find("Coins UI").GetComponent<Text>().text);
            Assert.True(CharacterSerializableData.Load(Files.GetFilenameByConcreteResultType(UniqueCharacter.ChickenPale))._isPurchased);
            Assert.Empty(Engine.exceptions);
        }
    }
}
