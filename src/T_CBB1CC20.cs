/*
 * While billboard is set, turns a renderer child toward the camera each frame, or the object
 * itself when no Renderer is found. The look rotation is applied on top of that child's original
 * local rotation.
 */
using System;
using UnityEngine;

public class T_CBB1CC20 : MonoBehaviour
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

        if (renderer != null)
        {
            children = renderer.gameObject;

            defaultRot = children.transform.localRotation;

        }
        else
        {
            // Without a Renderer this object itself is rotated in Update.
            children = gameObject;
            defaultRot = gameObject.transform.localRotation;
        }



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

            // Normalize returns zero for a vector too short to normalize, so the second check is
            // needed before LookRotation.
            dir.Normalize();

            if (dir.magnitude <= 0f)
            {
                return;
            }

            // The resulting forward axis points from the object toward the camera.
            Quaternion lookRot = Quaternion.LookRotation(dir);

            CoreUtils.AssertUtil.Assert(children != null);

            children.transform.rotation = lookRot * defaultRot;


           


        }
    }
}
