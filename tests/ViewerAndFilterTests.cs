/*
 * Tests that load a viewer rig through GameScene and advance simulated time check camera moves
 * between viewpoints, mouse-look limits, setup switches behind a flash, and style cycling. The
 * filter tests step Engine frames by hand and check how far each filter eases per frame. Parallel
 * runs are off because a later load hands back the same rig, so tests share its state.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The viewer rig and the smoothing filters, run by the frame loop.
public class ViewerAndFilterTests : SceneTest {
    /// <summary>
    /// Running 1.5 seconds after the load lets startup frames pass before a test acts.
    /// </summary>
    static LeLoft Rig() {
        LeLoft loft = GameScene.Load(1, 5, 10f).loft;
        GameScene.Run(1.5f);
        return loft;
    }

    /// <summary>
    /// UpdateStyle writes the chosen style's first color into this material, so the tests read the
    /// wall color here.
    /// </summary>
    static Color WallColor(LeLoft loft) {
        return loft.styles[0].materials[0].color;
    }

    [Fact]
    public void CameraReachesTheNextViewpointOverTheTransition() {
        LeLoft loft = Rig();
        Vector3 start = loft.cam.position;
        loft.UpdateCam();
        GameScene.Run(0.5f);
        Assert.True(loft.isMoving);
        Vector3 halfway = loft.cam.position;
        // After 0.5 + 0.65 seconds the move is over, and the camera must sit exactly on one
        // viewpoint with its rotation.
        GameScene.Run(0.65f);
        Assert.False(loft.isMoving);
        Vector3 end = loft.cam.position;
        Assert.Contains(loft.cameras, c => c.tr.position == end && Quaternion.Dot(c.tr.localRotation, loft.cam.localRotation) > 0.9999f);
        // The first step runs when the move starts, so half a second is 31 steps of 60.
        Assert.True(Vector3.Distance(halfway, Vector3.Lerp(start, end, 31f / 60f)) < 0.01f);
    }

    [Fact]
    public void OneRigIsKeptAcrossLoads() {
        LeLoft loft = Rig();
        Assert.Same(loft, GameScene.Load(1, 5, 10f).loft);
    }

    // Mouse-look turns the view about the vertical up to half of the viewpoint's limitX either way.
    [Fact]
    public void MouseLookStopsAtTheViewpointsLimit() {
        LeLoft loft = Rig();
        loft.UpdateCam();
        GameScene.Run(1.2f);
        // The viewpoint reached is found by rotation, with a dot product near 1 to allow for float
        // error.
        LeLoftCameras view = System.Array.Find(loft.cameras, c => Quaternion.Dot(c.tr.localRotation, loft.cam.localRotation) > 0.9999f);
        // A total of 500 in x goes well past any limit, so only the clamp can stop the turn.
        for (int i = 0; i < 100; i++) {
            loft.RotateCam(new Vector2(5, 0));
        }
        Quaternion limit = Quaternion.Euler(0, view.limitX / 2, 0) * view.tr.localRotation;
        // Abs is needed because q and -q are the same rotation.
        Assert.True(Mathf.Abs(Quaternion.Dot(limit, loft.cam.localRotation)) > 0.9999f);
    }

    [Fact]
    public void ViewpointsWrapAfterTheLast() {
        LeLoft loft = Rig();
        loft.UpdateCam();
        GameScene.Run(1.2f);
        Vector3 first = loft.cam.position;
        // Switching as many more times as there are viewpoints must land on the first viewpoint
        // again.
        for (int i = 0; i < loft.cameras.Length; i++) {
            loft.UpdateCam();
            GameScene.Run(1.2f);
        }
        Assert.Equal(first, loft.cam.position);
    }

    [Fact]
    public void SetupSwitchesBehindTheFlashAndIgnoresSwitchesMeanwhile() {
        LeLoft loft = Rig();
        bool firstActive = loft.setups[0].activeSelf;
        loft.UpdateSetup();
        GameScene.Run(0.1f);
        Assert.True(loft.flashObject.activeSelf);
        Assert.Equal(firstActive, loft.setups[0].activeSelf);
        // This second call comes during the flash and must be ignored, so the setups swap only
        // once.
        loft.UpdateSetup();
        GameScene.Run(0.5f);
        Assert.False(loft.flashObject.activeSelf);
        Assert.Equal(!firstActive, loft.setups[0].activeSelf);
        Assert.Equal(firstActive, loft.setups[1].activeSelf);

        // With a camera move running, the setup call neither starts a flash nor swaps setups.
        loft.UpdateCam();
        loft.UpdateSetup();
        GameScene.Run(0.2f);
        Assert.False(loft.flashObject.activeSelf);
        GameScene.Run(1f);
        Assert.Equal(!firstActive, loft.setups[0].activeSelf);

        // A viewpoint switch during the flash lets it finish.
        loft.UpdateSetup();
        GameScene.Run(0.05f);
        loft.UpdateCam();
        GameScene.Run(1.5f);
        Assert.False(loft.flashObject.activeSelf);
        Assert.Equal(firstActive, loft.setups[0].activeSelf);
    }

    [Fact]
    public void StylesCycleWithinTheActiveSetupsList() {
        LeLoft loft = Rig();
        if (!loft.setups[0].activeSelf) {
            loft.UpdateSetup();
            GameScene.Run(0.5f);
        }
        // The first setup's list has two styles, so the cycle goes 1 then 0; the second setup's
        // list has three, so i % 3 gives 1, 2, 0.
        loft.currentStyle = 0;
        loft.UpdateStyle();
        Assert.Equal(loft.styles[1].colors[0], WallColor(loft));
        loft.UpdateStyle();
        Assert.Equal(loft.styles[0].colors[0], WallColor(loft));

        loft.UpdateSetup();
        GameScene.Run(0.5f);
        Assert.Equal(loft.stylesSecond[0].colors[0], WallColor(loft));
        loft.currentStyle = 0;
        for (int i = 1; i <= 3; i++) {
            loft.UpdateStyle();
            Assert.Equal(loft.stylesSecond[i % 3].colors[0], WallColor(loft));
        }
        // Quitting puts back the second list's first color and a flash alpha of 0.
        Engine.Quit();
        Assert.Equal(loft.stylesSecond[0].colors[0], WallColor(loft));
        Assert.Equal(0f, loft.flashObject.GetComponent<Renderer>().material.GetFloat("_Alpha"));
    }

    [Fact]
    public void FiltersEaseATenthOfTheGapPerFrameAtSixtyFpsAndHardnessSix() {
        // Hardness 6 at 1/60 s gives a factor of 0.1, so 0 moves to 1 and then to 1 + 0.1 × 9 =
        // 1.9.
        FloatFilter f = new FloatFilter(6);
        Vector3Filter v = new Vector3Filter(6);
        QuaternionFilter q = new QuaternionFilter(6);
        q.Holder = Quaternion.identity;
        Engine.Frame(1f / 60f);
        Assert.Equal(1f, f.Update(10f), 4);
        Assert.True(v.Update(new Vector3(10, 0, 0)) == new Vector3(1, 0, 0));
        Quaternion turn = Quaternion.Euler(0, 90, 0);
        Assert.True(Quaternion.Dot(q.Update(turn), Quaternion.Lerp(Quaternion.identity, turn, 0.1f)) > 0.99999f);
        Engine.Frame(1f / 60f);
        Assert.Equal(1.9f, f.Update(10f), 4);
    }

    [Fact]
    public void AngleFilterWrapsAt360() {
        // At hardness 30 the factor is 0.5, so from 350 toward 10 the shorter gap is +20, half is
        // +10, and the result is 360, not 0.
        AngleFilter a = new AngleFilter(30);
        a.Holder = 350f;
        Engine.Frame(1f / 60f);
        Assert.Equal(360f, a.Update(10f), 3);
    }
}
