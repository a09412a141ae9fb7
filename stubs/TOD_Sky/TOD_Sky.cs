// A small replacement for the third-party sky asset, written for this project from what the
// scripts read: the hour and month of its day cycle, which the host sets. It draws no sky.

using UnityEngine;

public class TOD_Sky : MonoBehaviour {
    public SkyCycle Cycle = new SkyCycle();
}

[System.Serializable]
public class SkyCycle {
    // 0 to 24.
    public float Hour = 12f;
    // 1 to 12.
    public int Month = 1;
}
