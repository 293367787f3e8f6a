/*
 * Two camera image effects that pass each rendered frame through a material built from a shader
 * looked up by name. ShaderColorEffect pushes its hue, saturation and value fields to the material
 * every frame, while ShaderEffect calls an optional Lua function before drawing. Both copy the
 * frame unchanged while disabled or without a shader, and both create the material on demand if
 * SetShader was not called.
 */
using UnityEngine;

public class ShaderColorEffect : MonoBehaviour
{
    public Shader shader;
    private Material material;
    public bool enable = false;

    public float _Hue = 5f;

    public float _Saturation = 0.5f;

    public float _Value = 1.0f;
   

    void Start()
    {
       
    }

    public void SetShader(string name)
    {
        shader = Shader.Find(name);
        material = new Material(shader);
    }

    // Called by the camera to apply the image effect
    void OnRenderImage(RenderTexture source, RenderTexture destination)
    {
        // Copies the frame through unchanged, before any material is created.
        if (!enable || !shader)
        {
            Graphics.Blit(source, destination);
            return;
        }
        

        // Covers a shader assigned in the inspector without SetShader, which leaves material
        // unset.
        if (!material)
        {
            material = new Material(shader);
        }


        material.SetFloat("_Hue", _Hue);
        material.SetFloat("_Saturation", _Saturation);
        material.SetFloat("_Value", _Value);

        Graphics.Blit(source, destination, material);
    }
}

public class ShaderEffect : MonoBehaviour
{
    public Shader shader;
    public Material material;
    public bool enable = false;
    public object luaFunc = null;

    public void SetShader(string name)
    {
        shader = Shader.Find(name);
        material = new Material(shader);
    }

    public void SetLuaFunc(object luafunc)
    {
        luaFunc = luafunc;
    }

    void OnRenderImage(RenderTexture source, RenderTexture destination)
    {
        if (!enable || !shader)
        {
            Graphics.Blit(source, destination);
            return;
        }

        if (!material)
        {
            material = new Material(shader);
        }

        if (luaFunc != null)
        {
            // luaFunc must hold a LuaInterface.LuaFunction. It is called with no arguments once
            // per rendered frame, before the blit.
            LuaInterface.LuaFunction f = (LuaInterface.LuaFunction)luaFunc;
            f.Call();
        }

        Graphics.Blit(source, destination, material);

    }
}
