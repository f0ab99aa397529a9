/*
 * Five tests cover room behaviour: bars that follow float variables, the bedroom lamp that toggles
 * sleep, petting and brushing that raise happiness, the toilet refill timer and the vet ad. Each
 * test builds its objects with the Play helpers and calls Wake. It then drives frames, mouse input
 * or direct method calls and checks variable values, active states and animator flags.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class RoomsTests : Play
{
    [Fact]
    public void StatusBarsFollowTheirVariables()
    {
        var (happy, sleep) = (Float(50), Float(35));
        var fill = Add<Image>(New("HappyBar"));
        Add<FloatToImageFill>(fill.gameObject, f => f.variable = happy);
        var slider = Add<Slider>(New("SleepBar"));
        Add<FloatToSlider>(slider.gameObject, s => { s.variable = sleep; s.min.ConstantValue = 10; s.max.ConstantValue = 60; s.continuous = true; });
        Wake();
        // Happiness 50 gives a fill of 0.5. The slider takes min 10 and max 60 from its constants,
        // and its value starts at the variable's 35.
        Assert.Equal(new[] { 0.5f, 10, 60, 35 }, new[] { fill.fillAmount, slider.minValue, slider.maxValue, slider.value });
        happy.Value = 150;
        sleep.Value = 50;
        // Raising happiness to 150 sets the fill to 1 at once. The continuous slider still shows
        // 35 until a frame has passed, then shows 50.
        Assert.Equal(new[] { 1f, 35 }, new[] { fill.fillAmount, slider.value });
        Frames();
        Assert.Equal(50f, slider.value);
        // While the image's object is inactive, setting happiness to 80 leaves the fill at 1. Once
        // the object is active again, setting 20 gives 0.2 at once.
        fill.gameObject.SetActive(false);
        happy.Value = 80;
        Assert.Equal(1f, fill.fillAmount);
        fill.gameObject.SetActive(true);
        happy.Value = 20;
        Assert.Equal(0.2f, fill.fillAmount);
    }

    [Fact]
    public void ClickingTheLampPutsTheCatToSleepFillsTheBarAndWakesItAndTheAdFillsSleep()
    {
        // The sleeping flag, the sleep status (starting at 10), the sleep start timestamp and the
        // actions object are created once. Both room builds share them, so the second build starts
        // from the state the first one left.
        var (sleeping, sleep, start, actions) = (Bool(), Float(10), Asset<DoubleVariable>(), Actions());
        GameObject cat = null, z = null, dark = null, shadow = null, panel = null;
        (Animator animator, BedRoomLights lights, RoomBedController room) = (null, null, null);
        // Room builds the bedroom: a camera and raycaster canvas, the cat with its animator, four
        // sleep-related objects, and a lamp at x=3 with a collider, a SpriteButton and a
        // BedRoomLights holding every reference. It also adds the sleep and bed controllers. It is
        // called again after a scene load.
        void Room()
        {
            MainCamera();
            Add<GraphicRaycaster>(New("Canvas"));
            cat = New("WhiteCat");
            animator = Add<Animator>(cat);
            (z, dark, shadow, panel) = (New("SleepZParticleSystem"), New("DarkShadow"), New("Shadow"), New("SleepPotionPanel"));
            var lamp = New("Lamp", 3, 0);
            Add<BoxCollider2D>(lamp);
            Add<SpriteButton>(lamp);
            lights = Add<BedRoomLights>(lamp, l =>
            {
                (l.darkShadow, l.zParticleSystem, l.shadow, l.catAnimator) = (dark, z, shadow, animator);
                (l.statusSleep, l.isSleeping, l.sleepStartTimestamp, l.actionManager) = (sleep, sleeping, start, actions);
            });
            Add<SleepController>(New("SleepController"), s => { s.isSleeping = sleeping; s.cat = cat; });
            room = Add<RoomBedController>(New("RoomBedController"), r => { r.sleepPotionPanel = panel; r.sleepVariable = sleep; r.adsManager = Ads(); r.actionManager = actions; });
            Wake();
            Frames();
        }
        Room();
        // Click presses at x and releases over the lamp at x=3, with one frame after each step. A
        // press that starts at 0, away from the lamp, leaves the cat awake.
        void Click(float x) { Mouse(x, 0, true); Frames(); Mouse(3, 0, false); Frames(); }
        // Awake is true only in the lights-on state: lights and the Light flag on, cat and shadow
        // shown, Z particles and dark shadow hidden.
        bool Awake() => lights.roomLights && animator.GetBool("Light") && cat.activeSelf && shadow.activeSelf && !z.activeSelf && !dark.activeSelf;
        Assert.True(Awake());

        Click(0);
        Assert.False(sleeping.Value);
        Click(3);
        Assert.True(sleeping.Value && start.Value > 0 && !lights.roomLights && !animator.GetBool("Light") && !cat.activeSelf && !shadow.activeSelf && z.activeSelf && dark.activeSelf);
        // Moving the start timestamp back by 50 makes the next frame raise sleep from 10 into the
        // 15–100 range. Twenty more frames bring it to exactly 100.
        start.Value -= 50;
        Frames();
        Assert.InRange(sleep.Value, 15f, 100f);
        Frames(20);
        Assert.Equal(100f, sleep.Value);
        Click(3);
        Assert.True(!sleeping.Value && Awake());

        room.CloseSleepPotionPanel();
        Assert.False(panel.activeSelf);
        room.OpenSleepPotionPanel();
        Assert.True(panel.activeSelf);
        // LoadAd hides the panel and sets sleep to 200, above the 100 that sleeping alone reached.
        room.LoadAd();
        Assert.True(!panel.activeSelf && sleep.Value == 200);

        // The room is rebuilt after loading RoomGame, with the same variables. The cat is awake
        // again, and one lamp click still puts it to sleep.
        SceneManager.LoadScene("RoomGame");
        Frames();
        Room();
        Click(3);
        Assert.True(sleeping.Value && !cat.activeSelf && z.activeSelf && dark.activeSelf && !lights.roomLights);
    }

    [Fact]
    public void PettingAndBrushingTheCatRaiseHappinessAndTheAdOpensTheMiniGames()
    {
        MainCamera();
        var cat = New("WhiteCat", tag: "Player");
        var catCollider = Add<BoxCollider2D>(cat, c => c.size = new Vector2(2, 2));
        var animator = Add<Animator>(cat);
        var (happy, actions) = (Float(10), Actions());
        var brush = New("Firca", 3, 0);
        Add<BoxCollider2D>(brush);
        var sprite = Add<SpriteRenderer>(brush);
        Add<Drag>(brush);
        Add<FircalaGameRoom>(brush, f => { f.catAnimator = animator; f.statusHappy = happy; f.actionManager = actions; });
        var (games, low) = (New("MiniGamesPanel"), New("LowEnergyPanel"));
        var room = Add<RoomGameController>(New("RoomGameController"), r => { r.miniGamesPanel = games; r.lowEnergyPanel = low; r.happyVariable = happy; r.adsManager = Ads(); r.actionManager = actions; });
        Wake();
        games.SetActive(false);
        low.SetActive(false);
        Frames();

        // A press held at x=-3 misses the cat, so happiness stays at 10. Holding over the cat for
        // 60 frames raises it to 20 and sets HavluOnDragStart, which clears on release.
        Mouse(-3, 0, true);
        Frames(60);
        Assert.Equal(10f, happy.Value);
        Mouse(0, 0, true);
        Frames(60);
        Assert.Equal(20f, happy.Value, 3);
        Assert.True(animator.GetBool("HavluOnDragStart"));
        Mouse(0, 0, false);
        Frames();
        Assert.False(animator.GetBool("HavluOnDragStart"));

        // The press starts on the brush at x=3 and is dragged to the cat while OnTriggerStay2D is
        // sent 30 times. That adds 5 happiness and shows the GameRoomFircaTers sprite. Releasing
        // brings back GameRoomFircaDuz and returns the brush to (3,0).
        Mouse(3, 0, true);
        Frames();
        Mouse(0, 0, true);
        for (int i = 0; i < 30; i++)
        {
            Frames();
            brush.SendMessage("OnTriggerStay2D", catCollider);
        }
        Assert.Equal(25f, happy.Value, 3);
        Assert.Equal("GameRoomFircaTers", sprite.sprite.name);
        Mouse(0, 0, false);
        Frames();
        Assert.Equal("GameRoomFircaDuz", sprite.sprite.name);
        Assert.Equal(new Vector3(3, 0, 0), brush.transform.position);

        // At 25 happiness the minigames panel opens, but at 20 the low-energy panel opens instead.
        // LoadAd then swaps the two panels and adds 100 happiness.
        room.OpenMiniGamesPanel();
        Assert.True(games.activeSelf && !low.activeSelf);
        room.CloseMiniGamesPanel();
        happy.Value = 20;
        room.OpenMiniGamesPanel();
        Assert.True(low.activeSelf && !games.activeSelf);
        room.LoadAd();
        Assert.True(!low.activeSelf && games.activeSelf && happy.Value == 120);
    }

    [Fact]
    public void TheToiletRefillsALowStatusOnceTheWaitIsOverAndShowsTheMess()
    {
        var status = Float(10);
        var animator = Add<Animator>(New("WhiteCat"));
        // The wait time is 1. The refill to 100 comes somewhere between frame 30 and frame 61, and
        // the IsThereShit flag is cleared then.
        Add<ToiletRoomController>(New("ToiletRoomController"), t => { t.waitTime = 1; t.toiletStatus = status; t.actionManager = Actions(); t.catAnimator = animator; });
        Wake();
        Frames(30);
        Assert.True(status.Value == 10 && animator.GetBool("IsThereShit"));
        Frames(31);
        Assert.True(status.Value == 100 && !animator.GetBool("IsThereShit"));
        // Setting the status back to 50 brings the flag back on the next frame without refilling.
        status.Value = 50;
        Frames();
        Assert.True(status.Value == 50 && animator.GetBool("IsThereShit"));
    }

    [Fact]
    public void TheVetAdOpensTheCheckAndHidesItsButtonForTheInterval()
    {
        var stamp = Asset<DoubleVariable>();
        var ui = New("Canvas");
        var (panel, son) = (New("VeterinerPanel", parent: ui), New("VeterinerSonPanel", parent: ui));
        son.SetActive(false);
        Add<ButtonControl>(ui, b => { b.VeterinerPanel = panel; b.VeterinerSonPanel = son; b.PatiPuanAlPanel = New("PatiPuanAlPanel", parent: ui); });
        var vet = Add<VeterinerControlPanel>(ui, v => { v.vetControlTimestamp = stamp; v.adsManager = Ads(); v.actionManager = Actions(); });
        var check = New("VetControl");
        var (button, image) = (Add<Button>(check), Add<Image>(check));
        Add<ShowVetControl>(check, s => s.vetControlTimestamp = stamp);
        Wake();
        Frames();

        vet.LoadAd();
        Frames();
        // After the ad, the vet panel hides, the result panel shows, the timestamp is set, and the
        // VetControl button and image are disabled. Moving the stamp back by 1000 enables both
        // again on the next frame.
        Assert.True(!panel.activeSelf && son.activeSelf && stamp.Value > 0 && !button.enabled && !image.enabled);
        stamp.Value -= 1000;
        Frames();
        Assert.True(button.enabled && image.enabled);
    }
}
