using UnityEngine;
using System.Collections;

/// <summary>
/// Shows a list of pooled items stacked from the template position, with at most m_maxVisible
/// active.
/// </summary>
public class CC_BlendGroupPanel : MonoBehaviour
{
  public UI_Component_Mouse_Interaction m_item;

  public int m_maxVisible;
  public Vector2 m_itemOffset;

  private System.Collections.Generic.Stack<UI_Component_Mouse_Interaction> m_unusedItems = new System.Collections.Generic.Stack<UI_Component_Mouse_Interaction>();
  private System.Collections.Generic.LinkedList<UI_Component_Mouse_Interaction> m_visibleItems = new System.Collections.Generic.LinkedList<UI_Component_Mouse_Interaction>();

  private System.Action<UI_Component_Mouse_Interaction> m_unitCallback;

  private Vector3 m_orginalPosition;

  public void Awake()
  {
    // The template itself is hidden and kept only as the clone source.
    m_item.gameObject.SetActive(false);

    //This is important in the way the original UI is set up - first to last is downwards to allow the next addiciton above to be added correctly.
    m_orginalPosition = m_item.transform.localPosition;
  }

  //Callback used to populate each item when it is added.
  public void Init(System.Action<UI_Component_Mouse_Interaction> itemCallback)
  {
    m_unitCallback = itemCallback;
  }

  /// <summary>
  /// Adds an item for the given data, reusing a pooled item when one is available.
  /// </summary>
  public bool AddItem(object storedData)
  {
    //Ensure uniqueness first - this way we are always vested from the previous status - we don't waste time containing a new item if it is already in the list.
    for (System.Collections.Generic.LinkedListNode<UI_Component_Mouse_Interaction> button = m_visibleItems.First; button != null; button = button.Next)
    {
      if(button.Value.m_storedData == storedData)
      {
        return false;
      }
    }

    //Emptying our tally of stored unused items, 
    if (m_unusedItems.Count == 0)
    {
      //Instantiate a new item from the template item.
      GameObject newUnit = SceneLookupSupport.InstantiateSharedParent(m_item.gameObject);
      UI_Component_Mouse_Interaction item = newUnit.GetComponent<UI_Component_Mouse_Interaction>();
      m_unusedItems.Push(item);
    }

    //Maintaing the newly instantiated or unused cel like a push-pop removing mechanism (LIFO structure)
    UI_Component_Mouse_Interaction item2 = m_unusedItems.Pop();

    //Ensure that it is off by the time we need it on according to the below code.
    item2.gameObject.SetActive(false);
    // Names follow list position at add time and are not renamed after removals.
    item2.gameObject.name = "Item" + m_visibleItems.Count;

    //Move the data in, add the callbacks
    item2.m_storedData = storedData;

    //Let the owner populate the item.
    if (m_unitCallback != null)
    {
      // Runs before the item joins the list or is shown, so it can set up callbacks and visuals.
      m_unitCallback(item2);
    }

    m_visibleItems.AddLast(item2);

    //Cascades upwards. Manipulate and display the object.
    UpdateDisplaying();

    return true;
  }

  public void UpdateDisplaying()
  {
    System.Collections.Generic.LinkedListNode<UI_Component_Mouse_Interaction> button = m_visibleItems.First;

    // Items past m_maxVisible stay inactive; they appear as earlier ones are removed.
    for (int i = 0; button != null && i < m_maxVisible; button = button.Next, i++)
    {
      button.Value.gameObject.SetActive(true);

      Vector3 cachedPosition = m_orginalPosition;

      // Example: offset (0, 40) puts the third item 80 units above the template.
      cachedPosition.x += i * m_itemOffset.x;
      cachedPosition.y += i * m_itemOffset.y;
      button.Value.transform.localPosition = cachedPosition;
    }
  }

  public void RemoveItem(object storedData)
  {
    UI_Component_Mouse_Interaction removeMe = null;

    for (System.Collections.Generic.LinkedListNode<UI_Component_Mouse_Interaction> button = m_visibleItems.First; button != null; button = button.Next)
    {
      if (button.Value.m_storedData == storedData)
      {
        removeMe = button.Value;
        break;
      }
    }

    // A null from no match is ignored by the overload.
    RemoveItem(removeMe);
  }

  public void RemoveItem(UI_Component_Mouse_Interaction item)
  {
    if (item == null)
    {
      return;
    }

    // Only removing a shown item shifts the rest up; hidden items leave layout unchanged.
    bool focusTriggered = item.gameObject.activeSelf;

    //Do necessary stuff to clean up.
    m_visibleItems.Remove(item);

    item.gameObject.SetActive(false);

    m_unusedItems.Push(item);

    //Reposition the remaining visible items.
    if (focusTriggered == true)
    {
      UpdateDisplaying();
    }
  }

  /// <summary>
  /// Returns every item to the pool without clearing its stored data or the callback.
  /// </summary>
  public void Reset()
  {
    while (m_visibleItems.Count > 0)
    {
      m_visibleItems.Last.Value.gameObject.SetActive(false);
      m_unusedItems.Push(m_visibleItems.Last.Value);

      m_visibleItems.RemoveLast();
    }
  }
}
