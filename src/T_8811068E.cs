/*
 * Tweens a UILabel's font size between from and to, reading and writing the size through the value
 * property on a lazily cached label. OnUpdate blends the two ends by the tween factor and, when
 * updateTable is set, flags the nearest parent UITable to reposition. Begin starts the tween from
 * the label's current size.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Tween/Tween Font Size")]
public class T_8811068E : UITweener
{
	private UILabel m_cachedLabel;

	private UITable m_table;

	public bool updateTable;

	public int from = 32;

	public int to = 64;

	public UILabel cachedLabel
	{
		get
		{
			if (this.m_cachedLabel == null)
			{
				this.m_cachedLabel = base.GetComponent<UILabel>();
			}
			return this.m_cachedLabel;
		}
	}

	public int value
	{
		get
		{
			return this.cachedLabel.fontSize;
		}
		set
		{
			this.cachedLabel.fontSize = value;
		}
	}

	protected override void OnUpdate(float factor, bool isFinished)
	{
		// Blends linearly, then the cast truncates toward zero: from 32, to 64, factor 0.5 gives
		// 48, and 40.9 would give 40.
		this.value = (int)((float)this.from * (1f - factor) + (float)this.to * factor);
		if (this.updateTable)
		{
			if (this.m_table == null)
			{
				this.m_table = NGUITools.FindInParents<UITable>(base.gameObject);
				// With no UITable among the parents, updateTable is switched off so later updates
				// skip the search.
				if (this.m_table == null)
				{
					this.updateTable = false;
					return;
				}
			}
			this.m_table.repositionNow = true;
		}
	}

	public static T_8811068E Begin(GameObject go, float duration, int fontSize)
	{
		T_8811068E tween = UITweener.Begin<T_8811068E>(go, duration);
		tween.from = tween.value;
		tween.to = fontSize;
		// A zero or negative duration applies the end size at once and disables the tween.
		if (duration <= 0f)
		{
			tween.Sample(1f, true);
			tween.enabled = false;
		}
		return tween;
	}

	[ContextMenu("Set 'From' to current value")]
	public override void SetStartToCurrentValue()
	{
		this.from = this.value;
	}

	[ContextMenu("Set 'To' to current value")]
	public override void SetEndToCurrentValue()
	{
		this.to = this.value;
	}

	[ContextMenu("Assume value of 'From'")]
	private void SetCurrentValueToStart()
	{
		this.value = this.from;
	}

	[ContextMenu("Assume value of 'To'")]
	private void SetCurrentValueToEnd()
	{
		this.value = this.to;
	}
}
