using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One item per entry, copied from the child "item"; a new item is initialised once, every item is
/// displayed in order and spare items are hidden.
/// </summary>
public class ListView : MonoBehaviour
{
    public Action<ListItem> OnInitItemEvent;
    public Action<ListItem, object> OnDisplayItemEvent;
    List<ListItem> items = new List<ListItem>();

    public void SetData<T>(List<T> datas)
    {
        GameObject source = transform.Find("item").gameObject;
        for (int i = 0; i < datas.Count; i++)
        {
            if (i >= items.Count)
            {
                ListItem it = Instantiate(source, transform).MayComponent<ListItem>();
                items.Add(it);
                OnInitItemEvent.Excute(it);
            }
            items[i].gameObject.SetActive(true);
            OnDisplayItemEvent.Excute(items[i], datas[i]);
        }
        for (int i = datas.Count; i < items.Count; i++)
        {
            items[i].gameObject.SetActive(false);
        }
    }

    public ListItem GetListItem(int index)
    {
        return items.GetByIndex(index);
    }
}
