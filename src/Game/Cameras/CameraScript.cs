namespace Game.Cameras {
    /// <summary>
    /// Mutable holder of camera values; nothing here checks or links the separate position,
    /// rotation and orbit values.
    /// </summary>
    public class CameraScript {
        public CameraScript() {}
        public UnityEngine.Vector3 Position { get; set; }
        /// <summary>
        /// Starts as the all-zero quaternion, not identity, until set.
        /// </summary>
        public UnityEngine.Quaternion Rotation { get; set; }
        public float FocalLength { get; set; }
        public UnityEngine.Vector3 OrbitPosition { get; set; }
        public UnityEngine.Quaternion OrbitRotation { get; set; }
    }
}
