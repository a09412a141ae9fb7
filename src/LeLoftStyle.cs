using UnityEngine;

/// <summary>
/// One colour style of a LeLoft setup: each colour goes to the material at the same index.
/// </summary>
[System.Serializable]
public class LeLoftStyle {
    public Color[] colors;
    public Material[] materials;

    public void SetColors () {
        for (int i = 0; i < materials.Length; i++) {
            materials[i].color = colors[i];
        }
    }
}
