/*
 * Pushes a shadow color and lightmap opacity into global shader properties once at start, in edit
 * mode as well as play mode.
 */
using UnityEngine;

[ExecuteInEditMode]
public class UNOShaderData : MonoBehaviour
{
    public Color UNOShaderShadowColor;
    public float UNOShaderLightmapOpacity;

    void Start()
    {
        Shader.SetGlobalColor("_UNOShaderShadowColor",UNOShaderShadowColor);
        Shader.SetGlobalFloat("_UNOShaderLightmapOpacity",UNOShaderLightmapOpacity);
    }

    void Update()
    {

    }
}
