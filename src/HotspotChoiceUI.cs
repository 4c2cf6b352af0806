/*
 * Places and fills a verb-choice menu beside the hotspot it is given, anchored to the hotspot's
 * point. A curved arrow sprite links the menu to that point. SetHotspot fills the choice slots
 * from the hotspot's active verbs and picks the arrow shape. It then mirrors the arrow toward the
 * hotspot's pivot corner and offsets the menu past the arrow. Each frame, CheckOnScreen shows the
 * arrow and menu only while the anchor point is in the camera's view, and selects or deselects the
 * hotspot to match. Choosing a verb hides the free-roam names; finishing the choice forwards the
 * verb to the hotspot.
 */
using System.Linq;
using System.Xml.Serialization;
using BRAROTOR;
using Newtonsoft.Json;
using UnityEngine;
using ALRALIA;

public class HotspotChoiceUI : MonoBehaviour
{
	/// <summary>
	/// Gap between the arrow's end and the menu, in menu units; it is multiplied by the hotspot's
	/// choice scale.
	/// </summary>
	private static Vector2 s_choiceOffset = new Vector2(36f, 36f);

	public T_2D9F19A8 m_anchor;

	public T_6876113C m_choiceUI;

	public UISprite m_arrow;

	public UISpriteAnimation m_arrowAnim;

	public UISpriteAnimation m_circleAnim;

	private ALRALIA.T_6FD30C1C m_hotspot;

	public ALRALIA.T_6FD30C1C hotSpotObj
	{
		get
		{
			return m_hotspot;
		}
	}

	public void Awake()
	{
		m_choiceUI.m_choiceDoneCallback = Interact;
		m_choiceUI.m_choiceMadeCallback = ChoiceMade;
	}

	/// <summary>
	/// The stored hotspot is laid out again only if it still has a name UI and the game is in free
	/// roam. Otherwise the reference is dropped without being deselected.
	/// </summary>
	public void OnEnable()
	{
		if (m_hotspot != null && m_hotspot.m_nameUI != null && T_A6E913D1.Instance.m_gameModeManager.CurrentMode == eGameMode.kFreeRoam)
		{
			SetHotspot(m_hotspot);
		}
		else
		{
			m_hotspot = null;
		}
	}

	/// <summary>
	/// Any failed check clears the current hotspot and returns before the new one is stored.
	/// </summary>
	public void SetHotspot(T_6FD30C1C hotspot)
	{
		if (m_choiceUI == null || m_choiceUI.m_choices == null || m_choiceUI.m_choices.Length == 0)
		{
			Debug.LogError("SetHotspot() - m_choiceUI is null or m_choiceUI.m_choices is null or no choices.");
			ClearHotSpot();
			return;
		}
		if (m_anchor == null)
		{
			Debug.LogError("SetHotspot() - m_anchor is null.");
			ClearHotSpot();
			return;
		}
		// The previous hotspot is deselected before it is replaced.
		if (m_hotspot != null)
		{
			m_hotspot.Select(false, true);
		}
		m_hotspot = hotspot;
		m_anchor.m_anchorObj = m_hotspot.m_pointAt;
		T_A0855345 currentMode = T_A6E913D1.Instance.m_graphManager.GetCurrentMode<T_A0855345>();
		// In free look, slots are fully cleared if unused verb buttons should be hidden, and only
		// emptied if not. A hotspot with no active verbs is then cleared instead of shown.
		if (currentMode != null && currentMode.isFreeLook)
		{
			for (int i = 0; i < m_choiceUI.m_choices.Length; i++)
			{
				if (currentMode.hideUnusedVerbButtons)
				{
					m_choiceUI.m_choices[i].FullClear();
				}
				else
				{
					m_choiceUI.m_choices[i].Clear();
				}
			}
			if (m_hotspot.m_activeVerbs.Count == 0)
			{
				ClearHotSpot();
				return;
			}
			for (int j = 0; j < m_hotspot.m_activeVerbs.Count; j++)
			{
				// Each verb fills the slot named by its verbPosition, so verbs do not have to be
				// listed in slot order.
				m_choiceUI.m_choices[m_hotspot.m_activeVerbs[j].verbPosition].Setup(m_hotspot.m_activeVerbs[j].nodeName, m_hotspot.m_activeVerbs[j].localizationKey, m_hotspot.m_activeVerbs[j].LocalizationSheet, m_choiceUI.m_reqMouseClick);
			}
		}
		else
		{
			for (int k = 0; k < m_choiceUI.m_choices.Length; k++)
			{
				m_choiceUI.m_choices[k].Clear();
			}
			// In the walk-test world, slot 0 shows a fixed "Test" entry instead of the hotspot's
			// verbs.
			if (!T_A6E913D1.Instance.IsUnityWalkTestWorld())
			{
				for (int l = 0; l < m_hotspot.m_activeVerbs.Count; l++)
				{
					m_choiceUI.m_choices[m_hotspot.m_activeVerbs[l].verbPosition].Setup(m_hotspot.m_activeVerbs[l].nodeName, m_hotspot.m_activeVerbs[l].localizationKey, m_hotspot.m_activeVerbs[l].LocalizationSheet, m_choiceUI.m_reqMouseClick);
					m_choiceUI.m_choices[m_hotspot.m_activeVerbs[l].verbPosition].ShowKey(false, true);
				}
			}
			else
			{
				m_choiceUI.m_choices[0].Setup("Test", string.Empty, "global", m_choiceUI.m_reqMouseClick);
			}
		}
		// Holds the tip offset of the chosen arrow shape, in sprite units. An unknown shape falls
		// back to the quarter circle.
		Vector2 zero = Vector2.zero;
		switch (m_hotspot.m_arrow)
		{
		case ALRALIA.T_6FD30C1C.T_7714DD66.kQuarterCircle:
			T_531F2DD3.SetSprite(m_arrow, "Point_Arrow_Line_Quarter_Circle_01", true);
			m_arrowAnim.namePrefix = "Point_Arrow_Line_Quarter_Circle_0";
			zero.x = 0f;
			zero.y = 4.6f;
			break;
		case ALRALIA.T_6FD30C1C.T_7714DD66.kFleche:
			T_531F2DD3.SetSprite(m_arrow, "FlecheB128", true);
			m_arrowAnim.namePrefix = "FlecheB";
			zero.x = 15f;
			zero.y = 32f;
			break;
		case ALRALIA.T_6FD30C1C.T_7714DD66.kEighthCircle:
			T_531F2DD3.SetSprite(m_arrow, "Point_Arrow_Line_Eighth_Circle_01", true);
			m_arrowAnim.namePrefix = "Point_Arrow_Line_Eighth_Circle_0";
			zero.x = 3.5f;
			zero.y = 2f;
			break;
		case ALRALIA.T_6FD30C1C.T_7714DD66.kSquiggle:
			T_531F2DD3.SetSprite(m_arrow, "Point_Arrow_Line_Sqiggle_01", true);
			m_arrowAnim.namePrefix = "Point_Arrow_Line_Sqiggle_0";
			zero.x = 2f;
			zero.y = 2f;
			break;
		default:
			T_531F2DD3.SetSprite(m_arrow, "Point_Arrow_Line_Quarter_Circle_01", true);
			m_arrowAnim.namePrefix = "Point_Arrow_Line_Quarter_Circle_0";
			zero.x = 0f;
			zero.y = 4.6f;
			break;
		}
		Vector3 localPosition = m_choiceUI.transform.localPosition;
		Vector3 localScale = m_arrow.transform.localScale;
		UIAtlasSprite atlasSprite = m_arrow.GetAtlasSprite();
		// Negative scale components mirror the arrow toward the pivot corner. The menu sits past
		// the arrow's trimmed size plus its tip offset, plus the scaled gap. For example,
		// kTopRight with a 64x64 quarter circle, no padding and both scales 1 gives x = -(64+0+36)
		// = -100 and y = -(64+4.6+36) = -104.6. Any other pivot keeps the current scale and
		// position.
		switch (m_hotspot.m_pivot)
		{
		case eUIPivot.kTopLeft:
			localScale.x = 0f - m_hotspot.m_arrowScale;
			localScale.y = m_hotspot.m_arrowScale;
			localPosition.x = ((float)(m_arrow.width - atlasSprite.paddingLeft - atlasSprite.paddingRight) + zero.x) * m_hotspot.m_arrowScale + s_choiceOffset.x * m_hotspot.m_choiceScale - (float)atlasSprite.paddingLeft;
			localPosition.y = 0f - (((float)(m_arrow.height - atlasSprite.paddingBottom - atlasSprite.paddingTop) + zero.y) * m_hotspot.m_arrowScale + s_choiceOffset.y * m_hotspot.m_choiceScale);
			break;
		case eUIPivot.kTopRight:
			localScale.x = m_hotspot.m_arrowScale;
			localScale.y = m_hotspot.m_arrowScale;
			localPosition.x = 0f - (((float)(m_arrow.width - atlasSprite.paddingLeft - atlasSprite.paddingRight) + zero.x) * m_hotspot.m_arrowScale + s_choiceOffset.x * m_hotspot.m_choiceScale);
			localPosition.y = 0f - (((float)(m_arrow.height - atlasSprite.paddingBottom - atlasSprite.paddingTop) + zero.y) * m_hotspot.m_arrowScale + s_choiceOffset.y * m_hotspot.m_choiceScale);
			break;
		case eUIPivot.kBottomLeft:
			localScale.x = 0f - m_hotspot.m_arrowScale;
			localScale.y = 0f - m_hotspot.m_arrowScale;
			localPosition.x = ((float)(m_arrow.width - atlasSprite.paddingLeft - atlasSprite.paddingRight) + zero.x) * m_hotspot.m_arrowScale + s_choiceOffset.x * m_hotspot.m_choiceScale;
			localPosition.y = ((float)(m_arrow.height - atlasSprite.paddingBottom - atlasSprite.paddingTop) + zero.y) * m_hotspot.m_arrowScale + s_choiceOffset.y * m_hotspot.m_choiceScale;
			break;
		case eUIPivot.kBottomRight:
			localScale.x = m_hotspot.m_arrowScale;
			localScale.y = 0f - m_hotspot.m_arrowScale;
			localPosition.x = 0f - (((float)(m_arrow.width - atlasSprite.paddingLeft - atlasSprite.paddingRight) + zero.x) * m_hotspot.m_arrowScale + s_choiceOffset.x * m_hotspot.m_choiceScale);
			localPosition.y = ((float)(m_arrow.height - atlasSprite.paddingBottom - atlasSprite.paddingTop) + zero.y) * m_hotspot.m_arrowScale + s_choiceOffset.y * m_hotspot.m_choiceScale;
			break;
		}
		// The tip offset takes the arrow's signed scale, so it follows the mirroring; Fleche's 15
		// at scale -1.5 becomes -22.5.
		zero.x *= localScale.x;
		zero.y *= localScale.y;
		m_arrow.transform.localScale = localScale;
		// The arrow starts on the same frame as the hotspot's name-UI arrow, and the circle
		// follows the arrow.
		if (m_arrowAnim != null)
		{
			if (m_hotspot.m_nameUI != null)
			{
				m_arrowAnim.frameIndex = m_hotspot.m_nameUI.m_arrowAnim.frameIndex;
			}
			else
			{
				m_arrowAnim.frameIndex = 0;
			}
			m_circleAnim.frameIndex = m_arrowAnim.frameIndex;
		}
		// The anchor offset adds the hotspot's horizontal UI offset to the scaled tip offset.
		// Vertically, only the tip offset applies.
		m_anchor.m_offset = new Vector3(m_hotspot.m_UIOffsetHorizontal + zero.x, zero.y, 0f);
		m_choiceUI.transform.localPosition = new Vector3(localPosition.x, localPosition.y, 0f);
		m_choiceUI.transform.localScale = Vector3.one * m_hotspot.m_choiceScale;
		// The hotspot is selected only after the whole layout is in place.
		m_hotspot.Select(true, false);
	}

	/// <summary>
	/// With the anchor target removed, CheckOnScreen stops toggling visibility and always returns
	/// false.
	/// </summary>
	public void ClearHotSpot()
	{
		if (m_hotspot != null)
		{
			m_hotspot.Select(false, true);
		}
		m_hotspot = null;
		m_anchor.m_anchorObj = null;
	}

	public void Update()
	{
		CheckOnScreen();
	}

	public void ChoiceMade(eInteractMenu verb)
	{
		T_F8FE3E1C window = T_E7B3064D.Singleton.GetWindow<T_F8FE3E1C>("FreeRoamWindow");
		window.HideNames();
	}

	public void Interact(eInteractMenu verb)
	{
		m_hotspot.Interact(verb);
	}

	public bool CheckOnScreen()
	{
		if (m_anchor != null && m_anchor.m_anchorObj != null)
		{
			// An angle under 90 degrees means the point is in front of the camera. Points behind
			// it would otherwise still project to viewport coordinates.
			float num = Vector3.Angle(T_7240AD8F.s_uiCamera3D.transform.forward, m_anchor.m_anchorObj.transform.position - T_7240AD8F.s_uiCamera3D.transform.position);
			if (num < 90f)
			{
				Vector3 position = T_7240AD8F.s_uiCamera3D.WorldToScreenPoint(m_anchor.m_anchorObj.transform.position);
				Vector3 vector = T_7240AD8F.s_uiCamera3D.ScreenToViewportPoint(position);
				// The bounds are exclusive, so a point exactly on a screen edge counts as
				// off-screen.
				if (vector.x > 0f && vector.y > 0f && vector.x < 1f && vector.y < 1f)
				{
					m_arrow.gameObject.SetActive(true);
					m_choiceUI.gameObject.SetActive(true);
					if (m_hotspot != null)
					{
						m_hotspot.Select(true, true);
					}
					return true;
				}
			}
			// The hotspot is off-screen or behind the camera: the arrow and menu are hidden and
			// the hotspot is deselected.
			m_arrow.gameObject.SetActive(false);
			m_choiceUI.gameObject.SetActive(false);
			if (m_hotspot != null)
			{
				m_hotspot.Select(false, false);
			}
		}
		return false;
	}
}
