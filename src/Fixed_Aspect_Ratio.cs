using System;
using UnityEngine;

[Serializable]
public class Fixed_Aspect_Ratio : MonoBehaviour
{
	public Camera cam;
	public float width;
	public float height;
	public Rect camRect;
	
	public Fixed_Aspect_Ratio ()
	{
		width = 640.0f;
		height = 960.0f;
	}
	
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		Debug.Log("update");
		var targetRatio = default(float);
		var currentRatio = default(float);
		var ratio = default(float);
		targetRatio = width / height;
		// Float multiply avoids integer division of the pixel sizes.
		currentRatio = Screen.width * 1.0f / Screen.height;
		ratio = currentRatio / targetRatio;
		// Screen narrower than target: full width, centred shorter height. E.g. 600x1000 gives
		// ratio 0.9, height 0.9, bottom 0.05.
		if(!(1.0f <= ratio)) {
			var left = 0;
			// Rect is a struct, so edit a copy and assign it back.
			var r = cam.rect;
			r.x = left;
			cam.rect = r;
			var w = 1.0f;
			var r1 = cam.rect;
			r1.width = w;
			cam.rect = r1;
			var bottom = (1.0f - ratio) / 2.0f;
			var r2 = cam.rect;
			r2.y = bottom;
			cam.rect = r2;
			var h = ratio;
			var r3 = cam.rect;
			r3.height = h;
			cam.rect = r3;
			cam.orthographicSize = Screen.width / 2.0f;
		}else {
			ratio = 1.0f / ratio;
			var left = (1.0f - ratio) / 2.0f;
			var r4 = cam.rect;
			r4.x = left;
			cam.rect = r4;
			var w = ratio;
			var r5 = cam.rect;
			r5.width = w;
			cam.rect = r5;
			var bottom = 0;
			var r6 = cam.rect;
			r6.y = bottom;
			cam.rect = r6;
			var h = 1.0f;
			var r7 = cam.rect;
			r7.height = h;
			cam.rect = r7;
			cam.orthographicSize = Screen.height / 2.0f;
		}
		camRect = cam.rect;
	}

	public virtual void Main()
	{
	}
}
