using UnityEngine;
using UnityEngine.SceneManagement;

public class TestAutoSelectChar : MonoBehaviour
{
	// Update is called once per frame
	public void Update ()
	{
		// Unload this scene once no child objects remain
		if ( transform.childCount == 0 )
		{
			SceneManager.UnloadScene( gameObject.scene );
		}
	}
}
