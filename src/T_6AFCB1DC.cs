/*
 * Lays out and scrolls one entry of a credits roll: header, subheader, title, body and an image
 * stacked in a UITable. activate parents the entry and fills each widget through its property
 * setter. It also clamps the image width and places the entry at the previous entry's end marker,
 * so entries chain one after another; Update then moves it upward while active. deactivate
 * reparents the entry, resets its position and clears its content, so the entry can be reused.
 * Fonts and the scene root are static, taken from the first instance that wakes.
 */
using UnityEngine;

public class T_6AFCB1DC : MonoBehaviour
{
    [SerializeField]
    private UILabel m_Header;
    [SerializeField]
    private UILabel m_SubHeader;
    [SerializeField]
    private UILabel m_Title;
    [SerializeField]
    private UILabel m_Body;
    [SerializeField]
    private UITexture m_Texture;
    private bool m_bIsActive;

    /// <summary>
    /// Upward speed in units per second, applied while active.
    /// </summary>
    public static float s_CreditsSpeed = 0.3f;
    public static UIFont s_HeaderFont;
    public static UIFont s_SubHeaderFont;
    public static UIFont s_TitleFont;
    public static UIFont s_BodyFont;
    /// <summary>
    /// Empty marker parented to the table; the next entry converts its world position to find where
    /// it begins.
    /// </summary>
    private GameObject m_end;
    /// <summary>
    /// Extra vertical gap added to the position taken from the previous entry's end marker.
    /// </summary>
    public static float s_offset = 0f;
    [SerializeField]
    private UITable m_table;
    private UIPanel m_container;
    public static T_BB17B597 s_SceneRoot;   // script wherein we store all of the scene managers

    private T_6AFCB1DC m_previous;
    /// <summary>
    /// Fraction of Screen.width an image may occupy before it is scaled down.
    /// </summary>
    public static float s_screenImagePercentage = 0.6f;
    /// <summary>
    /// Fraction of the container panel's width given to each label.
    /// </summary>
    public static float s_screenTextPercentage = 0.8f;

    /// <summary>
    /// Scratch accumulator reused by getSize; only its y component carries the result.
    /// </summary>
    private Vector2 m_pos = Vector2.zero;

    /// <summary>
    /// The static fonts are cleared too, so the next entry to wake recaptures them from its own
    /// labels.
    /// </summary>
    private void OnDestroy()
    {
        m_Header = null;
        m_SubHeader = null;
        m_Title = null;
        m_Body = null;
        s_HeaderFont = null;
        s_SubHeaderFont = null;
        s_BodyFont = null;
        s_TitleFont = null;
        m_table = null;
        m_end = null;
        m_container = null;
        m_Texture = null;
    }

    private void Awake()
    {
        // Found once and shared by all entries.
        if (s_SceneRoot == null)
        {
            s_SceneRoot = FindObjectOfType<T_BB17B597>();
        }

        // assigns values to static properties.
        if (s_HeaderFont == null)
        {
            s_HeaderFont = m_Header.bitmapFont;
        }
        if (s_SubHeaderFont == null)
        {
            s_SubHeaderFont = m_SubHeader.bitmapFont;
        }
        if (s_TitleFont == null)
        {
            s_TitleFont = m_Title.bitmapFont;
        }
        if (s_BodyFont == null)
        {
            s_BodyFont = m_Body.bitmapFont;
        }

        // Turn OFF components, so we don't have that initial 'bork' graphical glitch show up.
        m_Header.enabled = false;
        m_SubHeader.enabled = false;
        m_Body.enabled = false;
        m_Title.enabled = false;
        m_Texture.enabled = false;

        if (null == m_table)
        {
            m_table = GetComponentInChildren<UITable>();
        }

        if (m_end == null)
        {
            // Created once per instance and placed at the table origin; getEnd hands it to the
            // next entry.
            m_end = new GameObject("End");
        }

        m_end.transform.parent = m_table.transform;
        m_end.transform.position = m_table.transform.position;

        if (null == m_container)
        {
            // The enclosing panel supplies the width used by getWidth.
            m_container = GetComponentInParent<UIPanel>();
        }
    }
    public UITable getTable()
    {
        return m_table;
    }

    private void Update()
    {
        if (isActive == true)
        {
            // Translate in Space.Self moves along the entry's own up axis, scaled by frame time.
            gameObject.transform.Translate(Vector3.up * Time.deltaTime * s_CreditsSpeed, Space.Self);
        }
    }

    public void activate(Transform _transform, string header, string subheader, string title, string body, Texture texture, GameObject _prev)
    {
        // Nothing happens when _transform is null. The setters run before positioning, because
        // getSize reads the printed label sizes and the texture height they produce.
        if (_transform != null)
        {
            this.transform.parent = _transform;

            this.Header = header;
            this.Subheader = subheader;
            this.Body = body;
            this.Title = title;
            this.pTexture = texture;

            this.isActive = true;

            this.transform.localScale = Vector3.one;

            if (texture != null)
            {
                m_Texture.width = texture.width;
                m_Texture.height = texture.height;

                // Images wider than getImageWidth are scaled down to that width; for example, a
                // 1920-pixel screen at 0.6 allows 1152.
                if (m_Texture.width > getImageWidth())
                {
                    m_Texture.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnWidth;
                    m_Texture.width = getImageWidth();
                }
            }

            // The first entry starts at the parent origin; later ones start at the previous
            // entry's end marker, converted into the parent's local space and shifted by s_offset.
            // Either way, the table moves down by half the entry's height, so a size of 300 puts
            // it at y -150.
            if (_prev == null)
            {
                this.transform.localPosition = Vector3.zero;

                Vector3 p = m_table.transform.localPosition;
                p.x = 0;
                p.y = 0 - getSize() / 2;
                p.z = 0;
                m_table.transform.localPosition = p;
            }
            else
            {
                // _prev must carry this component, since its marker decides where this entry
                // begins.
                m_previous = _prev.GetComponent<T_6AFCB1DC>();
                Vector3 pos = _transform.InverseTransformPoint(m_previous.getEnd().transform.position);
                pos.y += s_offset;

                this.transform.localPosition = pos;


                Vector3 p = m_table.transform.localPosition;
                p.x = 0;
                p.y = 0 - getSize() / 2;
                p.z = 0;
                m_table.transform.localPosition = p;

            }

            if (m_table != null)
            {
                m_table.Reposition();
            }
        }
    }

    /// <summary>
    /// Sums ten times the table's vertical padding, each label's printed height truncated to an
    /// integer, and the texture height. Example: padding 4, label heights 56.8, 48.2, 0 and 120.5,
    /// texture 200 gives 40 + 56 + 48 + 0 + 120 + 200 = 464.
    /// </summary>
    public float getSize()
    {
        m_pos = Vector3.zero;
        float size = 0f;

        m_pos.x = 0;

        m_pos.y += m_table.padding.y * 10;
        m_pos.y += (int)m_Header.printedSize.y;
        m_pos.y += (int)m_SubHeader.printedSize.y;
        m_pos.y += (int)m_Title.printedSize.y;
        m_pos.y += (int)m_Body.printedSize.y;
        m_pos.y += m_Texture.height;

        size = m_pos.y;

        return size;
    }

    public void deactivate(Transform _transform)
    {
        // Ignored when _transform is null; otherwise the entry is parked under it at the origin,
        // hidden and emptied.
        if (_transform != null)
        {

            this.transform.parent = _transform;
            this.transform.localPosition = Vector3.zero;
            isActive = false;
        }
    }

    public GameObject getEnd()
    {
        return m_end;
    }

    /*
	 * Properties
	 */

    public bool isActive
    {
        get { return m_bIsActive; }

        set
        {
            m_bIsActive = value;

            // Setting false hides the object and clears every widget, so a deactivated entry
            // carries no stale text or image.
            if (value == true)
            {
                gameObject.SetActive(true);
            }
            else
            {
                gameObject.SetActive(false);

                Header = string.Empty;
                Subheader = string.Empty;
                Title = string.Empty;
                Body = string.Empty;
                pTexture = null;
            }
        }
    }

    /**
     * Sets the label width based on the screen percentage we are requesting.
     **/
    private void getWidth(UILabel tt)
    {
        // Doubling the absolute x of corner index 1 gives the full width for a panel centred on
        // its origin. For example, x -480 gives 960, and times 0.8 that is 768, used for both
        // width and overflow width.
        Vector3[] fourCorners = m_container.localCorners;
        float widthDimension = Mathf.Abs(fourCorners[1].x * 2f) * s_screenTextPercentage;

        tt.width = Mathf.RoundToInt(widthDimension);
        tt.overflowWidth = Mathf.RoundToInt(widthDimension);
    }

    /**
     * The width based on the screen percentage we are using for images.
     **/
    private int getImageWidth()
    {
        // Uses screen pixels rather than the panel width used for labels.
        return Mathf.RoundToInt(Screen.width * s_screenImagePercentage);
    }

    public string Header
    {
        set
        {
            // Empty or null text disables the label and shrinks it to 1x1 so it adds almost
            // nothing to the table layout. The formatting below (size 56, centred) is applied
            // either way.
            if (string.IsNullOrEmpty(value))
            {
                m_Header.enabled = false;

                m_Header.text = string.Empty;
                m_Header.width = 1;
                m_Header.height = 1;
            }
            else
            {
                m_Header.enabled = true;

                m_Header.text = value;

                getWidth(m_Header);
            }

            m_Header.overflowMethod = UILabel.Overflow.ResizeHeight;
            m_Header.fontSize = 56;
            m_Header.alignment = NGUIText.Alignment.Center;

            m_Header.insideColorIndex = 4;
        }
    }

    public string Subheader
    {
        set
        {
            // Same empty handling as Header, at size 48.
            if (string.IsNullOrEmpty(value))
            {
                m_SubHeader.enabled = false;

                m_SubHeader.text = string.Empty;
                m_SubHeader.width = 1;
                m_SubHeader.height = 1;
            }
            else
            {
                m_SubHeader.enabled = true;

                m_SubHeader.text = value;

                getWidth(m_SubHeader);
            }

            m_SubHeader.overflowMethod = UILabel.Overflow.ResizeHeight;
            m_SubHeader.fontSize = 48;
            m_SubHeader.alignment = NGUIText.Alignment.Center;

            m_SubHeader.insideColorIndex = 0;
        }
    }

    public string Title
    {
        set
        {
            // Same empty handling, at size 40.
            if (string.IsNullOrEmpty(value))
            {
                m_Title.enabled = false;

                m_Title.text = string.Empty;
                m_Title.width = 1;
                m_Title.height = 1;
            }
            else
            {
                m_Title.enabled = true;

                m_Title.text = value;

                getWidth(m_Title);
            }

            m_Title.overflowMethod = UILabel.Overflow.ResizeHeight;
            m_Title.fontSize = 40;
            m_Title.alignment = NGUIText.Alignment.Center;

            m_Title.insideColorIndex = 4;
        }
    }

    public string Body
    {
		set
		{
			// Same empty handling at size 40; unlike the others, this setter leaves
			// insideColorIndex unchanged.
			if (string.IsNullOrEmpty(value))
			{
				m_Body.enabled = false;
				
				m_Body.text = string.Empty;
				m_Body.width = 1;
				m_Body.height = 1;
			}
			else
			{
				m_Body.enabled = true;
				
				m_Body.text = value;
				
				getWidth(m_Body);
			}
			
			m_Body.overflowMethod = UILabel.Overflow.ResizeHeight;
            m_Body.alignment = NGUIText.Alignment.Center;
			m_Body.fontSize = 40;
		}
    }

    public Texture pTexture
    {
        set
        {
            // A null texture disables the widget and shrinks it to 1x1; the assignment below runs
            // either way, so null also clears the displayed texture.
            if (value == null)
            {
                m_Texture.enabled = false;

				m_Texture.width = 1;
				m_Texture.height = 1;
            }
            else
            {
                m_Texture.enabled = true;
            }

            m_Texture.mainTexture = value;
        }
    }
}
