using UnityEngine;

/// <summary>
/// The paper a graffiti spot reveals (GraffitiModController shows its object for any variant but the first).
/// </summary>
public class MailboxPostFXRevealer : MonoBehaviour
{
}
