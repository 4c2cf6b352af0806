/*
 * Reports itself complete at once and, when triggered, restarts its nearest T_311FD922 ancestor by
 * running that ancestor's CR_Restart coroutine on the T_A6E913D1 instance.
 */
using UnityEngine;

namespace ALRALIA
{
    public class T_3E49B377 : T_1E7C15EA
    {
        public override bool IsComplete()
        {
            return true;
        }

        public override bool Trigger()
        {
            T_311FD922 ancestor = GetAncestorOfBaseType(typeof(T_311FD922)) as T_311FD922;
            if (ancestor != null)
            {
                T_A6E913D1.Instance.StartCoroutine(ancestor.CR_Restart());
            }
            return true;
        }
    }
}
