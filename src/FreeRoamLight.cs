/*
 * Shows m_light only while the game is in free-roam mode, by hiding it at start and toggling it
 * from the game mode manager's change callback.
 */
using UnityEngine;

public class FreeRoamLight : MonoBehaviour {
    public Light m_light;

    // Start is called before the first frame update
    void Start() {
        // The light stays hidden until a mode change reports free roam, even if play is already in
        // that mode.
        if ( m_light != null ) {
            m_light.gameObject.SetActive( false );
        }
        if ( T_A6E913D1.Instance != null && T_A6E913D1.Instance.m_gameModeManager != null ) {
            T_A6E913D1.Instance.m_gameModeManager.RegisterOnModeChanged( OnGameModeChanged );
        }
    }

    /// <summary>
    /// This pairs with the registration in Start, so the callback is removed when this object goes
    /// away.
    /// </summary>
    private void OnDestroy() {
        if ( T_A6E913D1.Instance != null && T_A6E913D1.Instance.m_gameModeManager != null ) {
            T_A6E913D1.Instance.m_gameModeManager.UnregisterOnModeChanged( OnGameModeChanged );
        }
    }

    // Update is called once per frame
    void Update() {

    }

    void OnGameModeChanged( eGameMode newMode, eGameMode oldMode ) {
        if ( m_light != null ) {
            if ( newMode == eGameMode.kFreeRoam ) {
                m_light.gameObject.SetActive( true );
            }
            else {
                m_light.gameObject.SetActive( false );
            }
        }
    }
}
