/*
 * Shows the scenes of one episode as a row of pooled cards that scroll sideways. Awake builds a
 * pool of 15 cards, wires the arrow callbacks and works out the visible edges. Setup gathers every
 * scene under the episode, and SetupEpisode turns those scenes into cards and menu buttons. A held
 * arrow moves the grid directly, a clicked arrow tweens by one cell, and highlighting a card
 * tweens just far enough to bring it into view. Back returns the cards to the pool and hides the
 * window.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class T_SceneSelectWindow : MonoBehaviour
{
	public T_SceneSelectWindow()
	{
	}

	public T_DSceneCard m_scene;

	public T_SelectionMenu m_buttonMenu;

	public T_SceneSelectionWindow m_window;

	public T_Arrow m_leftArrow;

	public T_Arrow m_rightArrow;

	public T_ContainerCollecorGrid m_sceneGrid;

	public T_TweenParent m_sceneSlider;

	public T_Label m_sceneTitle;

	public T_Label m_sceneDescription;

	public T_Label m_collectableModeDescLabel;

	private D_ObjectGroup m_scenes;

	private T_DSceneCard m_currentHighlight;

	/// <summary>
	/// Leftmost x the grid may scroll to, set in SetupEpisode; 0 is the rightmost.
	/// </summary>
	private float m_minPosition;

	/// <summary>
	/// Left and right edges of the visible area in the grid parent's space; the two edges are
	/// ActiveWidth apart.
	/// </summary>
	private float m_leftBoundary;

	private float m_maxPosition;

	private float m_rightBoundary;

	private const int SCENE_MAX = 15;

	private float m_arrowMoveSpeed = 10f;

	private float m_arrowBufferSpace = 50f;

	/// <summary>
	/// Seconds of tween per unit of travel, so 200 units take 0.14 seconds.
	/// </summary>
	private float m_sliderTravelTime = 0.0007f;

	public List<D_SceneData> m_sceneData = new List<D_SceneData>();

	private List<T_DSceneCard> m_sceneCards = new List<T_DSceneCard>();

	public void Awake()
	{
		// The template card becomes the pool's first member, and 14 more are added to reach
		// SCENE_MAX before the template is deactivated.
		this.m_scenes = new D_ObjectGroup(this.m_scene.gameObject, this.m_scene.transform.parent, 15);
		this.m_scenes.Add(this.m_scene.GetComponent<T_BaseTweenController>());
		this.m_scenes.AddObjects(14);
		this.m_scene.gameObject.SetActive(false);
		this.m_leftArrow.m_holdCallback = new Action<T_Arrow>(this.LeftPressed);
		this.m_rightArrow.m_holdCallback = new Action<T_Arrow>(this.RightPressed);
		this.m_leftArrow.m_clickedCallback = new Action<T_Arrow>(this.LeftClicked);
		this.m_rightArrow.m_clickedCallback = new Action<T_Arrow>(this.RightClicked);
		// Example: an ActiveWidth of 1280 and a grid parent x of -100 give a left edge of -540 and
		// a right edge of 740.
		this.m_leftBoundary = -(T_FlowManager.Singleton.ActiveWidth * 0.5f) - this.m_sceneGrid.transform.parent.localPosition.x;
		this.m_rightBoundary = T_FlowManager.Singleton.ActiveWidth - Mathf.Abs(this.m_leftBoundary);
		this.m_sceneSlider.EnableTween(false);
	}

	public void Setup(D_EpisodeData p_episode)
	{
		bool flag = T_GameManager.Instance.IsAllowDebugOptions() && this.m_window.m_debugCollectorsMode;
		if (flag)
		{
			this.m_collectableModeDescLabel.text = "DEBUG SCENE SELECT";
			this.m_collectableModeDescLabel.textKey = string.Empty;
		}
		else
		{
			this.m_collectableModeDescLabel.text = "Collectors Mode";
			this.m_collectableModeDescLabel.textKey = "SCENESELECTION_UI_COLLECTORS_MODE";
		}
		this.m_buttonMenu.m_resetOnEnable = true;
		this.m_sceneData.Clear();
		p_episode.GetChildrenOfTypeRecursively<D_SceneData>(this.m_sceneData);

		this.m_window.SetOptions(true, false, true);
		this.SetupEpisode();
		base.gameObject.SetActive(true);
		this.m_sceneGrid.Reposition();
	}

	public void SetupEpisode()
	{
		this.m_scenes.ReleaseAllObjects();
		this.m_sceneCards.Clear();
		this.m_buttonMenu.ClearButtons();
		for (int i = 0; i < this.m_sceneData.Count; i++)
		{
			// A null result from the pool skips the card. The data index is the count of cards
			// made so far, so a skipped scene's data goes to the next card, while the name still
			// uses i.
			T_BaseTweenController obj = this.m_scenes.GetObject(true);
			if (obj != null)
			{
				T_DSceneCard component = obj.GetComponent<T_DSceneCard>();
				component.Setup(this.m_sceneData[this.m_sceneCards.Count]);
				component.gameObject.name = "Scene" + i.ToString("00");
				this.m_buttonMenu.AddButton(component, -1);
				this.m_sceneCards.Add(component);
			}
		}
		// Example: a cellWidth of 200, 10 scenes and a key art width of 1280 give -(2000 - 1280 +
		// 50) = -770. With 5 scenes the result is +230, above 0, so the grid cannot scroll right
		// and RightPressed hides its arrow.
		this.m_minPosition = -(this.m_sceneGrid.cellWidth * ((float)this.m_sceneData.Count) - this.m_window.m_keyArtBG.width + this.m_arrowBufferSpace);
		this.m_sceneGrid.transform.localPosition = Vector3.zero;
		this.m_sceneGrid.Reposition();
		this.m_leftArrow.gameObject.SetActive(false);
		this.m_rightArrow.gameObject.SetActive(true);
		this.m_buttonMenu.ResetMenu();
	}

	/// <summary>
	/// Rebuilds the cards, then selects the card showing p_scene with reset-on-enable switched off
	/// and rewinds the slider tween. Reset-on-enable is switched back on at the end whether or not
	/// a card matched.
	/// </summary>
	public void SetScene(D_EpisodeData p_episode, D_SceneData p_scene)
	{
		this.Setup(p_episode);
		for (int i = 0; i < this.m_sceneCards.Count; i++)
		{
			bool flag = this.m_sceneCards[i].CurrentData == p_scene;
			if (flag)
			{
				this.m_buttonMenu.m_resetOnEnable = false;
				this.m_buttonMenu.SelectedButton = this.m_sceneCards[i];
				this.m_sceneSlider.m_playForward = false;
				this.m_sceneSlider.ResetTween(false);
				this.m_sceneSlider.m_playForward = true;
				this.UpdateArrows();
			}
		}
		this.m_buttonMenu.m_resetOnEnable = true;
	}

	public void SceneHighlighted(T_DSceneCard p_sceneCard, bool p_force)
	{
		this.m_currentHighlight = p_sceneCard;
		this.m_sceneTitle.text = this.m_currentHighlight.CurrentData.nameKey;
		this.m_sceneTitle.textKey = this.m_currentHighlight.CurrentData.nameKey;
		this.m_sceneDescription.text = this.m_currentHighlight.CurrentData.descriptionKey;
		this.m_sceneDescription.textKey = this.m_currentHighlight.CurrentData.descriptionKey;
		bool flag = !p_force;
		if (flag)
		{
			// Compares the card's left edge with the visible left edge in grid space. Example: a
			// card left edge of -600 against a visible left edge of -540 is an overrun of -60, so
			// the target moves right by 60 + 50 = 110 and the tween lasts 0.077 s.
			bool flag2 = p_sceneCard.transform.localPosition.x - this.m_sceneGrid.cellWidth * 0.5f < -this.m_sceneGrid.transform.localPosition.x + this.m_leftBoundary;
			if (flag2)
			{
				TransformTween transformTween = (TransformTween)this.m_sceneSlider.m_tween;
				transformTween.SetStartToCurrentValue();
				Vector3 to = transformTween.to;
				to.x = transformTween.from.x - (p_sceneCard.transform.localPosition.x - this.m_sceneGrid.cellWidth * 0.5f - (-this.m_sceneGrid.transform.localPosition.x + this.m_leftBoundary) - this.m_arrowBufferSpace);
				transformTween.to = to;
				transformTween.duration = Mathf.Abs(transformTween.to.x - transformTween.from.x) * this.m_sliderTravelTime;
				this.m_sceneSlider.ResetTween(true);
			}
			else
			{
				// The same rule, mirrored for the right edge, which also leaves 50 units of space.
				bool flag3 = p_sceneCard.transform.localPosition.x + this.m_sceneGrid.cellWidth * 0.5f > -this.m_sceneGrid.transform.localPosition.x + this.m_rightBoundary;
				if (flag3)
				{
					TransformTween transformTween2 = (TransformTween)this.m_sceneSlider.m_tween;
					transformTween2.SetStartToCurrentValue();
					Vector3 to2 = transformTween2.to;
					to2.x = transformTween2.from.x + (-this.m_sceneGrid.transform.localPosition.x + this.m_rightBoundary - (p_sceneCard.transform.localPosition.x + this.m_sceneGrid.cellWidth * 0.5f) - this.m_arrowBufferSpace);
					transformTween2.to = to2;
					transformTween2.duration = Mathf.Abs(transformTween2.to.x - transformTween2.from.x) * this.m_sliderTravelTime;
					this.m_sceneSlider.ResetTween(true);
				}
				else
				{
					// The card is already in view, so start and end are both set to the current
					// value and the tween is disabled, stopping any scroll in progress.
					TransformTween transformTween3 = (TransformTween)this.m_sceneSlider.m_tween;
					transformTween3.SetStartToCurrentValue();
					transformTween3.SetEndToCurrentValue();
					this.m_sceneSlider.EnableTween(false);
				}
			}
		}
	}

	/// <summary>
	/// Hold handler: moves the grid 10 units per call, clamped at 0; the left arrow hides on the
	/// call after 0 is reached.
	/// </summary>
	public void LeftPressed(T_Arrow p_arrow)
	{
		bool flag = this.m_sceneGrid.transform.localPosition.x < 0f;
		if (flag)
		{
			Vector3 localPosition = this.m_sceneGrid.transform.localPosition;
			localPosition.x = Mathf.Min(0f, localPosition.x + this.m_arrowMoveSpeed);
			this.m_sceneGrid.transform.localPosition = localPosition;
			this.m_rightArrow.gameObject.SetActive(true);
		}
		else
		{
			this.m_leftArrow.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Click handler, ignored while the arrow reports IsHeld. It steps one cell, or snaps to 0 when
	/// less than a cell remains: a cellWidth of 200 at x -150 gives 50, which is not below 0, so
	/// the target is 0.
	/// </summary>
	public void LeftClicked(T_Arrow p_arrow)
	{
		bool flag = !p_arrow.IsHeld;
		if (flag)
		{
			bool flag2 = this.m_sceneGrid.transform.localPosition.x < 0f;
			if (flag2)
			{
				TransformTween transformTween = (TransformTween)this.m_sceneSlider.m_tween;
				transformTween.SetStartToCurrentValue();
				Vector3 to = transformTween.to;
				bool flag3 = this.m_sceneGrid.transform.localPosition.x + this.m_sceneGrid.cellWidth < 0f;
				if (flag3)
				{
					to.x = transformTween.from.x + this.m_sceneGrid.cellWidth;
				}
				else
				{
					to.x = 0f;
				}
				transformTween.to = to;
				transformTween.duration = Mathf.Abs(transformTween.to.x - transformTween.from.x) * this.m_sliderTravelTime;
				this.m_sceneSlider.ResetTween(true);
				this.m_rightArrow.gameObject.SetActive(true);
			}
			else
			{
				this.m_leftArrow.gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Mirror of LeftPressed, clamped at m_minPosition instead of 0.
	/// </summary>
	public void RightPressed(T_Arrow p_arrow)
	{
		bool flag = this.m_sceneGrid.transform.localPosition.x > this.m_minPosition;
		if (flag)
		{
			Vector3 localPosition = this.m_sceneGrid.transform.localPosition;
			localPosition.x = Mathf.Max(localPosition.x - this.m_arrowMoveSpeed, this.m_minPosition);
			this.m_sceneGrid.transform.localPosition = localPosition;
			this.m_leftArrow.gameObject.SetActive(true);
		}
		else
		{
			this.m_rightArrow.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Mirror of LeftClicked, stepping toward m_minPosition.
	/// </summary>
	public void RightClicked(T_Arrow p_arrow)
	{
		bool flag = !p_arrow.IsHeld;
		if (flag)
		{
			bool flag2 = this.m_sceneGrid.transform.localPosition.x > this.m_minPosition;
			if (flag2)
			{
				TransformTween transformTween = (TransformTween)this.m_sceneSlider.m_tween;
				transformTween.SetStartToCurrentValue();
				Vector3 to = transformTween.to;
				bool flag3 = this.m_sceneGrid.transform.localPosition.x - this.m_sceneGrid.cellWidth > this.m_minPosition;
				if (flag3)
				{
					to.x = transformTween.from.x - this.m_sceneGrid.cellWidth;
				}
				else
				{
					to.x = this.m_minPosition;
				}
				transformTween.to = to;
				transformTween.duration = Mathf.Abs(transformTween.to.x - transformTween.from.x) * this.m_sliderTravelTime;
				this.m_sceneSlider.ResetTween(true);
				this.m_leftArrow.gameObject.SetActive(true);
			}
			else
			{
				this.m_rightArrow.gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// The left arrow shows when the grid is scrolled away from 0, and the right arrow while the
	/// grid is above m_minPosition.
	/// </summary>
	public void UpdateArrows()
	{
		this.m_leftArrow.gameObject.SetActive(this.m_sceneGrid.transform.localPosition.x < 0f);
		this.m_rightArrow.gameObject.SetActive(this.m_sceneGrid.transform.localPosition.x > this.m_minPosition);
	}

	public void SliderFinished()
	{
		this.UpdateArrows();
	}

	public void UpdateAcceptingInput(bool p_accepting)
	{
		this.m_buttonMenu.UpdateAcceptingInput(p_accepting);
	}

	public void SetControlType()
	{
	}

	/// <summary>
	/// Empties the menu, pool, cards and scene data, hides the window, and always returns true.
	/// </summary>
	public bool Back()
	{
		this.m_buttonMenu.ClearButtons();
		this.m_scenes.ReleaseAllObjects();
		this.m_sceneCards.Clear();
		this.m_sceneData.Clear();
		base.gameObject.SetActive(false);
		return true;
	}
}
