using UnityEngine;
using Xunit;

// Each test starts with no script errors, and one that happens in it fails the test.
public abstract class SceneTest : System.IDisposable {
    protected SceneTest() {
        Engine.errors.Clear();
    }

    // A fresh save, a seeded roll and a new scene; Start runs in the first frame.
    protected static GameScene NewScene(int seed, int stage = 1, int month = 5, float hour = 10f) {
        PlayerPrefs.DeleteAll();
        Random.InitState(seed);
        return GameScene.Load(stage, month, hour);
    }

    public void Dispose() {
        Assert.Empty(Engine.errors);
    }
}
