using System;
using UnityEngine;

namespace ALRALIA
{
	public class T_8B65263E : T_1E7C15EA
	{
		public string actionText { get; set; }
        public string localizationKey {get; set;}

		public override bool Trigger()
		{
			if (!String.IsNullOrEmpty(actionText))
			{
				// Assumes an ancestor of that type exists; the text is only passed on when
				// non-empty.
				var newRoot = GetAncestorOfBaseType(typeof(T_311FD922)) as T_311FD922;
				newRoot.TextTriggered(actionText, localizationKey);
			}
			return true;
		}

		/// <summary>The text is passed on at once, so the action is complete as soon as it is triggered.</summary>
		public override bool IsComplete()
		{
			return true;
		}
	}
}
