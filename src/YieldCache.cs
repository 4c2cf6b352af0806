/// <summary>
/// Shares coroutine yield objects so repeated waits do not allocate: one end-of-frame wait, one
/// fixed-update wait and a WaitForSeconds per exact float duration. The same instance can be handed
/// to several coroutines at once.
/// </summary>
public static class YieldCache {
  public static UnityEngine.WaitForEndOfFrame EndOfFrame {
    get {
      return YieldCache.s_endOfFrame;
    }
  }
  public static UnityEngine.WaitForFixedUpdate FixedUpdate {
    get {
      return YieldCache.s_fixedUpdate;
    }
  }
  public static UnityEngine.WaitForSeconds Seconds(float seconds) {
    if (!YieldCache.s_waits.ContainsKey(seconds)) {
      // Caps memory: with 1024 keys one more is added, and the next new duration clears all 1025
      // before adding itself.
      if (YieldCache.s_waits.Keys.Count > 1024)
        YieldCache.s_waits.Clear();
      YieldCache.s_waits.Add(seconds, new UnityEngine.WaitForSeconds(seconds));
    }
    return YieldCache.s_waits[seconds];
  }
  private static System.Collections.Generic.Dictionary<float, UnityEngine.WaitForSeconds> s_waits = new System.Collections.Generic.Dictionary<float, UnityEngine.WaitForSeconds>(100);
  private static UnityEngine.WaitForEndOfFrame s_endOfFrame = new UnityEngine.WaitForEndOfFrame();
  private static UnityEngine.WaitForFixedUpdate s_fixedUpdate = new UnityEngine.WaitForFixedUpdate();
}
