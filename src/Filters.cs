/*
 * Frame-rate-scaled smoothing filters. Each call to Update moves the stored Holder part of the way
 * toward the input, using Time.deltaTime times Hardness as the Lerp factor, and returns the new
 * Holder. Value reads Holder without moving it.
 */
using UnityEngine;

public abstract class Filter<T> {
    public T Holder;
    public abstract void UpdateFunc (T input);

    public Filter (float hardness) {
        // Holder starts at default(T), so the first few updates ease in from zero rather than from
        // the first input.
        Holder = default(T);
        Hardness = hardness;
    }
    public float Hardness { get; set; }

    public T Update (T input) {
        UpdateFunc(input);
        return Holder;
    }

    public T Value {
        get {
            return Holder;
        }
    }
}

//*********
//Float filter - lerp

public class FloatFilter : Filter<float> {
    public FloatFilter (float hardness) : base(hardness) { }

    public override void UpdateFunc (float input) {
        // With Hardness 10 at 60 fps the factor is about 0.17, so Holder closes a sixth of the
        // remaining gap per call. A factor of 1 or more jumps straight to the input, because
        // Unity's Lerp clamps it.
        Holder = Mathf.Lerp(Holder, input, Time.deltaTime * Hardness);
    }
}

//*********
//Quaternion filter - Lerp

public class QuaternionFilter : Filter<Quaternion> {
    public QuaternionFilter (float hardness) : base(hardness) { }

    public override void UpdateFunc (Quaternion input) {
        Holder = Quaternion.Lerp(Holder, input, Time.deltaTime * Hardness);
    }
}

//*********
//Vector filter - Lerp

public class Vector3Filter : Filter<Vector3> {
    public Vector3Filter (float hardness) : base(hardness) { }

    public override void UpdateFunc (Vector3 input) {
        Holder = Vector3.Lerp(Holder, input, Time.deltaTime * Hardness);
    }
}
