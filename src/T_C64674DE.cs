/*
 * When billboard is set, turns the object's first child renderer to face the camera each frame,
 * keeping the renderer's original local rotation as an offset on top of the look rotation.
 */
using UnityEngine;
using System;

public class T_C64674DE : MonoBehaviour
{
	public bool billboard = false;
	GameObject children;
	Quaternion defaultRot;
	private ALRALIA10_Gizmos.SceneObjectBaseEditor boundObject;

	public ALRALIA10_Gizmos.SceneObjectBaseEditor boundSceneObject
	{
		get { return boundObject; }
	}

	public virtual void BindToObject(ALRALIA10_Gizmos.SceneObjectBaseEditor sceneObject)
	{
		boundObject = sceneObject;
	}
	
	public virtual void GlRender()
	{
	}


    public virtual void Awake()
    {
        Renderer renderer = gameObject.GetComponentInChildren<Renderer>();

        // Requires a Renderer on this object or its children; that renderer's GameObject is the
        // one rotated.
        children = renderer.gameObject;

        defaultRot = children.transform.localRotation;



    }

    public virtual void Update()
	{

        if (billboard)
        {

            Vector3 dir = Camera.main.transform.position - transform.position;

            if (dir.magnitude <= 0f)
            {
                return;
            }

            // Normalize yields zero for a vector too short to normalize, which the second check
            // catches.
            dir.Normalize();

            if (dir.magnitude <= 0f)
            {
                return;
            }

            Quaternion lookRot = Quaternion.LookRotation(dir);

            children.transform.rotation = lookRot * defaultRot;


           


        }
    }
}
