using UnityEngine;

public class T_FDED5A59 : MonoBehaviour
{
	[Tooltip("Will swap textures for the keybinding set for this gameInput.")]
	public eGameInput m_BindingToSwap;
	public bool m_useAnimation;
	public int m_size = 64;

	public int m_frameRate = 3;
	public bool m_useEnable = true;

	// note, we can't just cache Sprite component, as the sprites and atlasing get changed.
	[Tooltip("When will the sprite be swapped. OnCallOnly will need to be called from another class or callback")]
	UISprite m_sprite = null; 
	SpriteAnimater m_animater = null;

	void Awake()
	{
		CacheComponents();
		
		SwapSprite();
		// Re-picks the icon whenever the input scheme changes; OnDestroy unsubscribes so destroyed
		// objects get no callbacks.
		UICamera.onSchemeChange += SwapSprite;
	}

	void OnDestroy()
	{
		m_sprite	 = null;
		m_animater 	 = null;
		UICamera.onSchemeChange -= SwapSprite;
	}

	void CacheComponents()
	{
		// With several sprites on the object, the first one is used.
		UISprite[] sprites = gameObject.GetComponents<UISprite>();
		if(sprites != null && sprites.Length > 1)
		{
			m_sprite = sprites[0];
		}
		else if(sprites == null || sprites.Length == 0)
		{
			// Without any sprite this component removes itself, so later swaps return early.
			Destroy(this);
		}
		else
			m_sprite = sprites[0];

		if(m_useAnimation && m_animater == null)
		{
			m_animater = GetComponent<SpriteAnimater>();

			if(m_animater == null)
				m_animater = gameObject.AddComponent<SpriteAnimater>();

			m_animater.framesPerSecond = m_frameRate;
		}
	}

	void OnEnable()
	{
		if(m_useEnable)
		{
			if(m_sprite == null)
				CacheComponents();
	
			SwapSprite();
		}
	}
	
	/// <summary>
	/// Any exception here is swallowed, so a failed lookup leaves the previous icon showing.
	/// </summary>
	public void SwapSprite()
	{
		try {
		if(m_sprite == null || (m_useAnimation && m_animater == null))
			CacheComponents();
		
		if(m_sprite == null) return;

		// Swapping forces this component and its object active, even if they were hidden before.
		enabled = true;
		gameObject.SetActive(enabled);
		m_sprite.spriteName = T_408CFC35.GetSpriteName(m_BindingToSwap);

		// All button sprites are square shaped so this should be fine.
		UIAtlasSprite button = m_sprite.GetAtlasSprite();

		if(button != null && !m_useAnimation)
		{
			// first reset to free so we have no issues setting new sizes.
			m_sprite.keepAspectRatio = UIWidget.AspectRatioSource.Free;
			// Starts from the atlas sprite's native size, then scales the longer side to m_size
			// with the aspect ratio kept. For example, a 32x32 sprite with m_size 64 becomes
			// 64x64.
			m_sprite.width = button.width;
			m_sprite.height = button.height;

			// cap a button to the biggest size it can be, assumes both width and height are 64, else the button will never really know how to flex.
			if(m_sprite.height >= m_sprite.width)
			{
				m_sprite.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnHeight;
				m_sprite.height = m_size;
			}
			else
			{
				m_sprite.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnWidth;
				m_sprite.width = m_size;
			}
		}
		
		if(button != null && m_useAnimation && T_408CFC35.CanAnimate(m_BindingToSwap))
		{
			m_animater.enabled = true;

			m_sprite.width = button.width;
			// Height is set from width on purpose, making animated icons square.
			m_sprite.height = button.width;
			m_animater.namePrefix = T_408CFC35.GetSpritePrefix(m_BindingToSwap);
		}
			else if(m_animater != null)
			m_animater.enabled = false;
		}
		catch (System.Exception)
		{
		}
	}
}
