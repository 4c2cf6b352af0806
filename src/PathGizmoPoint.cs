/*
 * A clickable path-point sphere that sets its own colour: yellow when selected, otherwise green
 * for the first point and white for the rest. Selecting a single point also clears
 * TranslateManipulator.ApplyToSceneObject, and deselecting sets it again.
 */
using UnityEngine;

public class PathGizmoPoint : MonoBehaviour
{
	public PathGizmo m_pathGizmo;

	public int m_pointIndex;

	public bool m_firstPoint;

	public const float c_knotPointScale = 0.5f;

	public const float c_tangentPointScale = 0.25f;

	/// <summary>
	/// Sets RejectFocus on the shared TransformEditor whenever a sphere is clicked.
	/// </summary>
	void OnMouseDown()
	{
		TransformEditor.s_instance.RejectFocus = true;
	}

	public void Scale(float newScale)
	{
		transform.localScale = new Vector3(newScale, newScale, newScale);
	}

	/// <summary>
	/// The static flag is shared by all points, so deselecting any point sets ApplyToSceneObject
	/// back to true.
	/// </summary>
	public void Select(bool value)
	{
		if (value)
		{
			// Renderer.material gives this renderer its own material instance, so only this sphere
			// changes colour.
			gameObject.GetComponent<Renderer>().material.color = Color.yellow;
			TranslateManipulator.ApplyToSceneObject = false;
		}
		else
		{
			UpdateUnselectedColor();
			TranslateManipulator.ApplyToSceneObject = true;
		}
	}

	/// <summary>
	/// Changes only the colour, leaving ApplyToSceneObject alone; used when the whole path is
	/// selected or deselected.
	/// </summary>
	public void SetParentObjectDirectlySelected(bool value)
	{
		if (value)
		{
			gameObject.GetComponent<Renderer>().material.color = Color.yellow;
		}
		else
		{
			UpdateUnselectedColor();
		}
	}

	public void UpdateUnselectedColor()
	{
		if (m_firstPoint)
		{
			gameObject.GetComponent<Renderer>().material.color = Color.green;
		}
		else
		{
			gameObject.GetComponent<Renderer>().material.color = Color.white;
		}
	}
}
