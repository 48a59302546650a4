/*
 * Finds the scene object named "Racket" at start and keeps it in a field.
 */
using System;
using UnityEngine;

[Serializable]
public class CameraRotationSprite : MonoBehaviour
{
	private GameObject racket;
	public virtual void Start()
	{
		racket = GameObject.Find("Racket");
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
