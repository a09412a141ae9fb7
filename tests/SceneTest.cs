using UnityEngine;
using Xunit;

// Each test starts with no script errors, and one that happens in it fails the test.
public abstract class SceneTest : System.IDisposable {
    protected SceneTest() {
        Engine.errors.Clear();
    }

    public void Dispose() {
        Assert.Empty(Engine.errors);
    }
}
