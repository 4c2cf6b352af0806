/*
 * A MonoBehaviour base with empty virtual Start and UpdateDisplay hooks for subclasses that place
 * objects relative to a camera.
 */
using UnityEngine;

public class CameraBinding : MonoBehaviour
{
	public CameraBinding()
	{
	}
	
	public virtual void Start() { }
	
	public virtual void UpdateDisplay() { }
}
