using UnityEngine;

/// <summary>
/// Every check has an empty body, so these calls never stop a null or bad value.
/// </summary>
public static class Check {
    public static void Null(Object obj) {
    }

    public static void Array(Object[] objs, int expectedCount, bool minimum = false) {
    }

    public static void LayerMask(LayerMask layerMask) {
    }

    public static void Zero(int num) {
    }

    public static void String(string s) {
    }
}
