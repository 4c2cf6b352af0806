/*
 * Runs in edit mode too. Ticking m_checkLights runs a single pass over all loaded lights. For
 * every light that is not baked, it logs a warning if its culling mask leaves out any layer other
 * than the four named in Start.
 */
using UnityEngine;

[ExecuteInEditMode]
public class T_2EF6CA18 : MonoBehaviour
{
    public bool m_checkLights;

    private uint m_otherLayersMask;

    private void Start()
    {
        uint[] array = new uint[]
        {
            1u << LayerMask.NameToLayer("Default"),
            1u << LayerMask.NameToLayer("Environment"),
            1u << LayerMask.NameToLayer("Character"),
            1u << LayerMask.NameToLayer("MainCharacter"),
        };

        // Starts with all 32 bits set and clears the bit of each named layer. The result holds
        // every layer the lights are required to include.
        m_otherLayersMask = uint.MaxValue;

        for (int i = 0; i < array.Length; i++)
        {
            m_otherLayersMask &= ~array[i];
        }
    }

    private void Update()
    {
        if (m_checkLights)
        {
            // Cleared at once, so each tick of the flag runs exactly one pass.
            m_checkLights = false;

            Light[] allLights = Resources.FindObjectsOfTypeAll(typeof(Light)) as Light[];

            foreach (Light light in allLights)
            {
                if (light.isBaked)
                    continue;

                int check = light.cullingMask;
                uint checkUint = (uint)check;
                // Warns when any required bit is missing from the light's mask. The four named
                // layers may be left out freely.
                if ((checkUint & m_otherLayersMask) != m_otherLayersMask)
                {
                    CoreUtils.Logger.WarningMsg("Warning, light " + light.name + " excludes some invalid light layers");
                }
            }
        }
    }
}
