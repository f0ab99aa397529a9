/*
 * Builds a white cat with dirty, wet, swelled and whisker child sprites, plus a towel and a foam
 * patch, then rubs the towel over the cat. Each rub frame places the mouse on the towel and sends
 * OnTriggerStay2D with the cat's collider. The assertions fix the towel's timeline: no experience
 * after the early rubs, then experience, dry status and overlay changes once enough frames pass
 * and the cat is no longer dirty. The test ends with foam removal and a soap drag.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class BathRulesTests : Play
{
    [Fact]
    public void TowelDriesWashedCatOverlaysFoamUiSoap()
    {
        MainCamera();
        var cat = New("WhiteCat", tag: "Player");
        var body = Add<BoxCollider2D>(cat);
        Add<SpriteRenderer>(cat);
        var animator = Add<Animator>(cat);
        // Parts are children of the cat, so New leaves them active and out of the asleep list;
        // they wake along with the cat.
        GameObject Part(string name) => Add<SpriteRenderer>(New(name, parent: cat)).gameObject;
        var (dirty, wet, swelled, left, right) = (Part("Dirty"), Part("Wet"), Part("Swelled"), Part("BiyikSol"), Part("BiyikSag"));
        var white = Add<WhiteCatController>(cat, w =>
        {
            (w.dirtyCat, w.wetCat, w.swelledCat) = (new[] { new DirtyCat { dirtyObjects = dirty } }, new[] { new WetCat { wetObjects = wet } }, new[] { new SwelledCat { swelledObjects = swelled } });
            (w.biyikSol, w.biyikSag, w.isCatDirty, w.isCatWet) = (left, right, true, true);
        });
        // Dry starts at 0 and wash at 15; wash is raised to 25 before the long rubs.
        var (dry, wash, experience, particle) = (Float(), Float(15), Float(), New("WinCoinParticle"));
        var actions = Actions(experience);
        Add<TaskManager>(New("TaskManager"), t => (t.actionManager, t.winCoinParticle) = (actions, particle));
        // The towel sits at world (3, 0), which Mouse(3, 0, …) maps to pixel (540 + 3·192, 960) =
        // (1116, 960), so every press in Rub lands on it.
        var towel = New("Havlu", 3, 0);
        Add<BoxCollider2D>(towel);
        Add<Drag>(towel);
        var havlu = Add<HavluDrag>(towel, h => (h.catAnimator, h.statusCleanDry, h.experience, h.actionManager, h.statusCleanWash) = (animator, dry, experience, actions, wash));
        var foam = Part("Kopuk");
        Add<RelativeKopuk>(foam, k => k.parent = cat.transform);
        Wake();
        Frames();
        // Order is dirty, wet, swelled, then both whiskers folded into one flag.
        bool[] Shown() => new[] { dirty.activeSelf, wet.activeSelf, swelled.activeSelf, left.activeSelf && right.activeSelf };
        Assert.Equal(new[] { true, true, false, false }, Shown());

        // Sets the mouse once, then for each frame reports the cat still inside the towel's
        // trigger before stepping the engine.
        void Rub(bool down, int frames)
        {
            Mouse(3, 0, down);
            for (int i = 0; i < frames; i++) { towel.SendMessage("OnTriggerStay2D", body); Frames(); }
        }
        Rub(true, 10);
        Rub(false, 1);
        wash.Value = 25;
        // After 118 pressed frames no experience has been paid yet; the next 130 are what earn it.
        Rub(true, 118);
        Assert.Equal(0f, experience.Value);
        Rub(true, 130);
        Assert.Equal(new[] { 10, 10.29 }, new[] { experience.Value, System.Math.Round(dry.Value, 2) });
        white.isCatDirty = false;
        Rub(false, 1);
        Assert.Equal(new[] { false, false, true, true }, Shown());
        // The win particle stays shown while the towel's done and started flags are both reset.
        Assert.True(particle.activeSelf && !havlu.done && !havlu.started);

        foam.SendMessage("OnParticleCollision", particle);
        Frames();
        // Unity's == treats a destroyed object as null, so this checks the foam was destroyed
        // within one frame of the particle hit.
        Assert.True(foam == null);
        var soap = Add<SabunDrag>(New("SabunUI"));
        soap.OnDrag(new PointerEventData(null) { position = new Vector2(100, 200) });
        // The soap UI moves straight to the pointer's screen position, with z left at 0.
        Assert.Equal(new Vector3(100, 200), soap.transform.position);
    }
}
