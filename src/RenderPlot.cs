/*
 * A type 0 or 1 component stores its camera's source image in a static field. Any other type draws
 * the stored type-1 image to its output, using the material and an optional Lua callback while
 * enable is true.
 */
using UnityEngine;
using LuaInterface;

public class RenderPlot : MonoBehaviour {
	public int type;
	public Material material;

	public static RenderTexture rt1;
	public static RenderTexture rt2;
	public static RenderTexture rt3;
	//是否调用RT
	public static bool enable = true;
	public static object luaFunc = null;
	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
	}

	void OnRenderImage (RenderTexture src, RenderTexture dest){
		if (type == 0) {
			rt1 = src;
		} else if (type == 1) {
			rt2 = src;
		} else {
			if (!enable) {
				Graphics.Blit (rt2, dest);
			} else {
				if (luaFunc != null){
					LuaFunction func = (LuaFunction)luaFunc;
					func.Call ();
				} 
				Graphics.Blit (rt2, dest, material);		
			} 
		} 
	}
}
