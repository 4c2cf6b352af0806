/*
 * Component that also runs in edit mode and holds an instance ID string, empty by default.
 */
using UnityEngine;

[ExecuteInEditMode]
public class T_EA34FB09 : MonoBehaviour
{
    public string m_instanceID = string.Empty;
}
