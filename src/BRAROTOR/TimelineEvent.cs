/*
 * Reacts to timeline time changes. TimeChanged drops updates while unloading, disabled or aimed at
 * another sequence, fires Started when playback crosses activeStartTime going forward, and passes
 * every accepted update to UpdateTime for subclasses. The owning project is worked out again from
 * owner after create, load and late load, and PostLoad also copies it onto track. Unload clears
 * the owner, mode and track references.
 */
using UnityEngine;
using GALROLIA3;

namespace BRAROTOR {
    public class TimelineEvent : T_78CE2E9C {
        private bool debugMode;
        private bool isEnabled = true;

        public TimelineEvent () {
        }

        public float startTime { get; set; }

        /// <summary>
        /// Subclasses can override this to move the point where TimeChanged fires Started away from
        /// startTime.
        /// </summary>
        public virtual float activeStartTime {
            get {
                return startTime;
            }
        }

        [T_F7663028]
        public T_C03E2C0 owner { get; set; }

        [T_F7663028]
        public T_F53DDC15 mode { get; set; }

        [T_F7663028]
        public T_C89750F track { get; set; }

        public bool enabled {
            get {
                return isEnabled;
            }
            set {
                isEnabled = value;
            }
        }

        public virtual bool evaluateDuringSkip {
            get {
                return true;
            }
        }

        /// <summary>
        /// Outside a traversal skip this always returns true; during a skip it uses the overridable
        /// evaluateDuringSkip, which defaults to true.
        /// </summary>
        public bool EvaluateDuringSkip () {
            if (T_A6E913D1.Instance.m_graphManager.TraversalSkipping) {
                return evaluateDuringSkip;
            }
            return true;
        }

        public override void PostCreate () {
            UnityEngine.Debug.Log("TimelineEvent.PostCreate");
            base.PostCreate();
            m_owningProject = FindOwningProject();
        }

        public override void PostLoad (Transform parent) {
            m_owningProject = FindOwningProject();
            if (track != null) {
                // The track gets the same project so both resolve against one owner.
                track.m_owningProject = m_owningProject;
            }
        }

        public override void PostLoadLate () {
            base.PostLoadLate();
            m_owningProject = FindOwningProject();
        }

        /// <summary>
        /// With a null owner the current m_owningProject is kept; otherwise the owner itself is
        /// used if it is a T_1C4E8E29, else its ancestor of that type.
        /// </summary>
        T_C03E2C0 FindOwningProject () {
            T_C03E2C0 project;
            project = m_owningProject;
            if (owner != null) {
                if (owner is T_1C4E8E29) {
                    project = owner;
                }
                else {
                    project = owner.GetAncestorOfBaseType(typeof(T_1C4E8E29));
                }
            }
            return project;
        }

        public override void Unload () {
            base.Unload();
            owner = null;
            mode = null;
            track = null;
        }

        public virtual void Enable (bool enable) {
        }

        public virtual void TimeChanged (T_156BDACC.TimelineInfo info) {
            if (IsUnloading || !enabled) {
                return;
            }
            ALRALIA.T_58A5E6E2 sequence = mode as ALRALIA.T_58A5E6E2;
            // A null OwningSeq, or a mode that is not a sequence, lets the update through.
            if (sequence != null && info.OwningSeq != null && info.OwningSeq != sequence) {
                return;
            }
            if (EvaluateDuringSkip()) {
                // Fires only on a forward crossing: with start 2.0, previous 1.5 and current 2.0
                // it fires, but previous 2.0 and current 2.5 does not, and moving backward never
                // does.
                if (info.PreviousTime < activeStartTime && info.CurrentTime >= activeStartTime) {
                    Started();
                }
                UpdateTime(info);
            }
        }

        public virtual void PlayModeChanged (T_156BDACC.TimelineInfo info) {
        }

        protected virtual void PostTimeChanged () {
        }

        protected virtual void UpdateTime (T_156BDACC.TimelineInfo info) {
        }

        public virtual void Started () {
        }

        public bool DebugMode {
            get {
                return debugMode;
            }
            set {
                debugMode = value;
            }
        }

        protected void DebugLog (string message, int indent = 0) {
            if (!DebugMode) {
                return;
            }
            // With indent 2 this yields nodeName, three tabs, a space, then the message.
            string text = nodeName + "\t";
            for (int i = 0; i < indent; i++) {
                text += "\t";
            }
            text = text + " " + message;
            T_EF48DC26.Msg(text);
        }

        protected T_4B84CB26 typedOwner {
            get {
                // Null when owner is not a T_4B84CB26.
                return owner as T_4B84CB26;
            }
        }
    }
}
