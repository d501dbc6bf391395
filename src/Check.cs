using UnityEngine;

/// <summary>
/// Checks the values that scripts are handed, such as their inspector fields: each throws an
/// exception that says what is wrong when a value is missing or bad.
/// </summary>
public static class Check {
    public static void Null(Object obj) {
        if (obj == null) {
            throw new System.ArgumentNullException("obj", "Is null.");
        }
    }

    public static void Array(Object[] objs, int expectedCount, bool minimum = false) {
        if (objs == null) {
            throw new System.ArgumentNullException("objs", "Is null.");
        }
        if (minimum ? objs.Length < expectedCount : objs.Length != expectedCount) {
            throw new System.ArgumentException("Has " + objs.Length + " elements, not " + (minimum ? "at least " : "") + expectedCount + ".", "objs");
        }
        for (int i = 0; i < objs.Length; i++) {
            if (objs[i] == null) {
                throw new System.ArgumentException("Element " + i + " is null.", "objs");
            }
        }
    }

    public static void LayerMask(LayerMask layerMask) {
        if (layerMask.value == 0) {
            throw new System.ArgumentException("Selects no layer.", "layerMask");
        }
    }

    public static void Zero(int num) {
        if (num == 0) {
            throw new System.ArgumentException("Is 0.", "num");
        }
    }

    public static void String(string s) {
        if (string.IsNullOrEmpty(s)) {
            throw new System.ArgumentException("Is null or empty.", "s");
        }
    }
}
