/*
 * Exercises the kitchen and pet shop screens through taps and drags. Treats come from an
 * ItemManager's owned list, are chosen with Select and are fed by dragging onto the cat. The bowl
 * feeds standard food and counts down a state that the vet's ad refills. Buy and shop buttons load
 * scenes. The other tests flip pet shop panels, collar and glasses choices, and navigation
 * buttons, reading the active scene name after each load.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class KitchenTests : Play
{
    /// <summary>
    /// A press at one world point, a move to another and a release, one frame each; equal points
    /// make a tap.
    /// </summary>
    static void Swipe(float x, float y, float toX = 0, float toY = 0)
    {
        Mouse(x, y, true);
        Frames();
        Mouse(toX, toY, true);
        Frames();
        Mouse(toX, toY, false);
        Frames();
    }

    /// <summary>
    /// Runs a scene-changing action, steps one frame so the load takes effect, and reports the
    /// active scene name.
    /// </summary>
    static string Load(System.Action load) { load(); Frames(); return SceneManager.GetActiveScene().name; }

    /// <summary>
    /// A tappable world sprite: collider for hits, renderer for the shown image and SpriteButton
    /// for clicks.
    /// </summary>
    GameObject Sprite(string name, float x, float y)
    {
        var go = New(name, x, y);
        Add<BoxCollider2D>(go);
        Add<SpriteRenderer>(go);
        Add<SpriteButton>(go);
        return go;
    }

    [Fact]
    public void TreatsAndBowlFeedCatVetAdRefillsBuyOpensShop()
    {
        MainCamera();
        Add<GraphicRaycaster>(New("Canvas"));
        Add<ButtonControl>(New("ButtonControl"), b => b.PatiPuanAlPanel = New("Pati"));
        var cat = New("WhiteCat", tag: "Player");
        Add<BoxCollider2D>(cat);
        var animator = Add<Animator>(cat);
        Add<WhiteCatController>(cat);
        var (treat, food, actions) = (Float(), Float(), Actions());
        // Each item gets a fresh sprite so assertions can tell items apart by reference.
        ItemInfo Item(float amount) => Asset<ItemInfo>(i => (i.sprite, i.amount) = (new Sprite(), amount));
        // Two owned treats worth 5 and 7.
        var owned = new[] { Item(5), Item(7) };
        var items = Asset<ItemManager>(m => m.OwnedFoods.AddRange(owned));
        var fpf = Add<FeedPrizeFood>(Sprite("Treat", 3, 0), f => (f.foodTreat, f.itemManager, f.actionManager) = (treat, items, actions));
        Add<Drag>(fpf.gameObject);
        var buy = Sprite("Buy", 0, -3);
        Add<PrizeFoodBuyButton>(buy);
        var select = Sprite("Select", 3, -3);
        Add<SelectTreat>(select, s => (s.buyButton, s.fpf, s.itemManager) = (buy, fpf, items));
        var bowl = Sprite("Bowl", -3, 0);
        Add<Drag>(bowl);
        var fsf = Add<FeedStandardFood>(bowl, f => (f.state, f.foodStandard, f.actionManager) = (Int(1), food, actions));
        var (vet, earn, sponsored, ads) = (Sprite("Vet", -3, -3), New("Earn"), New("Sponsored"), Ads());
        var vetFood = Add<VeterinerFood>(vet, v => (v.fsf, v.adsManager, v.earnStandartFoodPanel, v.StandartFoodSponsoredPanel, v.standardFoodTimestamp, v.actionManager) = (fsf, ads, earn, sponsored, Asset<DoubleVariable>(), actions));
        var vetButton = Add<VeterinerFoodButton>(vet, v => (v.fsf, v.adsManager, v.earnStandartFoodPanel, v.StandartFoodSponsoredPanel, v.actionManager) = (fsf, ads, earn, sponsored, actions));
        Wake();
        Frames();
        var shown = fpf.GetComponent<SpriteRenderer>();
        // Tapping Select at (3, −3) switches the treat to the second owned item.
        Swipe(3, -3, 3, -3);
        Assert.Equal(owned[1].sprite, shown.sprite);
        // Tapping the treat in place sets both FoodOnDrag and FoodOnDrop on the cat's animator.
        Swipe(3, 0, 3, 0);
        Assert.True(animator.GetBool("FoodOnDrag") && animator.GetBool("FoodOnDrop"));
        Swipe(3, 0);
        // Dragging the treat onto the cat feeds the chosen 7-point item, removes it from
        // OwnedFoods and shows the remaining first item.
        Assert.True(animator.GetBool("FoodOnDropInMouth") && treat == 7 && shown.sprite == owned[0].sprite && items.OwnedFoods.Count == 1);

        // After two bowl drops the state is 0 and food is 15.
        Swipe(-3, 0); Swipe(-3, 0);
        Assert.Equal(new[] { 0f, 15 }, new[] { fsf.state.Value, food.Value });
        // With the bowl at state 0, the vet's ad sets state to 4, stamps a positive timestamp and
        // shows the sponsored panel rather than the earn panel.
        vetFood.LoadAd();
        Assert.True(fsf.state == 4 && vetFood.standardFoodTimestamp > 0 && sponsored.activeSelf && !earn.activeSelf);
        Swipe(-3, 0);
        vetButton.LoadAd();
        // After a further drop and the vet button's ad, state is back at 4 and food totals 30.
        Assert.Equal(new[] { 4f, 30 }, new[] { fsf.state.Value, food.Value });

        Swipe(3, 0);
        // Feeding the last treat (5) brings treat to 12; with nothing owned, Buy shows while the
        // treat and Select's renderer hide.
        Assert.True(treat == 12 && buy.activeSelf && !fpf.gameObject.activeSelf && !select.GetComponent<SpriteRenderer>().enabled);
        // Tapping Buy at (0, −3) loads the pet shop kitchen.
        Assert.Equal("PetShop-Kitchen", Load(() => Swipe(0, -3, 0, -3)));
    }

    [Fact]
    public void StoreAndPetShopsSwitchAndLoad()
    {
        var collar = Add<SpriteRenderer>(New("Tasma"));
        var store = Add<RoomGameStore>(New("Store"), s => (s.tasma, s.gozluk, s.fiyat) = (collar.gameObject, New("Gozluk"), Add<Text>(New("Fiyat"))));
        var bath = Add<PetshopRoomBath>(New("Bath"), b => (b.sampuanPanel, b.tarakPanel, b.CurrentPanelName) = (New("Sampuan"), New("Tarak"), Add<Text>(New("Name"))));
        var game = Add<PetshopRoomGame>(New("Game"), g => (g.tirmalamaPanel, g.tarakPanel, g.CurrentPanelName) = (New("Tirmalama"), New("Tarak"), Add<Text>(New("Name"))));
        var kitchen = Add<PetshopRoomKitchen>(New("Kitchen"));
        var shop = Add<ButtonControlShop>(New("Shop"), s => s.sceneNumber = "PetShop-Store");
        Wake();
        Frames();
        // A snapshot of both shops' comb panel flag and panel title.
        string Shop() => $"{bath.tarakPanel.activeSelf} {bath.CurrentPanelName.text} {game.tarakPanel.activeSelf} {game.CurrentPanelName.text}";
        var start = Shop();
        bath.SelectTarak(); game.SelectTarak();
        Assert.Equal("True Tarama Tarağı True Tarama Tarağı", Shop());
        bath.SelectSampuan(); game.SelectTirmalama();
        // start must equal the Şampuan/Tırmalama state, so both shops open on their non-comb
        // panel, and selecting back restores it.
        Assert.Equal(new[] { "False Şampuan False Tırmalama Tahtası", start }, new[] { start, Shop() });
        string Collar() { store.TasmayiDegistir(); return $"{collar.sprite.name} {store.fiyat.text}"; }
        // Each call switches collar sprite and price: CatCollar2 at 350, then back to CatCollar1
        // at 250.
        Assert.Equal(new[] { "CatCollar2 350", "CatCollar1 250" }, new[] { Collar(), Collar() });
        store.Gozluk();
        // Glasses start active; each Gozluk call flips them.
        Assert.False(store.gozluk.activeSelf);
        store.Gozluk();
        Assert.True(store.gozluk.activeSelf);
        Assert.Equal(new[] { "RoomGame", "RoomBath", "RoomGame", "RoomKitchen", "PetShop-Store" },
            new[] { Load(store.LoadRoomGameScene), Load(bath.LoadRoomGameScene), Load(game.LoadRoomGameScene), Load(kitchen.LoadKitchenScene), Load(shop.ChangeScene) });
    }

    [Fact]
    public void ButtonsTogglePanelsAndLoadScenes()
    {
        // Level1 lets LevelListPanel find the button for level 1 when it wakes.
        Add<Image>(New("Level1"));
        var back = Add<BackToMainScene>(New("Back"));
        var list = Add<LevelListPanel>(New("LevelList"), l => l.level = Int(1));
        var pati = New("Pati");
        var b = Add<ButtonControl>(New("ButtonControl"), c => (c.PatiPuanAlPanel, c.sceneName) = (pati, "Profile"));
        Wake();
        Frames();
        bool Toggle() { b.PatiPuanAlControl(); return pati.activeSelf; }
        // Pati starts hidden and each PatiPuanAlControl call flips it.
        Assert.Equal(new[] { false, true, false }, new[] { pati.activeSelf, Toggle(), Toggle() });
        Assert.Equal(new[] { "Profile", "RoomGame", "LevelList", "RoomGame" },
            new[] { Load(b.ChangeScene), Load(back.LoadMainScene), Load(b.LevelListScene), Load(list.LoadRoomGame) });
    }
}
