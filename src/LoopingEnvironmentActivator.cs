/*
 * Names an environment and links its controller, for LoopingEnvironmentManager to find and
 * activate.
 */
using UnityEngine;

public class LoopingEnvironmentActivator : MonoBehaviour
{
    public LoopingEnvironmentController m_primaryControl;
    public string m_environmentName = string.Empty;
}
