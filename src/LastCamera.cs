/*
 * After this camera renders, blits the source render texture to the screen through pass 0 of the
 * material.
 */
using UnityEngine;
using UnityEngine.UI;

public class LastCamera : MonoBehaviour {
    [SerializeField]
    private Material _material;
    public Camera _camera;

    [System.NonSerialized]
    public RenderTexture _sourceRenderTexture;
    void Awake() {
        // Throws at startup if the material or camera is unassigned.
        Check.Null(_material);
        Check.Null(_camera);
    }

    void OnPostRender () {
        Graphics.Blit (_sourceRenderTexture, null, _material,0);
    }
}
