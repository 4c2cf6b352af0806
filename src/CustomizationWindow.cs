using UnityEngine;

/// <summary>
/// The outfit window of the customization mode (also T_9806DB88). While the dialog's choices pick a DLC
/// outfit (s_DLCOutfitSelect), DialogWindow records the picked choice's index in s_DLCChoiceValue. Story
/// markers change the player's outfit to the one the game data has loaded (DoChangeOutfit) and show the
/// window's controls again after a sequence (UnhideUI).
/// </summary>
public class CustomizationWindow : Window
{
    public static bool s_DLCOutfitSelect;
    public static int s_DLCChoiceValue;

    /// <summary>The window's controls.</summary>
    public GameObject m_ui;

    private GameObject m_outfit;

    public void UnhideUI()
    {
        if (m_ui != null)
            m_ui.SetActive(true);
    }

    /// <summary>
    /// Puts a copy of the loaded outfit (GameDataManager.currentCharacterAsset) on the main character in place
    /// of the one this window put on before. Without a loaded outfit or a main character nothing changes.
    /// </summary>
    public void DoChangeOutfit()
    {
        T_CharacterAsset asset = GameManager.Instance.m_gameDataManager.currentCharacterAsset;
        T_C3DD66D9 character = GameManager.Instance.m_mainCharacter;
        if (asset == null || asset.instantiated == null || character == null)
            return;
        if (m_outfit != null)
            Destroy(m_outfit);
        m_outfit = Instantiate(asset.instantiated, character.transform);
    }
}
