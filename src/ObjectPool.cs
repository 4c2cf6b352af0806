/*
 * Keeps a pool of inactive copies of a prototype GameObject, each carrying a PoolElement, so
 * callers can borrow and return them instead of creating and destroying objects. Free elements sit
 * in a stack and borrowed ones in a list. GetObject and GetGameObject move an element from the
 * stack to the list, ReleaseObject moves it back, and m_allocated records which side it is on.
 * AddObjects instantiates new copies and passes each through Add. The first constructor creates no
 * objects, so nothing can be borrowed until AddObjects is called or the maxSize constructor turns
 * on auto-expansion.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;


public class ObjectPool
{
	public bool m_autoExpand;
	
	/// <summary>
	/// While auto-expanding, zero means no limit (see GetObject).
	/// </summary>
	public int m_maxSize;
	
    public List<PoolElement> m_activeObjects = new List<PoolElement>();
    public Stack<PoolElement> m_freeObjects = new Stack<PoolElement>();
	
	private GameObject m_prototype;
	private Transform m_parent;
	/// <summary>
	/// Counts only objects created by AddObjects, so elements handed straight to Add do not count
	/// against m_maxSize.
	/// </summary>
	private int m_size;
#region CONSTRUCTORS
	

	public ObjectPool(GameObject prototype, Transform parent, int size) {
		m_autoExpand = false;
		m_parent = parent;
		m_prototype = prototype;

        // size only sets the initial capacities; no objects are created here.
        m_activeObjects = new List<PoolElement>(size);
        m_freeObjects = new Stack<PoolElement>(size);
        m_size = 0;
	}
	
	public ObjectPool(GameObject prototype, Transform parent, int size, int maxSize) : this(prototype, parent, size) {
		m_autoExpand = true;
		m_maxSize = maxSize;
	}

#endregion

#region POOL MANAGEMENT
    /// <summary>
    /// Adds a new element to the pool
    /// </summary>
    public void Add(PoolElement element)
    {
        element.Init(this);
        m_freeObjects.Push(element);
    }
	
	public PoolElement GetObject(bool active) {
		if (m_freeObjects.Count > 0) {
            PoolElement activeObject = m_freeObjects.Pop();
            m_activeObjects.Add(activeObject);
            activeObject.m_allocated = true;
            activeObject.gameObject.SetActive(active);
            return activeObject;
        }

        // Creates one object and recurses once, since the second call finds it on the stack; with
        // m_maxSize 3 and m_size 3 this returns null.
        if (m_autoExpand==true) {
            if (m_maxSize == 0 || m_size < m_maxSize) {
                AddObjects(1);
                return GetObject(active);		
            }
        }
		
        return null;
	}
	
	public GameObject GetGameObject(bool active) {
		if(m_freeObjects.Count > 0) {
            PoolElement activeObject = m_freeObjects.Pop();
            m_activeObjects.Add(activeObject);
            activeObject.m_allocated = true;
            activeObject.gameObject.SetActive(active);
            return activeObject.gameObject;
        }

		if(m_autoExpand==true) {
            if(m_maxSize == 0 || m_size < m_maxSize) {
                AddObjects(1);
                return GetGameObject(active);		
            }
        }			
		
        return null;
	}		
	
	public void ReleaseObject(GameObject go) {
		PoolElement e = go.GetComponent<PoolElement>();

        ReleaseObject(e);	
	}
	
	public void ReleaseObject(PoolElement element) {
        element.gameObject.SetActive(false);
        // Remove returns false for an element not currently borrowed, such as one released twice;
        // the element is then logged and never pushed, so this path adds no duplicate to the free
        // stack.
        bool contained = m_activeObjects.Remove(element);

       if(!contained) {
           Debug.LogError("Error releasing GameObject from active list " + element.gameObject.name);
           if(m_freeObjects.Contains(element)) {
               Debug.LogError("Object is already free");
           }
            return;
        }
        element.m_allocated = false;
        m_freeObjects.Push(element);
	}
	
	
	public void ReleaseAllObjects() {
		
		// Walks backward so RemoveAt never shifts an index still to be visited.
		for(int i = m_activeObjects.Count-1; i >= 0 ; --i) {
			PoolElement activeObj = m_activeObjects[i];
			m_activeObjects.RemoveAt(i);
			activeObj.gameObject.SetActive(false);
			activeObj.m_allocated = false;
			m_freeObjects.Push(activeObj);
		}	
	}

    /// <summary>
    /// Destroys all active and free objects of the pool
    /// </summary>
    public void RemoveObjectsFromPool()
    {
        for (int i = m_activeObjects.Count - 1; i >= 0; --i)
        {
            PoolElement activeObj = m_activeObjects[i];
            m_activeObjects.RemoveAt(i);
            GameObject.Destroy(activeObj.gameObject);
        }

        while(m_freeObjects.Count>0)
        {
            PoolElement activeObj = m_freeObjects.Pop();
            GameObject.Destroy(activeObj.gameObject);
        }

    }


	public void AddObjects(int count) {
		for(int i = 0; i < count; ++i) {
			GameObject obj = (GameObject)GameObject.Instantiate(m_prototype);
			obj.SetActive(false);

            if(m_parent != null) { 
                obj.transform.parent = m_parent;
                obj.transform.localPosition = Vector3.zero;
                obj.transform.localScale = m_prototype.transform.localScale;   

                // The suffix is the loop index, so every AddObjects call restarts at _0.
                obj.name = m_prototype.name + "_" + i;
            }
            
			// Gives the copy a PoolElement if the prototype lacks one, so
			// ReleaseObject(GameObject) can find it.
			PoolElement child = obj.GetComponent<PoolElement>();
            if(child == null) {
                child = obj.AddComponent<PoolElement>();
            }
            
            Add(child);
		}
		m_size += count;
	}
#endregion 

}
