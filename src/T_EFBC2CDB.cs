using UnityEngine;

/// <summary>
/// Base of the data templates (DataTemplate, LocalizedTextTemplate): an asset that only holds its fields.
/// </summary>
public class T_EFBC2CDB : ScriptableObject
{
}
