using UnityEngine;

[RequireComponent (typeof(Camera))]
[ExecuteInEditMode]
public class CameraFixer : MonoBehaviour
{
	public float ratioH = 16;
	public float ratioW = 10;
	
	private void Awake ()
	{
		// Aspect is width over height, so the defaults 10/16 give 0.625. It is set only once, in
		// Awake.
		camera.aspect = ratioW / ratioH;
	}
	
}
