/*
 * Each frame, fits the camera viewport to the width:height ratio (640:960 by default), adding bars
 * top and bottom or at the sides.
 */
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
		float targetRatio = width / height;
		float currentRatio = Screen.width * 1.0f / Screen.height;
		float ratio = currentRatio / targetRatio;
		// Narrower screen, e.g. 640x1136: ratio 0.845, so a full-width band 0.845 high starting at
		// 0.077.
		if(!(1.0f <= ratio)) {
			var bottom = (1.0f - ratio) / 2.0f;
			cam.rect = new Rect(0.0f, bottom, 1.0f, ratio);
			cam.orthographicSize = Screen.width / 2.0f;
		}else {
			ratio = 1.0f / ratio;
			var left = (1.0f - ratio) / 2.0f;
			cam.rect = new Rect(left, 0.0f, ratio, 1.0f);
			cam.orthographicSize = Screen.height / 2.0f;
		}
		camRect = cam.rect;
	}

	public virtual void Main()
	{
	}
}
