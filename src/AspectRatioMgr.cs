/*
 * Fits several cameras into the largest centred viewport of a chosen target aspect ratio,
 * letterboxing or pillarboxing against the current screen shape. Awake registers the component as
 * the static s_instance that SetAspectRatioMode works through. Start computes the rects once and
 * again on every UICamera.onScreenResize event. Changing the mode or the clipping variance updates
 * the fields and recomputes at once. Each recompute gives the listed cameras one shared rect, then
 * places the picture-in-picture camera inside T_34182F31.mainUi's rect.
 */
using UnityEngine;

/// <summary>
/// Manages the aspect ratio between all the different kind of cameras.
/// </summary>
public class AspectRatioMgr : MonoBehaviour
{
    public static AspectRatioMgr s_instance;
    /// <summary>
    /// Starts at 0, so with m_clippingSize at 1 the viewport is not shrunk until
    /// setClippingVariance is called.
    /// </summary>
    private float m_clippingOffset;

    public float targetAspectRatioWidth = 16f;
    public float targetAspectRatioHeight = 9f;

    private float m_clippingSize = 1f;
    /// <summary>
    /// The picture-in-picture camera is 30% of the main UI rect on each axis, inset by m_pipMargin
    /// in viewport units from the top-right corner.
    /// </summary>
    private float m_pipScale = 0.3f;
    private float m_pipMargin = 0.01f;

    private void Awake()
    {
        // Whichever instance wakes last becomes the one the static methods act on.
        s_instance = this;
    }

    /// <summary>
    /// Sets up the camera aspect ratio for the first time.
    /// </summary>
    public void Start()
    {
        UpdateCameraRects();
        UICamera.onScreenResize += UpdateCameraRects;
    }

    public static void SetAspectRatioMode(eAspectRatioMode mode)
    {
        // Called before any instance has woken, this does nothing.
        if (s_instance == null)
        {
            return;
        }

        // A mode with no case leaves the current target unchanged but still recomputes below.
        switch (mode)
        {
            case eAspectRatioMode.kFourByThree:
                s_instance.targetAspectRatioWidth = 4f;
                s_instance.targetAspectRatioHeight = 3f;
                break;

            case eAspectRatioMode.kSixteenByNine:
                s_instance.targetAspectRatioWidth = 16f;
                s_instance.targetAspectRatioHeight = 9f;
                break;

            case eAspectRatioMode.kSixteenByTen:
                s_instance.targetAspectRatioWidth = 16f;
                s_instance.targetAspectRatioHeight = 10f;
                break;

            case eAspectRatioMode.kTwoPointThreeNineByOne:
                s_instance.targetAspectRatioWidth = 2.39f;
                s_instance.targetAspectRatioHeight = 1f;
                break;
        }

        s_instance.UpdateCameraRects();
    }

    public void setClippingVariance(float variance)
    {
        m_clippingSize = variance;
        // Offset and size always sum to 1: a variance of 0.9 gives size 0.9 and offset 0.1,
        // shrinking the viewport by 0.1 and shifting it by 0.05.
        m_clippingOffset = 1f - variance;

        UpdateCameraRects();
    }

    private void UpdateCameraRects()
    {
        // num2 compares target to screen aspect: below 1 the screen is relatively wider, so the
        // viewport is pillarboxed (full height, narrower width).
        float num = targetAspectRatioWidth / targetAspectRatioHeight;
        float num2 = num / ((float)Screen.width / (float)Screen.height);

        if (num2 < 1f)
        {
            // Pillarbox example: a 16:9 target on a 21:9 screen gives num2 ≈ 0.762, so x ≈ 0.119
            // and width ≈ 0.762.
            T_421B9CDF.SetCameraViewRect(T_EBF865AC.s_instance.m_storyTellerBaseCamera, new Rect((1f - (num2 - m_clippingOffset)) / 2f, m_clippingOffset / 2f, num2 - m_clippingOffset, m_clippingSize));
            T_421B9CDF.SetCameraViewRect(T_34182F31.mainUi, new Rect((1f - (num2 - m_clippingOffset)) / 2f, m_clippingOffset / 2f, num2 - m_clippingOffset, m_clippingSize));

            if (UICamera.mainCamera != null)
            {
                T_421B9CDF.SetCameraViewRect(UICamera.mainCamera, new Rect((1f - (num2 - m_clippingOffset)) / 2f, m_clippingOffset / 2f, num2 - m_clippingOffset, m_clippingSize));
            }

            if (T_7240AD8F.s_uiCamera3D != null)
            {
                T_421B9CDF.SetCameraViewRect(T_7240AD8F.s_uiCamera3D, new Rect((1f - (num2 - m_clippingOffset)) / 2f, m_clippingOffset / 2f, num2 - m_clippingOffset, m_clippingSize));
            }
        }

        else
        {
            // Inverting gives the height fraction for letterboxing: a 16:9 target on a 4:3 screen
            // gives num2 = 1.333, inverted to 0.75, so y = 0.125 and height 0.75.
            num2 = 1f / num2;

            T_421B9CDF.SetCameraViewRect(T_EBF865AC.s_instance.m_storyTellerBaseCamera, new Rect(m_clippingOffset / 2f, (1f - (num2 - m_clippingOffset)) / 2f, m_clippingSize, num2 - m_clippingOffset));
            T_421B9CDF.SetCameraViewRect(T_34182F31.mainUi, new Rect(m_clippingOffset / 2f, (1f - (num2 - m_clippingOffset)) / 2f, m_clippingSize, num2 - m_clippingOffset));

            if (UICamera.mainCamera != null)
            {
                T_421B9CDF.SetCameraViewRect(UICamera.mainCamera, new Rect(m_clippingOffset / 2f, (1f - (num2 - m_clippingOffset)) / 2f, m_clippingSize, num2 - m_clippingOffset));
            }

            if (T_7240AD8F.s_uiCamera3D != null)
            {
                T_421B9CDF.SetCameraViewRect(T_7240AD8F.s_uiCamera3D, new Rect(m_clippingOffset / 2f, (1f - (num2 - m_clippingOffset)) / 2f, m_clippingSize, num2 - m_clippingOffset));
            }
        }

        if (T_EBF865AC.s_instance != null && T_EBF865AC.s_instance.camMgr != null)
        {
            Camera pipCamera = T_EBF865AC.s_instance.camMgr.pipCamera;

            if (pipCamera != null)
            {
                // mainUi's rect is read after the calls above have run. With that rect at (0, 0,
                // 1, 1), x = 1 − (0.3 + 0.01) = 0.69, leaving a 0.01 gap on the right and top.
                pipCamera.rect = new Rect(T_34182F31.mainUi.rect.x + T_34182F31.mainUi.rect.width - (T_34182F31.mainUi.rect.width * m_pipScale + m_pipMargin), T_34182F31.mainUi.rect.y + T_34182F31.mainUi.rect.height - (T_34182F31.mainUi.rect.height * m_pipScale + m_pipMargin), T_34182F31.mainUi.rect.width * m_pipScale, T_34182F31.mainUi.rect.height * m_pipScale);
            }
        }

        if (Singleton<T_26D3FAF9>.Instance != null)
        {
            Singleton<T_26D3FAF9>.Instance.KeepActive();
        }
    }
}
