/*
 * Component that remembers its T_6324229 pool from Init and, only while m_allocated is set,
 * returns itself through ReleaseObject.
 */
using UnityEngine;

public class PooledObject : UnityEngine.MonoBehaviour {
  public bool m_allocated;
  public T_6324229 m_pool;

  public PooledObject() {}
  public virtual void Init(T_6324229 pool) {
    this.m_pool = pool;
  }

  public virtual void Release() {
    if (!this.m_allocated)
      return;
    this.m_pool.ReleaseObject(this);
  }
}
