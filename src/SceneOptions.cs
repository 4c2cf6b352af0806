/*
 * Collects lightmaps from each LightmapCapture into one array and pushes that array to Unity's
 * LightmapSettings. Each add appends the capture's textures after those already loaded. It also
 * renumbers the lightmapIndex of the capture's child MeshRenderers from the capture's own index to
 * the new global slot. The state lives in a singleton that is only created when Singleton is first
 * read. Until then, AddLightmaps does nothing. Reset empties the list, so the next add starts
 * again at slot 0.
 */
using System.Collections.Generic;
using UnityEngine;

public class SceneOptions
{
	private LightmapData[] loadedLightmapDatas;

	private static SceneOptions _singleton = null;
	public static SceneOptions Singleton
	{
		get
		{
			if(_singleton == null)
				_singleton = new SceneOptions();
			return _singleton;
		}
	}

	public void Reset()
	{
		loadedLightmapDatas = null;
	}

	void _AddLightmaps(LightmapCapture lightmapCapture)
	{
		int startSize = 0;
		if(loadedLightmapDatas == null)
		{
			loadedLightmapDatas = new LightmapData[lightmapCapture.m_textures.Length];
		}
		else
		{
			// The array grows by copying: with 2 slots loaded and a capture of 3 textures, the new
			// array has 5 slots and slots 2 to 4 get filled.
			startSize = loadedLightmapDatas.Length;
			var oldData = loadedLightmapDatas;
			var newSize = startSize + lightmapCapture.m_textures.Length;
			var newData = new LightmapData[newSize];
			
			for(int i = 0; i < startSize; i++)
			{
				newData[i] = oldData[i];
			}
			loadedLightmapDatas = newData;
		}
		
		MeshRenderer[] renderers = lightmapCapture.gameObject.transform.GetComponentsInChildren<MeshRenderer>(true);
		// Tracks renderers already moved. For example, a renderer moved from index 0 to slot 2
		// would otherwise match again when i reaches 2.
		HashSet<MeshRenderer> remappedRenderers = new HashSet<MeshRenderer>();
		for (int i = 0; i < lightmapCapture.m_textures.Length; i++)
		{
			loadedLightmapDatas[startSize] = new LightmapData();
			if(lightmapCapture.m_textures != null)
				loadedLightmapDatas[startSize].lightmapLight = lightmapCapture.m_textures[i];
			else
				loadedLightmapDatas[startSize].lightmapLight = null;
            if (lightmapCapture.m_texturesNear != null)
                loadedLightmapDatas[startSize].lightmapDir = lightmapCapture.m_texturesNear[i];
            else
                loadedLightmapDatas[startSize].lightmapDir = null;

            foreach (var renderer in renderers)
			{
				if(renderer.lightmapIndex == i && remappedRenderers.Add(renderer))
				{
					renderer.lightmapIndex = startSize;
				}
			}
			startSize++;
		}
		UnityEngine.LightmapSettings.lightmaps = loadedLightmapDatas;
		// Each add overwrites the mode, so the last capture's mode applies to all loaded
		// lightmaps.
		UnityEngine.LightmapSettings.lightmapsMode = lightmapCapture.m_lightmapMode;
	}

	public static void AddLightmaps(LightmapCapture lightmapCapture)
	{
		if (_singleton != null)
			_singleton._AddLightmaps(lightmapCapture);
	}
}
