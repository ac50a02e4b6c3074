using System.Collections.Generic;

/// <summary>
/// One row of the item table. Skins are items: ball skins from 10000, themes from 11000.
/// </summary>
[System.Serializable]
public class Item
{
    public int id;
    public string name;
    public string desc;
}

[System.Serializable]
public class ItemList
{
    public List<Item> list = new List<Item>();
    static ItemList _inst;

    /// <summary>
    /// Loaded once from Resources "table/item"; a missing file gives an empty list.
    /// </summary>
    public static ItemList inst
    {
        get
        {
            if (_inst == null)
            {
                _inst = UtilsTableData.LoadTable<ItemList>("item") ?? new ItemList();
            }
            return _inst;
        }
    }
}
