/*
 * Tutorial trigger volume: when any collider enters, it finds the window registered as
 * "TutorialWindow" and sets that window's run or interact flag according to m_triggerType.
 */
using UnityEngine;

public class T_FF8D1A05 : MonoBehaviour {
    public T_FF8D1A05.eTriggerType m_triggerType;

    private T_64B68373 m_tutorialWindow;

    private void OnTriggerEnter(Collider other) {
        // The window is looked up on every entry; if it is absent nothing happens, and a flag once
        // set is not cleared here.
        m_tutorialWindow = T_E7B3064D.Singleton.GetWindow<T_64B68373>("TutorialWindow");
        if(m_tutorialWindow != null) {
            if(m_triggerType == T_FF8D1A05.eTriggerType.kRun) {
                m_tutorialWindow.m_runTriggerHit = true;
            } else if(m_triggerType == T_FF8D1A05.eTriggerType.kInteract) {
                m_tutorialWindow.m_interactTriggerHit = true;
            }
        }
    }

    public enum eTriggerType {
        kRun,
        kInteract
    }
}
