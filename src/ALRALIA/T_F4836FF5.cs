/*
 * Abstract base that holds a T_E8819104 playback token, an AISAC key name and value, and several
 * float settings. When it unloads, it frees the token before calling the base UnloadEarly.
 */
using UnityEngine;
using BRAROTOR;

namespace ALRALIA
{
    public abstract class T_F4836FF5 : T_7EEB648C
    {
        public T_E8819104.PlayBackToken m_token = null;
        public uint m_tokenID;
        public const long c_TIME_OFFSET_MAX = 80;
        public const float c_FADE_OFFSET_FAILURE = 0.1f;    // offset failure time for cross fading

        private string _aisacName = string.Empty;
        private float _aisacValue;

        protected T_F4836FF5() {}

        public float volume { get; set; }
        public float pitch { get; set; }
        public float pan { get; set; }
        public float spatial3DBlend { get; set; }
        /// <summary>
        /// Always false, so this item is not evaluated while a skip is running.
        /// </summary>
        public override bool evaluateDuringSkip { get { return false; } }

        /// <summary>CRIAtomCueインポート用。</summary>
        public virtual string Cue_Name { get { return string.Empty; } set {} }
        /// <summary>CRIAtomCueインポート用。</summary>
        public virtual string Sheet_Name { get { return string.Empty; } set {} }

        /// <summary>AISACのキー名プロパティ。</summary>
        public string aisacName { get { return _aisacName; } set { _aisacName = value; } }
        /// <summary>AISACのキー値のプロパティ。</summary>
        public float aisacValue
        {
            get { return _aisacValue; }
            set
            {
                // While aisacName is null or empty, any value set is discarded, so the name has to
                // be set first. Otherwise the value is clamped to 0..1, for example 1.5 becomes 1
                // and -0.2 becomes 0.
                if (!string.IsNullOrEmpty(_aisacName))
                {
                    if (value < 0f) value = 0f;
                    else if (value > 1f) value = 1f;
                    _aisacValue = value;
                }
            }
        }

        public override void UnloadEarly()
        {
            if (m_token != null)
            {
                // The token is passed by ref together with m_tokenID, and only when a token is
                // present.
                T_E8819104.FreeToken(ref m_token, m_tokenID);
            }
            base.UnloadEarly();
        }
    }
}
