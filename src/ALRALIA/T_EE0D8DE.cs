/*
 * Sends a stored intensity value to the T_F57C698F singleton. The value is sent on Started, when a
 * change to the "intensity" property is reported, and on every timeline time change. In each case
 * the base handler runs first. When T_F57C698F.Instance is null, the value is kept in _intensity
 * but is not sent anywhere.
 */
using UnityEngine;

using BRAROTOR;

namespace ALRALIA
{
    public class T_EE0D8DE : T_7EEB648C
    {
        private float _intensity;

        public T_EE0D8DE() { }

        #region Public Property

        /// <summary>
        /// 光の強さを取得、設定します。
        /// </summary>
        public float intensity { get { return _intensity; } set { _intensity = value; } }
        #endregion

        #region Override Method

        public override void Started()
        {
            base.Started();
            ApplyIntensity();
        }

        public override void PropertyChanged(string propertyName)
        {
            base.PropertyChanged(propertyName);
            // The name is matched as an exact string, so renaming the property stops these
            // updates.
            if (propertyName == "intensity")
            {
                ApplyIntensity();
            }
        }

        public override void TimeChanged(T_156BDACC.TimelineInfo timelineInfo)
        {
            base.TimeChanged(timelineInfo);
            // The value is sent again on every time change, even if intensity did not change.
            ApplyIntensity();
        }
        #endregion

        #region Private 

        private void ApplyIntensity()
        {
            // カメラがアクティブではなかった場合、
            // エディタにて使用エフェクトのプレビューが出来ないため
            // ここではアクティブかどうかの判断を避ける

            if (T_F57C698F.Instance != null)
            {
                T_F57C698F.Instance.AdjustIntensity(intensity);
            }
        }
        #endregion
    }
}
