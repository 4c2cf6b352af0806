namespace StoryEngine {
    public class ConditionNode : StoryNode {
        private bool m_active = true;
        public ConditionNode() {
        }
        public Conditional conditional {
            get;
            set;
        }
        /// <summary>
        /// Always reports itself complete, so it never holds up whatever waits on it.
        /// </summary>
        public override bool IsComplete() {
            return true;
        }
        /// <summary>
        /// Triggering does no work of its own and always reports success.
        /// </summary>
        public override bool Trigger() {
            return true;
        }
        /// <summary>
        /// Kept out of traversal, so walks over the story graph skip this node.
        /// </summary>
        public override bool IncludeInTraversal() {
            return false;
        }
        public bool active {
            get {
                return m_active;
            }
            set {
                m_active = value;
            }
        }
        /// <summary>
        /// The owning project is copied onto the conditional before the conditional's own
        /// PostLoadLate runs, so that step can already use the project; a null conditional is
        /// skipped.
        /// </summary>
        public override void PostLoadLate() {
            base.PostLoadLate();
            if (conditional != null) {
                conditional.m_owningProject = m_owningProject;
                conditional.PostLoadLate();
            }
        }
    }
}
