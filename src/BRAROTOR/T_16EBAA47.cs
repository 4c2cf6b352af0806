/*
 * Holds editable camera settings for a mode and mirrors them into a camera settings object.
 * Enabling the mode builds a fresh camera from the current values. Each later property change
 * copies only the named value across, and only while this instance is the graph manager's current
 * mode of its type. Property names the update code does not recognize rebuild the whole camera
 * instead.
 */
using System;
using System.Linq;
using UnityEngine;
using ALRALIA;

namespace BRAROTOR
{
    public class T_16EBAA47 : T_F53DDC15
    {
        public T_35BF8C49 m_cam;

        public float             focalLength            { get; set; }
        public bool              useDepthOfField        { get; set; }
        public bool              dofVisualize           { get; set; }
        public float             focalDistance          { get; set; }
        public float             dofFocalLength         { get; set; }
        public float             aperture               { get; set; }
        public int               kernelSize             { get; set; }
        public bool              renderBeforeAlpha      { get; set; }
        public bool              colorCorrectionDebug   { get; set; }
        public float             colorCorrectionFalloffStart { get; set; }
        public float             colorCorrectionFalloffWidth { get; set; }
        public float             colorCorrectionWeight  { get; set; }
        /// <summary>
        /// Fixed at 0.01 and read-only, so it is set on the camera but cannot be edited.
        /// </summary>
        public float             clippingNear           { get { return 0.01f; } }
        public float             clippingFar            { get; set; }
        /// <summary>
        /// Reported to PropertyChanged under the name blurSamples, not under this property's own
        /// name.
        /// </summary>
        public T_35BF8C49.eBlurSamples m_blurSamples    { get; set; }

        /// <summary>
        /// The camera is built only on enable. Disabling leaves m_cam as it is.
        /// </summary>
        public override void Enable(bool enable, T_156BDACC context = null)
        {
            base.Enable(enable, context);
            if (enable)
            {
                SetupCamera();
                if (m_cam == null)
                    T_EF48DC26.ErrorMsg("ModeObjectInternalCamera.Enable(), Cannot setup camera, invalid or null values");
            }
        }

        public override void PropertyChanged(string propertyName)
        {
            base.PropertyChanged(propertyName);
            UpdateCameraProperty((propertyName));
        }

        private void UpdateCameraProperty(string propertyName)
        {
            // Changes made while another mode is current are not applied here. They take effect
            // the next time Enable rebuilds the camera.
            if (T_A6E913D1.Instance.m_graphManager.GetCurrentMode<T_16EBAA47>() != this)
                return;

            // Each branch copies a single value unchanged. The minimums that SetupCamera applies
            // to focalLength and clippingFar are enforced only when the camera is rebuilt.
            if (propertyName.Equals("focalLength")) { m_cam.focalLength = focalLength; }
            else if (propertyName.Equals("useDepthOfField")) { m_cam.useDepthOfField = useDepthOfField; }
            else if (propertyName.Equals("dofVisualize")) { m_cam.dofVisualize = dofVisualize; }
            else if (propertyName.Equals("focalDistance")) { m_cam.focalDistance = focalDistance; }
            else if (propertyName.Equals("dofFocalLength")) { m_cam.dofFocalLength = dofFocalLength; }
            else if (propertyName.Equals("aperture")) { m_cam.aperture = aperture; }
            else if (propertyName.Equals("kernelSize")) { m_cam.kernelSize = kernelSize; }
            else if (propertyName.Equals("renderBeforeAlpha")) { m_cam.renderBeforeAlpha = renderBeforeAlpha; }
            else if (propertyName.Equals("colorCorrectionDebug")) { m_cam.colorCorrectionDebug = colorCorrectionDebug; }
            else if (propertyName.Equals("colorCorrectionFalloffStart")) { m_cam.colorCorrectionFalloffStart = colorCorrectionFalloffStart; }
            else if (propertyName.Equals("colorCorrectionFalloffWidth")) { m_cam.colorCorrectionFalloffWidth = colorCorrectionFalloffWidth; }
            else if (propertyName.Equals("colorCorrectionWeight")) { m_cam.colorCorrectionWeight = colorCorrectionWeight; }
            else if (propertyName.Equals("clippingNear")) { m_cam.clippingNear = clippingNear; }
            else if (propertyName.Equals("clippingFar")) { m_cam.clippingFar = clippingFar; }
            else if (propertyName.Equals("blurSamples")) { m_cam.blurSamples = m_blurSamples; }
            else
            {
                // Any other name replaces m_cam with a new instance built from every current
                // value.
                SetupCamera(); // Redo camera
            }
        }

        private void SetupCamera()
        {
            m_cam = new T_35BF8C49();
            // Keeps the focal length at least 0.1: a stored 0 becomes 0.1, while 35 stays 35.
            m_cam.focalLength = Mathf.Max(0.1f, focalLength);
            m_cam.useDepthOfField = useDepthOfField;
            m_cam.dofVisualize = dofVisualize;
            m_cam.focalDistance = focalDistance;
            m_cam.dofFocalLength = dofFocalLength;
            m_cam.aperture = aperture;
            m_cam.kernelSize = kernelSize;
            m_cam.renderBeforeAlpha = renderBeforeAlpha;
            m_cam.colorCorrectionDebug = colorCorrectionDebug;
            m_cam.colorCorrectionFalloffStart = colorCorrectionFalloffStart;
            m_cam.colorCorrectionFalloffWidth = colorCorrectionFalloffWidth;
            m_cam.colorCorrectionWeight = colorCorrectionWeight;
            m_cam.clippingNear = clippingNear;
            // Keeps the far plane at least 1: a stored 0.5 becomes 1, while 500 stays 500.
            m_cam.clippingFar = Mathf.Max(1, clippingFar);
            m_cam.blurSamples = m_blurSamples;
        }

    }
}
