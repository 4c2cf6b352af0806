/*
 * Loads a menu scene additively from an asset bundle and switches it on and off against the game's
 * main camera. MenuBundleLoaded starts CR_MenuBundleLoaded, which takes the bundle's first scene
 * and disables every AudioListener under its roots. On the root holding a T_E29491C9, it
 * deactivates that root and keeps its first camera as the menu camera, then shows the menu if no
 * level is loaded. Show swaps the main camera between the menu camera and s_originalMainCamera and
 * sets the active scene. UnloadScene waits for any menu load in progress before unloading unused
 * resources.
 */
using System;

// Unity namespaces
using UnityEngine;
using UnityEngine.SceneManagement;

using Object = UnityEngine.Object;

public class MenuLevel
{
    /// <summary>
    /// Set true by UnloadScene and false after a non-null menu bundle has been processed.
    /// </summary>
    public static bool s_menuLevelUnloaded;

    /// <summary>
    /// Static, so it is shared by every MenuLevel; it is true while CR_MenuBundleLoaded runs, and
    /// CR_UnloadScene waits on it.
    /// </summary>
    private static bool s_loadingMenu;
    public MenuLevel() {}

    public AssetBundleLoadRequest bundleObject { get; set; }
    public string                sceneName    { get; set; }
    private Camera                menuCamera { get; set; }
    /// <summary>
    /// Shared by every MenuLevel; Show disables it while the menu is shown and re-enables it when
    /// the menu is hidden.
    /// </summary>
    private static Camera                s_originalMainCamera { get; set; }

    /// <summary>
    /// Returns true at once; the scene work happens in the coroutine on later frames.
    /// </summary>
    public bool MenuBundleLoaded(AssetBundle bundle, object param)
    {
        T_A6E913D1.Instance.StartCoroutine(CR_MenuBundleLoaded(bundle));
        return true;
    }
    private System.Collections.IEnumerator CR_MenuBundleLoaded(AssetBundle bundle)
    {
        s_loadingMenu = true;
        if (bundle != null)
        {
            this.bundleObject.assetBundle = bundle;

            string[]  scenesInBundle = bundle.GetAllScenePaths();
            if (scenesInBundle.Length > 0)
            {
                // Only the first scene path in the bundle is used, and its name without extension
                // becomes the scene name: "Menus/Main.unity" gives "Main".
                this.sceneName = System.IO.Path.GetFileNameWithoutExtension(scenesInBundle[0]);
                //Load the scene, dont switch to it immediatly
                AsyncOperation sceneLoadRequest = SceneManager.LoadSceneAsync(this.sceneName, LoadSceneMode.Additive);

                yield return sceneLoadRequest;

                Scene loadedMenuScene = SceneManager.GetSceneByName(this.sceneName);
                if (loadedMenuScene.IsValid())
                {
                    //This is to prevent us from trying to find a reference to Menu Cam, as we could be loading a menu we already have.
                    if(s_originalMainCamera == null)
                    {
                        s_originalMainCamera = T_34182F31.main;
                    }

                    GameObject[] roots = loadedMenuScene.GetRootGameObjects();
                    for( int rootIndex = 0; rootIndex < roots.Length; rootIndex++ )
                    {

                        AudioListener listener = roots[rootIndex].GetComponentInChildren< AudioListener >();
                        if( listener != null )
                        {
                            listener.enabled = false;
                        }
                        T_E29491C9 menuRoot = roots[rootIndex].GetComponent< T_E29491C9 >();
                        if( menuRoot != null )
                        {
                            this.bundleObject.instantiated = roots[rootIndex];
                            this.bundleObject.instantiated.SetActive( false );

                            Camera [] cameras = this.bundleObject.instantiated.GetComponentsInChildren<Camera>( true );
                            // The first camera found, inactive ones included, becomes the menu
                            // camera; every other camera under that root is deactivated.
                            this.menuCamera = cameras[0];
                            for (int i = 1; i < cameras.Length; i++)
                            {
                                cameras[i].gameObject.SetActive(false);
                            }


                        }
                    }

                    // Shown immediately only when no level is loaded; otherwise it stays hidden
                    // until LevelManager shows it.
                    if (T_A6E913D1.Instance.m_levelManager.CurrentLoadedLevel == null)
                    {
                        Show(true);
                    }

                    // Reapply cursor settings
                    T_1005C221.T_429306B8.ResetAllSettingsFromPrefs();

                    if( s_menuLevelLoaded != null )
                    {
                        s_menuLevelLoaded();
                    }
                }
            }

            // Unload(false) releases the bundle but keeps the objects already loaded from it,
            // including the open scene.
            this.bundleObject.assetBundle.Unload(false);

            s_menuLevelUnloaded = false;
        }
        s_loadingMenu = false;
    }
    public void UnloadScene()
    {
        if (T_A6E913D1.Instance.m_levelManager.CurrentLoadedLevel == null)
        {
            // Hidden first only when no level is loaded, which re-enables the original camera and
            // activates StoryTellerEntry.
            Show(false);
        }
        s_menuLevelUnloaded = true;
        Scene menu = SceneManager.GetSceneByName(this.sceneName);
        if (menu.IsValid())
        {
            T_A6E913D1.Instance.StartCoroutine(CR_UnloadScene(menu));
        }
        else
        {
            T_EF48DC26.ErrorMsg( "Error in MenuLevel.UnloadScene - unable to find scene to unload: " + this.sceneName );
        }
    }

    private System.Collections.IEnumerator CR_UnloadScene(Scene scene)
    {
        yield return SceneManager.UnloadSceneAsync(scene);
        while (s_loadingMenu)
        {
            yield return null;
        }
        Resources.UnloadUnusedAssets();
    }
    /// <summary>
    /// Showing requires the menu scene to be loaded. It makes that scene active, moves the
    /// MainCamera tag and the main-camera reference to the menu camera, and copies the original
    /// camera's viewport rect. Hiding re-enables the original camera, retags it and makes
    /// StoryTellerEntry the active scene.
    /// </summary>
    public void Show( bool show )
    {
        if( this.bundleObject.instantiated != null )
        {
            this.bundleObject.instantiated.SetActive( show );
        }

        if( show )
        {
            Scene menuScene = SceneManager.GetSceneByName(this.sceneName);
            if (!menuScene.IsValid())
            {
                Debug.LogError("Invalid Menu Scene: " + this.sceneName + "  scene: " + menuScene.ToString());
                return;
            }


            //It is important to set the active scene here, otherwise menus that show up after uber levels will have their UI appear in both cameras
            //until the active scene gets swapped.
            SceneManager.SetActiveScene( menuScene );

            if(this.menuCamera != null)
            {
                this.menuCamera.gameObject.tag = "MainCamera";
                T_34182F31.main = this.menuCamera;

                if(s_originalMainCamera != null)
                {
                    s_originalMainCamera.enabled = false;
                    this.menuCamera.rect = s_originalMainCamera.rect;
                }
            }
        }
        else
        {
            if(s_originalMainCamera != null)
            {
                s_originalMainCamera.enabled = true;
                s_originalMainCamera.gameObject.tag = "MainCamera";
            }
            Scene ingameScene = SceneManager.GetSceneByName("StoryTellerEntry");
            SceneManager.SetActiveScene( ingameScene );
        }
    }

    /// <summary>
    /// Invoked after each menu scene has loaded and its camera and listener setup is done.
    /// </summary>
    public static Action s_menuLevelLoaded = null;
}
