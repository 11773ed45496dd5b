using UnityEngine;
namespace VRStandardAssets.Examples
{
    // exposes renderscale for ease of profiling
    public class ExampleRenderScale : MonoBehaviour
    {
        [SerializeField] private float m_RenderScale = 0.7f; // The render scale to use at start

        private void Awake()
        {
            Application.targetFrameRate = 60;
        }

        private void Start()
        {
            // Applied once at Start. 0.7 renders eye textures at 70% resolution.
            UnityEngine.VR.VRSettings.renderScale = m_RenderScale;

        }
    }
}
