/*
 * Credits entry holding its text and a credit type, which is kBody unless set otherwise. The enum
 * covers header, subheader, title, body and image entries.
 */
using UnityEngine;
using ALRALIA;
using BRAROTOR;
using GALROLIA3;

namespace _1C948E24B
{
    public class T_429B21AA : T_5F9933AE
    {
        public T_429B21AA()
        {
        }

        public CreditType creditsType
        {
            get { return m_creditsType; }
            set { m_creditsType = value; }
        }

        public string text { get; set; }

        private CreditType m_creditsType = CreditType.kBody;
        public enum CreditType { kHeader, kSubheader, kTitle, kBody, kImage }
    }
}
