/// <summary>
/// Static Unity hierarchy helpers: setting child activity, cloning objects while keeping local
/// transforms, reparenting, recursive searches, layers and bits, shuffling, time strings, bounds,
/// bone paths and animation sampling. Most of them keep no state. SampleAnimState is the exception:
/// it uses four static collections as scratch buffers. It saves the other animation states' enabled
/// flags and weights and the transforms' world poses around Animation.Sample, then puts them back.
/// Clear empties those buffers, and every SampleAnimState call shares them.
/// </summary>
public class GameObjectUtils {
  public GameObjectUtils() {}
  /// <summary>
  /// Direct children only, by index; SetActiveChildren does the same through the Transform
  /// enumerator.
  /// </summary>
  public static void SetChildrenActive(UnityEngine.GameObject gameObject, bool active) {
    for (int i = 0; i < gameObject.transform.childCount; ++i) {
      ((UnityEngine.Component)gameObject.transform.GetChild(i)).gameObject.SetActive(active);
    }
  }
  /// <summary>
  /// Setting transform.parent keeps the clone's world pose and changes its local values, so the
  /// original's local scale, position and rotation are saved first and written back after
  /// reparenting.
  /// </summary>
  public static UnityEngine.GameObject InstantiateSharedParent(UnityEngine.GameObject gameObject) {
    UnityEngine.Vector3 scale = gameObject.transform.localScale;
    UnityEngine.Vector3 position = gameObject.transform.localPosition;
    UnityEngine.Quaternion rotation = gameObject.transform.localRotation;
    UnityEngine.GameObject clone = UnityEngine.Object.Instantiate<UnityEngine.GameObject>(gameObject);
    clone.transform.parent = gameObject.transform.parent;
    clone.transform.localScale = scale;
    clone.transform.localPosition = position;
    clone.transform.localRotation = rotation;
    return clone;
  }
  /// <summary>
  /// Same pattern, but the clone takes both its parent and its local transform from other instead
  /// of from the prefab.
  /// </summary>
  public static UnityEngine.GameObject InstantiateInOthersPlace(UnityEngine.GameObject prefab, UnityEngine.Transform other) {
    UnityEngine.GameObject clone = UnityEngine.Object.Instantiate<UnityEngine.GameObject>(prefab);
    clone.transform.parent = other.parent;
    clone.transform.localPosition = other.localPosition;
    clone.transform.localRotation = other.localRotation;
    clone.transform.localScale = other.localScale;
    return clone;
  }
  public static UnityEngine.GameObject InstantiateAsChild(UnityEngine.Transform parent, UnityEngine.GameObject gameObject) {
    UnityEngine.Vector3 scale = gameObject.transform.localScale;
    UnityEngine.Vector3 position = gameObject.transform.localPosition;
    UnityEngine.Quaternion rotation = gameObject.transform.localRotation;
    UnityEngine.GameObject clone = UnityEngine.Object.Instantiate<UnityEngine.GameObject>(gameObject);
    clone.transform.parent = parent;
    clone.transform.localScale = scale;
    clone.transform.localPosition = position;
    clone.transform.localRotation = rotation;
    return clone;
  }
  /// <summary>
  /// Leaves the object at its parent's origin with identity rotation and unit local scale.
  /// </summary>
  public static void ParentAndZeroTransforms(UnityEngine.GameObject gameObject, UnityEngine.GameObject parent) {
    gameObject.transform.parent = parent.transform;
    gameObject.transform.localScale = UnityEngine.Vector3.one;
    gameObject.transform.localPosition = UnityEngine.Vector3.zero;
    gameObject.transform.localRotation = UnityEngine.Quaternion.identity;
  }
  public static void ParentAndZeroTransforms(UnityEngine.GameObject gameObject, UnityEngine.Transform parent) {
    gameObject.transform.parent = parent;
    gameObject.transform.localScale = UnityEngine.Vector3.one;
    gameObject.transform.localPosition = UnityEngine.Vector3.zero;
    gameObject.transform.localRotation = UnityEngine.Quaternion.identity;
  }
  /// <summary>
  /// Depth-first pre-order; the root is added only when includeRoot is set, and every descendant is
  /// always added; results must be non-null.
  /// </summary>
  public static void GetChildrenGameObjectsRecursively(UnityEngine.Transform root, bool includeRoot, ref System.Collections.Generic.List<UnityEngine.GameObject> results) {
    if (root == (UnityEngine.Object)null)
      return;
    if (includeRoot && ((UnityEngine.Object)((UnityEngine.Component)root).gameObject != (UnityEngine.Object)null))
      results.Add(((UnityEngine.Component)root).gameObject);
    foreach (UnityEngine.Transform child in ((UnityEngine.Component)root).transform)
      GameObjectUtils.GetChildrenGameObjectsRecursively(child, true, ref results);
  }
  /// <summary>
  /// Each level first tries root.Find on direct children, then recurses child by child, so a
  /// direct-child match wins over a deeper one; returns null if nothing matches.
  /// </summary>
  public static UnityEngine.Transform FindDescendentWithName(UnityEngine.Transform root, string name) {
    UnityEngine.Transform found = root.Find(name);
    if ((bool)(UnityEngine.Object)found)
      return found;
    foreach (UnityEngine.Transform child in ((UnityEngine.Component)root).transform) {
      found = GameObjectUtils.FindDescendentWithName(child, name);
      if ((UnityEngine.Object)found != (UnityEngine.Object)null)
        return found;
    }
    return (UnityEngine.Transform) null;
  }
  /// <summary>
  /// Starts at the object itself and walks up, returning the nearest T; null for a null object or
  /// when no ancestor has one.
  /// </summary>
  public static T GetAncestor<T>(UnityEngine.GameObject gameObject) where T : UnityEngine.Component {
    if ((UnityEngine.Object)gameObject == (UnityEngine.Object)null)
      return (T) null;
    for (UnityEngine.Transform current = gameObject.transform; (UnityEngine.Object)current != (UnityEngine.Object)null; current = current.parent) {
      T component = ((UnityEngine.Component)current).GetComponent<T>();
      if ((UnityEngine.Object)component != (UnityEngine.Object)null)
        return component;
    }
    return (T) null;
  }
  public static void SetActiveChildren(UnityEngine.GameObject parent, bool active) {
    foreach (UnityEngine.Transform child in parent.transform)
      ((UnityEngine.Component)child).gameObject.SetActive(active);
  }
  /// <summary>
  /// Counts only the low eight bits: 0x1FF gives 8, because the ninth bit is never examined.
  /// </summary>
  public static int CountBits(uint value) {
    uint count = 0;
    for (int i = 0; i < 8; ++i) {
      count += value & 1U;
      value >>= 1;
    }
    return (int) count;
  }
  /// <summary>
  /// An unknown name yields layer -1, and C# masks a shift count to five bits, so 1 &lt;&lt; -1
  /// tests bit 31.
  /// </summary>
  public static bool IsLayerSet(int mask, string layerName) {
    return ((mask & 1 << UnityEngine.LayerMask.NameToLayer(layerName)) != 0);
  }
  /// <summary>
  /// Swaps each slot with a random slot at or after it; Range(int, int) excludes its maximum, so j
  /// runs from i to count - 1.
  /// </summary>
  public static void RandomizeList<T>(System.Collections.Generic.List<T> list) {
    int count = list.Count;
    for (int i = 0; i < count; ++i) {
      int j = UnityEngine.Random.Range(0, count - i) + i;
      T temp = list[j];
      list[j] = list[i];
      list[i] = temp;
    }
  }
  /// <summary>
  /// A day and hour part gets a trailing space; minutes are added only when nonzero. Example: 1d 2h
  /// 5m gives "1d 2h 5m", and exactly 2h gives "2h ". Under an hour, minutes are rounded up, so 90
  /// seconds gives "2m". Zero or negative spans give an empty string.
  /// </summary>
  public static string TimeStringDHM(System.TimeSpan time) {
    string result = string.Empty;
    if (time.Days > 0)
      result = result + time.Days + "d ";
    if (time.Hours > 0)
      result = result + time.Hours + "h ";
    if (time.TotalMinutes > 0) {
      if (result == string.Empty)
        result = UnityEngine.Mathf.CeilToInt((float) time.TotalMinutes) + "m";
      else if (time.Minutes > 0)
        result = result + time.Minutes + "m";
    }
    return result;
  }
  /// <summary>
  /// Like TimeStringDHM one unit lower: 45.2 seconds alone gives "46s", while 1m 0s gives "1m "
  /// because zero seconds are skipped once another part exists.
  /// </summary>
  public static string TimeStringDHMS(System.TimeSpan time) {
    string result = string.Empty;
    if (time.Days > 0)
      result = result + time.Days + "d ";
    if (time.Hours > 0)
      result = result + time.Hours + "h ";
    if (time.Minutes > 0)
      result = result + time.Minutes + "m ";
    if (time.TotalSeconds > 0) {
      if (result == string.Empty)
        result = UnityEngine.Mathf.CeilToInt((float) time.TotalSeconds) + "s";
      else if (time.Seconds > 0)
        result = result + (object) time.Seconds + "s";
    }
    return result;
  }
  /// <summary>
  /// The int cast truncates toward zero instead of rounding: 1.239 becomes 123 hundredths, about
  /// 1.23, and -1.239 about -1.23.
  /// </summary>
  public static float RoundTo2DecimalPlaces(float value) {
    int hundredths = (int) (value * 100f);
    return (float) hundredths * 0.01f;
  }
  /// <summary>
  /// World-space union of the renderers that GetComponentsInChildren returns, seeded from the first
  /// one; without renderers it is a unit box at the object's world position.
  /// </summary>
  public static UnityEngine.Bounds GetGameObjectAABB(UnityEngine.GameObject gameObject) {
    UnityEngine.Renderer[] renderers = gameObject.GetComponentsInChildren<UnityEngine.Renderer>();
    if (renderers.Length > 0) {
      UnityEngine.Bounds bounds = renderers[0].bounds;
      for (int i = 1; i < renderers.Length; ++i)
        bounds.Encapsulate(renderers[i].bounds);
      return bounds;
    }
    return new UnityEngine.Bounds(gameObject.transform.position, UnityEngine.Vector3.one);
  }
  /// <summary>
  /// Sets the layer on root and on every descendant.
  /// </summary>
  public static void SetLayerRecursively(int layer, UnityEngine.Transform root) {
    ((UnityEngine.Component)root).gameObject.layer = layer;
    foreach (UnityEngine.Transform child in root)
      GameObjectUtils.SetLayerRecursively(layer, child);
  }
  /// <summary>
  /// Returns rootPath extended to the first child found whose lowercased name contains the
  /// lowercased name. For example, "spine" can give "Reference/Hips/Spine". It returns rootPath
  /// unchanged when the name is empty, rootPath is not found, or nothing matches.
  /// </summary>
  public static string GetTransformPathForName(string name, UnityEngine.GameObject gameObject, string rootPath = "Reference/Hips") {
    string path = rootPath;
    if (name.Length > 0) {
      UnityEngine.Transform root = gameObject.transform.Find(path);
      if ((UnityEngine.Object)root != (UnityEngine.Object)null) {
        string found = GameObjectUtils.FindChildPath(root, name.ToLower(), path);
        if (found != string.Empty)
          path = found;
      }
    }
    return path;
  }
  /// <summary>
  /// Scans children in order, and a direct-child match returns at once. A match inside a child's
  /// subtree is only remembered, so a later sibling that matches or holds a match replaces it.
  /// Passing result down keeps the earlier match when a deeper search finds nothing. Returns ""
  /// when nothing matches.
  /// </summary>
  private static string FindChildPath(UnityEngine.Transform parent, string name, string path, string result = "") {
    if (name == string.Empty)
      return string.Empty;
    for (int i = 0; i < parent.childCount; ++i) {
      UnityEngine.Transform child = parent.GetChild(i);
      if (((UnityEngine.Object)child).name.ToLower().Contains(name)) {
        path = path + "/" + ((UnityEngine.Object)child).name;
        return path;
      }
      if (child.childCount > 0) {
        string found = GameObjectUtils.FindChildPath(child, name, path + "/" + ((UnityEngine.Object)child).name, result);
        if (found != string.Empty)
          result = found;
      }
    }
    return result;
  }
  /// <summary>
  /// Collects the unique full paths of every bone of every skinned renderer, inactive ones
  /// included, in first-seen order. It then adds the transforms of T_14CB2781 components. Logs and
  /// returns null when there is no skinned renderer; Contains makes each insert a linear scan.
  /// </summary>
  public static System.Collections.Generic.List<string> GetBoneList(UnityEngine.GameObject gameObject) {
    System.Collections.Generic.List<string> bones = new System.Collections.Generic.List<string>();
    UnityEngine.SkinnedMeshRenderer[] renderers = gameObject.GetComponentsInChildren<UnityEngine.SkinnedMeshRenderer>(true);
    if (renderers == null || renderers.Length <= 0) {
      UnityEngine.Debug.LogError((object) ("Could not find a skinned mesh renderers: " + ((UnityEngine.Object)gameObject).name));
      return (System.Collections.Generic.List<string>) null;
    }
    foreach (UnityEngine.SkinnedMeshRenderer renderer in renderers) {
      foreach (UnityEngine.Transform bone in renderer.bones) {
        string bonePath = T_FBE2EFC2.GetFullTransformPath(bone);
        if (!bones.Contains(bonePath))
          bones.Add(bonePath);
      }
    }
    System.Collections.Generic.List<T_14CB2781> extras = new System.Collections.Generic.List<T_14CB2781>();
    // This overload leaves includeInactive false, so only T_14CB2781 components the call finds on
    // active objects are added.
    gameObject.GetComponentsInChildren<T_14CB2781>(extras);
    foreach (T_14CB2781 extra in extras) {
      string extraPath = T_FBE2EFC2.GetFullTransformPath(((UnityEngine.Component) extra).transform);
      if (!bones.Contains(extraPath))
        bones.Add(extraPath);
    }
    return bones;
  }
  /// <summary>
  /// Samples a single state at weight 1 to read a root pose. It first disables and zeroes every
  /// state, then enables state alone and calls Sample. Afterwards it re-enables the states that
  /// were enabled, with their saved weights, and resets state.enabled. With restorePose, the root's
  /// sampled world position and rotation are read and every transform is put back. Without
  /// restorePose, only the root position is read and rootRotation stays identity.
  /// </summary>
  public static void SampleAnimState(UnityEngine.Animation animation, UnityEngine.AnimationState state, out UnityEngine.Vector3 rootPosition, out UnityEngine.Quaternion rootRotation, ref UnityEngine.Transform[] transforms, string rootName = "Hips", bool restorePose = false) {
    rootPosition = UnityEngine.Vector3.zero;
    rootRotation = UnityEngine.Quaternion.identity;
    if ((UnityEngine.Object)animation == (UnityEngine.Object)null)
      return;
    bool wasEnabled = false;
    // With a null state no state is touched, and Sample uses whichever states are already enabled.
    if ((UnityEngine.TrackedReference)state != (UnityEngine.TrackedReference)null) {
      GameObjectUtils.s_weights.Clear();
      GameObjectUtils.s_enabledStates.Clear();
      wasEnabled = state.enabled;
      System.Collections.IEnumerator enumerator = animation.GetEnumerator();
      while (enumerator.MoveNext()) {
        UnityEngine.AnimationState other = (UnityEngine.AnimationState) enumerator.Current;
        if (other.enabled)
          GameObjectUtils.s_enabledStates.Add(other);
        if ((double) other.weight > 0.0)
          GameObjectUtils.s_weights.Add(other, other.weight);
        other.enabled = false;
        other.weight = 0.0f;
      }
    }
    // Filled on the first call and handed back through ref, so a caller can reuse the array; it
    // includes the animation's own transform.
    if (transforms == null)
      transforms = ((UnityEngine.Component) animation).GetComponentsInChildren<UnityEngine.Transform>();
    if (restorePose) {
      GameObjectUtils.s_positions.Clear();
      GameObjectUtils.s_rotations.Clear();
      for (int i = 0; i < transforms.Length; ++i) {
        // Dictionary.Add throws ArgumentException if the array holds the same transform twice.
        GameObjectUtils.s_positions.Add(transforms[i], transforms[i].position);
        GameObjectUtils.s_rotations.Add(transforms[i], transforms[i].rotation);
      }
    }
    if ((UnityEngine.TrackedReference)state != (UnityEngine.TrackedReference)null) {
      state.enabled = true;
      state.weight = 1f;
    }
    animation.Sample();
    if (restorePose) {
      if (rootName != string.Empty) {
        using (System.Collections.Generic.Dictionary<UnityEngine.Transform, UnityEngine.Vector3>.Enumerator entry = GameObjectUtils.s_positions.GetEnumerator()) {
          while (entry.MoveNext()) {
            // Case-insensitive, current-culture match; the pose is read before the saved pose is
            // written back over it.
            if (((UnityEngine.Object) entry.Current.Key).name.Equals(rootName, System.StringComparison.CurrentCultureIgnoreCase)) {
              rootPosition = entry.Current.Key.position;
              rootRotation = entry.Current.Key.rotation;
            }
            entry.Current.Key.position = GameObjectUtils.s_positions[entry.Current.Key];
            entry.Current.Key.rotation = GameObjectUtils.s_rotations[entry.Current.Key];
          }
        }
      }
    } else if (rootName != string.Empty) {
      for (int i = 0; i < transforms.Length; ++i) {
        if (((UnityEngine.Object) transforms[i]).name.Equals(rootName, System.StringComparison.CurrentCultureIgnoreCase)) {
          rootPosition = transforms[i].position;
          break;
        }
      }
    }
    if ((UnityEngine.TrackedReference)state != (UnityEngine.TrackedReference)null) {
      for (int i = 0; i < GameObjectUtils.s_enabledStates.Count; ++i) {
        GameObjectUtils.s_enabledStates[i].enabled = true;
        if (GameObjectUtils.s_weights.ContainsKey(GameObjectUtils.s_enabledStates[i]))
          GameObjectUtils.s_enabledStates[i].weight = GameObjectUtils.s_weights[GameObjectUtils.s_enabledStates[i]];
      }
      state.enabled = wasEnabled;
    }
  }
  /// <summary>
  /// Empties the scratch buffers so they stop holding animation states and transforms.
  /// </summary>
  public static void Clear() {
    GameObjectUtils.s_enabledStates.Clear();
    GameObjectUtils.s_positions.Clear();
    GameObjectUtils.s_rotations.Clear();
    GameObjectUtils.s_weights.Clear();
  }
  /// <summary>
  /// Scratch buffers shared by every SampleAnimState call.
  /// </summary>
  private static System.Collections.Generic.List<UnityEngine.AnimationState> s_enabledStates = new System.Collections.Generic.List<UnityEngine.AnimationState>();
  private static System.Collections.Generic.Dictionary<UnityEngine.Transform, UnityEngine.Vector3> s_positions = new System.Collections.Generic.Dictionary<UnityEngine.Transform, UnityEngine.Vector3>();
  private static System.Collections.Generic.Dictionary<UnityEngine.Transform, UnityEngine.Quaternion> s_rotations = new System.Collections.Generic.Dictionary<UnityEngine.Transform, UnityEngine.Quaternion>();
  private static System.Collections.Generic.Dictionary<UnityEngine.AnimationState, float> s_weights = new System.Collections.Generic.Dictionary<UnityEngine.AnimationState, float>();
}
