using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;

/// <summary>
/// A class filled with static UI helper methods.
/// </summary>
public class UIHelpers {	
///**********************************************************************************
/// WIDGET SET ACTIVE
///**********************************************************************************

/// <summary>
/// Sets all immediate children of the game object active or inactive.
/// </summary>
	public static void SetChildrenActive( GameObject go, bool active ) {
		// Only immediate children change; grandchildren keep their own active flag, though they
		// still disappear while a parent is inactive.
		foreach ( Transform childTransform in go.transform ) {
			childTransform.gameObject.SetActive(active);	
		}

	}
	

///**********************************************************************************
/// INSTANTIATION 
///**********************************************************************************


/// <summary>
/// Instantiates a new UI game object at an offset from another game object.
/// </summary>
public static GameObject InstantiateNewUIObject (GameObject original, GameObject parent) {
	// The clone is placed at the original's local position, taken relative to the new parent.
	return InstantiateNewUIObject (original, parent, original.transform.localPosition);
}

/// <summary>
/// Instantiates a new UI game object at a specific location from another game object.
/// </summary>
public static GameObject InstantiateNewUIObject ( GameObject original, GameObject parent, Vector3 position) {
	
	// Instantiate new UI element.
	GameObject newUI = (GameObject) GameObject.Instantiate(original);
			
	// Make new UI element active
	newUI.SetActive(true);

	// Parent the new UI element to the given parent.
	newUI.transform.parent = parent.transform;

	// Copy the local scale of the original button.
	newUI.transform.localScale = original.transform.localScale;
	
	// Adjust the elements local position to match the new offset of the element
	newUI.transform.localPosition =new UnityEngine.Vector3(position.x, position.y, original.transform.localPosition.z);
	return newUI;
}



///**********************************************************************************
/// FIND
///**********************************************************************************

/// <summary>
/// Creates a copy of the given game object, with same parent, transform, etc
/// </summary>
public static GameObject InstantiateSharedParent(GameObject go)
{
	// Local values are captured before parenting because the parent assignment keeps world space
	// and would otherwise change them.
	Vector3 l_sca = go.transform.localScale;
	Vector3 l_pos = go.transform.localPosition;
	Quaternion l_rot = go.transform.localRotation;

	GameObject clone = (GameObject) GameObject.Instantiate(go);
	// The clone becomes a sibling of the source, so its local values match the source's once they
	// are restored.
	clone.transform.parent = go.transform.parent;

	clone.transform.localScale = l_sca;
	clone.transform.localPosition = l_pos;
	clone.transform.localRotation = l_rot;
	
	return clone;
}

/// <summary>
/// Copies an object with same transform, child, etc
/// </summary>
public static GameObject InstantiateInOthersPlace(GameObject prefab, Transform place)
{
	GameObject go = (GameObject) GameObject.Instantiate(prefab);
	// The new object takes the place's parent and local transform, but is not made a child of the
	// place itself.
	go.transform.parent = place.parent;

	go.transform.localPosition = place.localPosition;
	go.transform.localRotation = place.localRotation;
	go.transform.localScale = place.localScale;
	
	return go;
}


/// <summary>
/// Copies the original's local transform, so the clone sits at the same local offset under the new
/// parent as the original did under its own.
/// </summary>
public static GameObject InstantiateAsChild(Transform parent, GameObject original)
{
	Vector3 l_sca = original.transform.localScale;
	Vector3 l_pos = original.transform.localPosition;
	Quaternion l_rot = original.transform.localRotation;

	GameObject go = (GameObject) GameObject.Instantiate(original);
	go.transform.parent = parent;

	go.transform.localScale = l_sca;
	go.transform.localPosition = l_pos;
	go.transform.localRotation = l_rot;
	
	return go;
}

public static void ParentAndZeroTransforms(GameObject go, GameObject parent)
{
	// Scale is reset to one, not copied, so any scale on the prefab's root is dropped.
	go.transform.parent = parent.transform;

	go.transform.localScale = Vector3.one;
	go.transform.localPosition = Vector3.zero;
	go.transform.localRotation = Quaternion.identity;
}

public static void ParentAndZeroTransforms(GameObject go, Transform parent)
{
	go.transform.parent = parent;

	go.transform.localScale = Vector3.one;
	go.transform.localPosition = Vector3.zero;
	go.transform.localRotation = Quaternion.identity;
}

/// <summary>
/// Search is depth first: the direct child is checked before recursing, and the first match in
/// child order wins. Returns null when nothing matches.
/// </summary>
public static Transform FindDescendentWithName(Transform root, string name)
{
	// Try to find immediate child
	Transform result = root.Find(name);
	if(result)
		return result;
	
	// Otherwise try to find through children
	foreach (Transform child in root.transform) {
		result = FindDescendentWithName (child, name);
		if(result != null)
			return result;
	}
	return null;
}

/// <summary>
/// The search starts on the object itself, so a component on go is returned before any on its
/// parents.
/// </summary>
public static T GetAncestor<T>(GameObject go) where T : UnityEngine.Component {
	if (go == null)
		return null;
	
	Transform current = go.transform;
	
	while( current != null ) {
		T result = current.GetComponent<T>();
		if( result != null )
			return result;
		current = current.parent;
	}
	return null;
}

///**********************************************************************************
/// Activation 
///**********************************************************************************


/// <summary>
/// Sets the active children.
/// </summary>
public static void SetActiveChildren(GameObject parent, bool active) {
	foreach (Transform childTransform in parent.transform) {
		childTransform.gameObject.SetActive(active);	
	}
}


public static void MakeTutorialObj (GameObject obj, bool on) {
	// Without an explicit depth the object is pushed to a local z of -555.
	MakeTutorialObj(obj, on, -555);
}

public static void MakeTutorialObj (GameObject obj, bool on, int zPosition) {
	if (on) {				
		// A UIPanel is added once and never removed; turning off only resets z to 0.
		if (obj.GetComponent<UIPanel>() == null) {
			obj.AddComponent<UIPanel>();
		}
		obj.transform.localPosition = new Vector3(obj.transform.localPosition.x, obj.transform.localPosition.y, zPosition);
	} else {
		obj.transform.localPosition = new Vector3(obj.transform.localPosition.x, obj.transform.localPosition.y, 0.0f);
	}
}


/// <summary>
/// Shows the highlight.
/// </summary>
public static void ShowHighlight (GameObject go, bool show) {
	// Only a direct child named exactly "Highlight" is toggled; objects without one are left
	// unchanged.
	Transform t = go.transform.FindChild("Highlight");
		
	if (t != null) 
	{
		t.gameObject.SetActive(show);
	}		
}


/**********************************************************************************
/// Buttons 
///**********************************************************************************/

/// <summary>
/// Enables the given button.
/// </summary>
public static void EnableButton(Transform button, bool isEnabled) {
	UIButton buttonScript = button.GetComponent<UIButton>();
	
	if(buttonScript != null) {
		buttonScript.isEnabled = isEnabled;
	}
}


/**********************************************************************************
/// Widgets 
///**********************************************************************************/


/// <summary>
/// Enables the sprite based on the name
/// </summary>
public static void SetSprite(UISprite sprite, string spriteName, bool pixelPerfect) {
	if (sprite != null) {
		// A null or empty name hides the sprite instead of assigning a blank sprite name.
		if (spriteName != null && spriteName != string.Empty) {
			sprite.gameObject.SetActive(true);			
			sprite.spriteName = spriteName;
			if (pixelPerfect) {
				sprite.MakePixelPerfect();
			}
		} else {
			sprite.gameObject.SetActive(false);
		}	
	}
}


/// <summary>
/// Enables the texture based on the name
/// </summary>
public static void SetUITexture(UITexture uiTexture, Texture texture, bool pixelPerfect) {
	if (uiTexture != null) {
		if (texture != null) {
			uiTexture.gameObject.SetActive(true);			
			uiTexture.mainTexture = texture;
			if (pixelPerfect) {
				// The widget size is matched to the texture's pixel size.
				uiTexture.width = texture.width;			
				uiTexture.height = texture.height;	
			}
		} else {
			uiTexture.gameObject.SetActive(false);
		}	
	}
}


/// <summary>
/// Call this function if the object moves to a different widget panel
/// </summary>
public static void UpdateWidgetsPanel(GameObject go) {
	UIAnchor[] anchors = go.GetComponentsInChildren<UIAnchor>(true);
	for ( int i = 0; i < anchors.Length; ++i ) {
		// Anchors on inactive children are included, so they are updated before they become
		// visible.
		anchors[i].ParentHasChanged();
	}

}

[Obsolete("Make sure parent has changed to new panel and use 'UpdateWidgetsPanel' instead")]
public static void SetWidgetsPanel(GameObject go, UIPanel panel) {
	UIAnchor[] anchors = go.GetComponentsInChildren<UIAnchor>(true);
	for ( int i = 0; i < anchors.Length; ++i ) {
		anchors[i].panel = panel;
	}

	panel.Refresh();
}

/// <summary>
/// Counts the set (1) bits in the lowest byte of an unsigned int.
/// </summary>
public static int CountBits ( uint value ) {
	// Only the lowest 8 bits are inspected, e.g. 0x1FF gives 8, not 9.
	uint	result  = 0;
	for ( int i = 0; i < 8; i++ ) {
		result = result + (value & 1);
		value = value >> 1;
	}
	return ( (int)result );
}



/// <summary>
/// Randomizes the list.
/// </summary>
public static void RandomizeList<T> ( List<T> list ) {
	int size = list.Count;
	for (int i = 0; i < size; i++)
	{
		// Range with ints excludes the upper bound, so rnd lies in [i, size-1]. Each position
		// swaps with itself or a later element, giving every order the same chance.
		int rnd = UnityEngine.Random.Range(0, size - i) + i;
		var t = list[rnd];
        list[rnd] = list[i];
        list[i] = t;
    }
}

/// <summary>
/// Converts a TimeSpan into a shortened string of minutes, hours, and days, just display the days if > 0, etc.
/// </summary>
/// <returns>
/// The DHM.
/// </returns>
/// <param name='timeSpan'>
/// The time span.
/// </param>
public static string TimeStringDHM (TimeSpan timeSpan) {
	string outputString = string.Empty;
	
	if (timeSpan.Days > 0) {
		outputString += timeSpan.Days + "d ";
	}
	
	if (timeSpan.Hours > 0) {
		outputString += timeSpan.Hours + "h ";
	}
	
	// When no days or hours are shown, total minutes are rounded up, e.g. 90 seconds gives "2m".
	// Zero or negative spans give an empty string.
	if (timeSpan.TotalMinutes > 0) {
		if (outputString == string.Empty) {
			outputString = Mathf.CeilToInt((float)timeSpan.TotalMinutes) + "m";
		} else if (timeSpan.Minutes > 0) {
			outputString += timeSpan.Minutes + "m";
		}		
	}
	
	return outputString;
	
}

/// <summary>
/// Converts a TimeSpan into a shortened string of seconds, minutes, hours, and days, just display the days if > 0, etc.
/// </summary>
/// <returns>
/// The DHMS.
/// </returns>
/// <param name='timeSpan'>
/// The time span.
/// </param>
public static string TimeStringDHMS (TimeSpan timeSpan) {
	string outputString = string.Empty;
	
	if (timeSpan.Days > 0) {
		outputString += timeSpan.Days + "d ";
	}
	
	if (timeSpan.Hours > 0) {
		outputString += timeSpan.Hours + "h ";
	}
	
	if (timeSpan.Minutes > 0) {
		outputString += timeSpan.Minutes + "m ";	
	}
	
	if (timeSpan.TotalSeconds > 0) {
		// Under one minute, total seconds are rounded up, e.g. 0.4 seconds gives "1s".
		if (outputString == string.Empty) {
			outputString = Mathf.CeilToInt((float)timeSpan.TotalSeconds) + "s"; 
		} else if (timeSpan.Seconds > 0){
			outputString += timeSpan.Seconds + "s";
		}
	}
	
	return outputString;
}


public static void SetLayerRecursively(int layer, Transform root) {
	root.gameObject.layer = layer;
	
	foreach (Transform child in root) {
		SetLayerRecursively(layer, child);
	}
}

public static float RoundTo2DecimalPlaces(float value) {
	// The cast truncates toward zero rather than rounding, e.g. 1.239 gives 1.23 and -1.239 gives
	// -1.23.
	int hundredths = (int) (value * 100);
	float result = hundredths * 0.01f;
	return result;
}



public static string ToTitleCase(string text) {
	if (!string.IsNullOrEmpty(text)) {
		// Splitting on single spaces keeps empty entries for repeated spaces, so inner runs of
		// spaces are kept. "hELLO wORLD" becomes "Hello World".
		string[] stringArray = text.Trim().ToLower().Split(' ');
		string result = string.Empty;
		for (int i = 0; i < stringArray.Length; i++) {
			string element = stringArray[i].ToLower();
			if (element.Length > 0) {
				result += element[0].ToString().ToUpper() + element.Substring(1);
			}
			result += " ";
		}
		result = result.Trim();
		return result;
	}
	return string.Empty;
}

}



/// <summary>
/// As a struct, each copy keeps its own start time, so Start must be called on the instance that is
/// read later.
/// </summary>
public struct TimerObject {
	
	float start;
	
	public void Start() {
		// Real time since startup is used, so the value ignores the time scale and keeps running
		// while the game is paused.
		start = Time.realtimeSinceStartup;
	}
	
	public float ElapsedTime() {
		return Time.realtimeSinceStartup - start;
	}
	
	public bool Elapsed(float seconds) {
		return ElapsedTime() >= seconds;
	}
	
	public void PrintDuration(string name) {
		CoreUtils.Logger.Msg(name + ": " + ElapsedTime());
	}
	
}
