/*
 * Smooths an angle toward its input, taking the shorter way across the 0/360 wrap.
 */
using UnityEngine;

public class AngleFilter : FloatFilter {
    public AngleFilter(float hardness) : base(hardness) { }
    public override void UpdateFunc(float input) {
        Holder = Mathf.LerpAngle(Holder, input, Time.deltaTime * Hardness);
    }
}
