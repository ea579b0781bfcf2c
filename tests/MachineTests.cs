/*
 * Checks the machines and painting tools in their levels by running axis, tap, move and click
 * commands and reading back transforms, rope extension, rigidbody constraints, textures and
 * animator triggers. The Local, Euler and Texture helpers look objects up by name through Play.
 * Results are checked against ranges because motions advance in frame-sized steps, so end values
 * sit within a small tolerance of their limits. The last test applies the Transform extension
 * methods to a hand-built hierarchy with no level loaded.
 */
using UnityEngine;
using Xunit;

// The machines and painting tools in their levels' scenes.
public class MachineTests
{
    static Vector3 Local(string name) { return Play.Obj(name).transform.localPosition; }
    static Vector3 Euler(string name) { return Play.Obj(name).transform.localEulerAngles; }
    /// <summary>
    /// Casts the renderer's main texture to Texture2D so its pixels can be read.
    /// </summary>
    static Texture2D Texture(string name) { return (Texture2D)Play.Get<MeshRenderer>(name).material.mainTexture; }

    [Fact]
    public void MobileCraneMovesEachPartWithinItsLimitsAndCarriesTheHook()
    {
        Play.Start(3);
        // Each axis runs for 5 s, enough to bring every crane part to its limit: boom x 300
        // degrees, inner boom z 5, turret y 90, rope scale 5.
        Play.Run("wait 0.1;axis BigPart -1;axis InnerPart 1;axis StateRotatPart 1;axis Rope -1;wait 5");
        Assert.InRange(Euler("Boom").x, 299, 300.01f);
        Assert.InRange(Local("InnerBoom").z, 5, 5.05f);
        Assert.InRange(Euler("Turret").y, 90, 90.41f);
        Assert.InRange(Play.Obj("CraneRope").transform.localScale.y, 5, 5.11f);
        // The hook follows its hook point to within 1e-4.
        Assert.True(Vector3.Distance(Play.Obj("CraneHookPoint").transform.position, Play.Obj("CraneHook").transform.position) < 1e-4f);
    }

    [Fact]
    public void RopeCraneShowsItsRopeThenTurnsStretchesAndExtends()
    {
        Play.Start(3);
        // After one frame the rope is still hidden; 0.1 s later it is shown.
        Play.Run("wait 0.017");
        Assert.False(Play.Active("CranRope"));
        Play.Run("wait 0.1");
        Assert.True(Play.Active("CranRope"));
        Play.Run("axis RopeCraneTurn 1;axis RopeCraneRod 1;axis RopeCraneRope 1;wait 6");
        Assert.InRange(Euler("CranBody").y, 269.6f, 270.01f);
        Assert.InRange(Play.Obj("CranRod").transform.localScale.y, 3, 3.05f);
        UltimateRope rope = Play.Get<UltimateRope>("CranRope");
        // Extension stops at exactly 10; two seconds of reversing then bring it to about 9.
        Assert.Equal(10, rope.m_fCurrentExtension);
        Play.Run("axis RopeCraneRope -1;wait 2");
        Assert.InRange(rope.m_fCurrentExtension, 8.9f, 9.1f);
        // The rope object is kept at RopePoint's position.
        Assert.Equal(Play.Obj("RopePoint").transform.position, Play.Obj("CranRope").transform.position);
    }

    [Fact]
    public void PalletJackForksStayWithinTheirLimitsAndTheSpotParksIt()
    {
        Play.Start(3);
        // Holding Up for 2 s raises the forks to about 2.2; Down for 3 s lowers them to about
        // -0.2; the PalletHand axis moves them to about 1.5 and back to 0.
        Play.Run("wait 0.1;tap PalletJack UpPointerDown;wait 2");
        Assert.InRange(Local("Forks").y, 2.2f, 2.25f);
        Play.Run("tap PalletJack UpPointerUp;tap PalletJack DownPointerDown;wait 3");
        Assert.InRange(Local("Forks").y, -0.25f, -0.2f);
        Play.Run("tap PalletJack DownPointerUp;axis PalletHand 1;wait 2");
        Assert.InRange(Local("Forks").y, 1.5f, 1.55f);
        Play.Run("axis PalletHand -1;wait 2");
        Assert.InRange(Local("Forks").y, -0.05f, 0.05f);
        // Moving onto the parking spot snaps the jack to it with yaw 90 and freezes its body; 2 s
        // later the constraints are released.
        Play.Run("move PalletJack 20 0.5 8.5;wait 0.1");
        Rigidbody body = Play.Get<Rigidbody>("PalletJack");
        Assert.Equal(RigidbodyConstraints.FreezeAll, body.constraints);
        Assert.Equal(Play.Obj("ParkingSpot").transform.position, Play.Obj("PalletJack").transform.position);
        Assert.InRange(Play.Obj("PalletJack").transform.eulerAngles.y, 89.99f, 90.01f);
        Play.Run("wait 2");
        Assert.Equal(RigidbodyConstraints.None, body.constraints);
    }

    [Fact]
    public void PaintingTheTwoWallsFillsTheBarAndShowsTheirCompletion()
    {
        Play.Start(5);
        // Clicks at fixed screen pixels; three of the first wall's four spots give about 0.8
        // progress, and the fourth resets it to 0 and fires the painter's "next" trigger.
        Play.Run("wait 1;click 144 331;click 238 331;click 144 425");
        Assert.InRange(Play.Get<UnityEngine.UI.Image>("PaintProgress").fillAmount, 0.79f, 0.81f);
        Play.Run("click 238 425");
        Assert.Equal(0, Play.Get<UnityEngine.UI.Image>("PaintProgress").fillAmount);
        Assert.Equal(new[] { "next" }, Play.Get<Animator>("WallPainter").triggers);
        Assert.False(Play.Active("PaintDone"));
        // The second wall's four clicks complete both walls and show PaintDone.
        Play.Run("wait 1.1;click 562 331;click 656 331;click 562 425;click 656 425");
        Assert.True(Play.Active("PaintDone"));
    }

    [Fact]
    public void ClickPaintersPaintOnlyObjectsOfTheirTag()
    {
        Play.Start(5);
        // The grey the first painter applies, 150 of 255 in each channel.
        Color welveto = new Color(150 / 255f, 150 / 255f, 150 / 255f);
        Play.Run("wait 1;click 191 143");
        Assert.Equal(welveto, Texture("Building").GetPixel(45, 45));
        Assert.NotEqual(Color.blue, Texture("Building").GetPixel(38, 38));
        // The blue painter paints PaintTarget at (38, 38) but leaves (45, 45) white.
        Play.Run("click 609 143");
        Assert.Equal(Color.blue, Texture("PaintTarget").GetPixel(38, 38));
        Assert.Equal(Color.white, Texture("PaintTarget").GetPixel(45, 45));
        // With the mesh collider off and a box collider added, a click leaves (0, 0) white.
        Play.Get<MeshCollider>("PaintTarget").enabled = false;
        Play.Obj("PaintTarget").AddComponent<BoxCollider>();
        Play.Run("click 609 143");
        Assert.Equal(Color.white, Texture("PaintTarget").GetPixel(0, 0));
    }

    [Fact]
    public void VehicleWheelsTurnEveryFrame()
    {
        Play.Start(7);
        Play.Run("wait 0.017");
        // Each 0.017 s frame turns the wheel 10 degrees about x.
        Assert.InRange(Euler("Wheel0").x, 9.99f, 10.01f);
        Play.Run("wait 0.017");
        Assert.InRange(Euler("Wheel0").x, 19.99f, 20.01f);
    }

    [Fact]
    public void RepositionCopiesWorldOrLocalPoses()
    {
        Engine.Reset();
        Transform parent = new GameObject("Parent").transform, child = new GameObject("Child").transform;
        Transform target = new GameObject("Target").transform;
        parent.position = new Vector3(10, 0, 0);
        parent.rotation = Quaternion.Euler(0, 90, 0);
        child.SetParent(parent);
        target.position = new Vector3(1, 2, 3);
        target.rotation = Quaternion.Euler(0, 45, 0);
        target.SetParent(parent);
        // World copy: the child takes the target's world position (1, 2, 3) and yaw 45 despite the
        // rotated parent.
        child.RepositionAndRotateWorld(target);
        Assert.True(Vector3.Distance(new Vector3(1, 2, 3), child.position) < 1e-4f);
        Assert.InRange(child.eulerAngles.y, 44.99f, 45.01f);
        child.position = child.eulerAngles = Vector3.zero;
        // Local copy from a sibling under the same parent gives the same world pose.
        child.RepositionAndRotateLocal(target);
        Assert.True(Vector3.Distance(new Vector3(1, 2, 3), child.position) < 1e-4f);
        Assert.InRange(child.eulerAngles.y, 44.99f, 45.01f);
        child.RepositionWorld(new Vector3(0, 5, 0));
        Assert.True(Vector3.Distance(new Vector3(0, 5, 0), child.position) < 1e-4f);
        // RepositionLocal sets localPosition, so (0, 5, 0) is read back from localPosition rather
        // than position.
        child.RepositionLocal(new Vector3(0, 5, 0));
        Assert.Equal(new Vector3(0, 5, 0), child.localPosition);
    }
}
