/*
 * Drives the soap-washing flow. The soap starts at (3, 0) and is pressed, dragged onto the cat at
 * the origin and held there. A BathKopuk clone must appear under the cat, and clean bubble status
 * must rise. Experience and the win particle arrive just after two seconds of soaping. The
 * particle hides after six more seconds and pays 50 coins. A second soaping pays experience again,
 * but loading another scene before the particle times out leaves the coins unchanged.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class BathTests : Play
{
    [Fact]
    public void SoapDraggedOverTheCatFoamsItAndRewardsAfterTwoSeconds()
    {
        MainCamera();
        var cat = New("WhiteCat", tag: "Player");
        Add<BoxCollider2D>(cat, c => c.size = new Vector2(2, 2));
        Add<SpriteRenderer>(cat, r => r.sortingOrder = 3);
        // Prefab puts BathKopuk under the inactive Prefabs holder, so only its instantiated
        // (Clone) is found in the scene.
        var foam = Prefab("BathKopuk");
        Add<SpriteRenderer>(foam);
        Add<RelativeKopuk>(foam);
        var clean = Float(10);
        var experience = Float();
        var coin = Int();
        var actions = Actions(experience);
        var particle = New("WinCoinParticle");
        Add<TaskManager>(New("TaskManager"), t => { t.coin = coin; t.actionManager = actions; t.winCoinParticle = particle; });
        var soap = New("Sabun", 3, 0);
        Add<BoxCollider2D>(soap);
        Add<Drag>(soap);
        var shadow = New("SabunGolge");
        var bubbles = New("SabunKopuguParticle");
        Add<Sabunla>(soap, s =>
        {
            s.kopuk = foam;
            s.sabunKopuguParticle = bubbles;
            s.sabunGolge = shadow;
            s.statusCleanBubble = clean;
            s.experience = experience;
            s.actionManager = actions;
        });
        Wake();
        // A second of frames with no input must leave clean status untouched at 10.
        Frames(60);
        Assert.Equal(10f, clean.Value);

        // Press on the soap at (3, 0), then drag to the cat's centre and hold for 90 frames (1.5
        // s).
        Mouse(3, 0, true);
        Frames();
        Mouse(0, 0, true);
        Frames(90);
        Assert.False(shadow.activeSelf);
        Assert.True(bubbles.activeSelf);
        var kopuk = GameObject.Find("BathKopuk(Clone)").GetComponent<RelativeKopuk>();
        Assert.Equal(cat.transform, kopuk.parent);
        // The cat renders at sortingOrder 3; the foam clone is expected one above it.
        Assert.Equal(4, kopuk.GetComponent<SpriteRenderer>().sortingOrder);
        Assert.True(clean.Value > 10);
        Assert.Equal(0f, experience.Value);

        // 40 more frames bring the hold to 130 frames, just over two seconds, when the reward
        // lands.
        Frames(40);
        Assert.Equal(10f, experience.Value);
        Assert.True(particle.activeSelf);
        Mouse(0, 0, false);
        Frames();
        Assert.True(shadow.activeSelf);
        // On release the soap snaps back to its starting point (3, 0, 0).
        Assert.Equal(new Vector3(3, 0, 0), soap.transform.position);

        Frames(6 * 60);
        Assert.False(particle.activeSelf);
        Assert.Equal(50, coin.Value);

        Mouse(3, 0, true);
        Frames();
        Mouse(0, 0, true);
        Frames(130);
        Assert.True(experience.Value == 20 && particle.activeSelf);
        // Leaving the scene while the particle is still shown must not pay a second 50 coins.
        SceneManager.LoadScene("RoomGame");
        Frames(6 * 60);
        Assert.Equal(50, coin.Value);
    }
}
