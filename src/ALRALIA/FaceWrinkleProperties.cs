/*
 * Holds eight wrinkle weights for its owner and copies them onto a T_AFD88E6E component found on
 * the owner's instance. Each property setter stores its value and then copies all eight weights
 * onto that component, looking the component up first if none is cached. PostLoadLate subscribes
 * to the owner's InstanceChangedEvent when the owner is a T_4B84CB26, so a new instance triggers a
 * fresh lookup. Unload and Dispose remove that subscription. Weights set while no component can be
 * found stay only in the fields until a later setter call succeeds.
 */
using UnityEngine;
using ALRALIA;
using BRAROTOR;

namespace ALRALIA
{
    public class FaceWrinkleProperties : T_7EEB648C
    {
		//////////////////////////////////////////////////////////////////////////
		/////	Fields

        private T_AFD88E6E m_character;
        /// <summary>
        /// Set only in PostLoadLate. A non-null value means the handler is attached, which Unload
        /// and Dispose check before unsubscribing.
        /// </summary>
        private T_4B84CB26 m_actor;
        /// <summary>
        /// Backing values for the eight weights. No range is enforced, so each value is passed
        /// through to the component unchanged.
        /// </summary>
        private float m_wrinkleWeight0;
        private float m_wrinkleWeight1;
        private float m_wrinkleWeight2;
        private float m_wrinkleWeight3;
        private float m_wrinkleWeight4;
        private float m_wrinkleWeight5;
        private float m_wrinkleWeight6;
        private float m_wrinkleWeight7;

        //////////////////////////////////////////////////////////////////////////
		/////	Constructor

        public FaceWrinkleProperties() : base()
        {
        }

        //////////////////////////////////////////////////////////////////////////
		/////	Properties


		/// <summary>
		/// Wrinkle 0 weight.
		/// </summary>
        public float WrinkleWeight0
        {
            get { return m_wrinkleWeight0; }
            set
            {
                m_wrinkleWeight0 = value;
                // Writing any single weight re-sends all eight, so setting all eight in turn
                // performs eight full copies.
                ApplyWrinkleWeights();
            }
        }
		/// <summary>
		/// Wrinkle 1 weight.
		/// </summary>
        public float WrinkleWeight1
        {
            get { return m_wrinkleWeight1; }
            set
            {
                m_wrinkleWeight1 = value;
                ApplyWrinkleWeights();
            }
        }
		/// <summary>
		/// Wrinkle 2 weight.
		/// </summary>
        public float WrinkleWeight2
        {
            get { return m_wrinkleWeight2; }
            set
            {
                m_wrinkleWeight2 = value;
                ApplyWrinkleWeights();
            }
        }
		/// <summary>
		/// Wrinkle 3 weight.
		/// </summary>
        public float WrinkleWeight3
        {
            get { return m_wrinkleWeight3; }
            set
            {
                m_wrinkleWeight3 = value;
                ApplyWrinkleWeights();
            }
        }
		/// <summary>
		/// Wrinkle 4 weight.
		/// </summary>
        public float WrinkleWeight4
        {
            get { return m_wrinkleWeight4; }
            set
            {
                m_wrinkleWeight4 = value;
                ApplyWrinkleWeights();
            }
        }
		/// <summary>
		/// Wrinkle 5 weight.
		/// </summary>
        public float WrinkleWeight5
        {
            get { return m_wrinkleWeight5; }
            set
            {
                m_wrinkleWeight5 = value;
                ApplyWrinkleWeights();
            }
        }
		/// <summary>
		/// Wrinkle 6 weight.
		/// </summary>
        public float WrinkleWeight6
        {
            get { return m_wrinkleWeight6; }
            set
            {
                m_wrinkleWeight6 = value;
                ApplyWrinkleWeights();
            }
        }
		/// <summary>
		/// Wrinkle 7 weight.
		/// </summary>
        public float WrinkleWeight7
        {
            get { return m_wrinkleWeight7; }
            set
            {
                m_wrinkleWeight7 = value;
                ApplyWrinkleWeights();
            }
        }

        //////////////////////////////////////////////////////////////////////////
		/////	Methods

        public override void SetAttribute(string name, object value, int index)
        {
            base.SetAttribute(name, value, index);
        }

        public override void PostLoadLate()
        {
            // The as cast yields null when the owner is not a T_4B84CB26. In that case nothing is
            // subscribed, FindCharacter can never succeed, and the setters only update the fields.
            m_actor = owner as T_4B84CB26;
            if (m_actor != null)
            {
                m_actor.InstanceChangedEvent += this.OnInstanceChanged;
            }
            base.PostLoadLate();
        }

        public override void Unload()
        {
            if (m_actor != null)
            {
                // Unsubscribing and then nulling the reference makes a later Unload or Dispose a
                // no-op, so the handler is never removed twice.
                m_actor.InstanceChangedEvent -= this.OnInstanceChanged;
                m_actor = null;
            }
            base.Unload();
        }

        /// <summary>
        /// Does the same unsubscription as Unload but does not call base.Unload.
        /// </summary>
        void Dispose()
        {
            if (m_actor != null)
            {
                m_actor.InstanceChangedEvent -= this.OnInstanceChanged;
                m_actor = null;
            }
        }

        void OnInstanceChanged()
        {
            // Only re-caches the component. The current weights reach the new component on the
            // next setter call, not here.
            FindCharacter();
        }

        void ApplyWrinkleWeights()
        {
            // Lazy lookup covers setters called before any instance change has been seen.
            if (m_character == null)
            {
                FindCharacter();
            }
            if (m_character != null)
            {
                // Reads go through the properties, which simply return the backing fields.
                m_character.m_wrinkleWeight0 = WrinkleWeight0;
                m_character.m_wrinkleWeight1 = WrinkleWeight1;
                m_character.m_wrinkleWeight2 = WrinkleWeight2;
                m_character.m_wrinkleWeight3 = WrinkleWeight3;
                m_character.m_wrinkleWeight4 = WrinkleWeight4;
                m_character.m_wrinkleWeight5 = WrinkleWeight5;
                m_character.m_wrinkleWeight6 = WrinkleWeight6;
                m_character.m_wrinkleWeight7 = WrinkleWeight7;
            }
        }

        void FindCharacter()
        {
            if (owner is T_4B84CB26)
            {
                T_4B84CB26 actor = owner as T_4B84CB26;
                // When the instance is null, m_character is left untouched rather than cleared.
                if (actor.Instance != null)
                {
                    // If the instance lacks the component, this stores null, so
                    // ApplyWrinkleWeights skips the copy and retries the lookup on the next set.
                    m_character = actor.Instance.GetComponent<T_AFD88E6E>();
                }
            }
        }
	}
}
