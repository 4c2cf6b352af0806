/*
 * Keeps one shared set of BaseBehavior objects and drives them from a single Unity component. Each
 * frame, Update passes Time.deltaTime to those with m_updateOnStart set, and LateUpdate then calls
 * UpdateLookAts on all of them.
 */
using System.Collections.Generic;
using UnityEngine;

public class BehaviorManager : MonoBehaviour {

	static BehaviorManager s_instance = null;
	public static BehaviorManager Instance {
		get {
			// Reuses a component already in the scene; only if none exists is a new object built
			// and moved, then looked up again to fill the cache.
			if(s_instance == null) {
				s_instance = FindObjectOfType(typeof(BehaviorManager)) as BehaviorManager;
				
				if (s_instance == null) {
					var obj = new GameObject();
					obj.AddComponent<BehaviorManager>();
					obj.name = "BehaviorManager";
					UtilityCode.MoveObjectToEntryScene(obj, true);
					s_instance = FindObjectOfType(typeof(BehaviorManager)) as BehaviorManager;
				}
			}
			return s_instance;
		}
	}
	private HashSet<BaseBehavior>.Enumerator m_enumerator;
	private HashSet<BaseBehavior> m_behaviors = new HashSet<BaseBehavior>();

	public void AddBehavior(BaseBehavior behavior){
		if (m_behaviors.Contains (behavior)) {
			return;
		}
		m_behaviors.Add (behavior);
	}

	public void RemoveBehavior(BaseBehavior behavior){
		if (m_behaviors.Contains (behavior)) {
			m_behaviors.Remove (behavior);
		}
	}

	void Update () {
		m_enumerator = m_behaviors.GetEnumerator ();
		while (m_enumerator.MoveNext ()) {
			if (m_enumerator.Current.m_updateOnStart) {
				m_enumerator.Current.UpdateTime (Time.deltaTime);
			}
		}
	}
	
	void LateUpdate(){
		m_enumerator = m_behaviors.GetEnumerator ();
		while (m_enumerator.MoveNext ()) {
			m_enumerator.Current.UpdateLookAts ();
		}
	}
}
