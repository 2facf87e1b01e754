/*
 * Carries a list of items, each a quantity and position pair, under CutInfo section
 * ChannelId.id_2000 and header code CutHeaderKind.id_2030. The list starts empty, and both
 * accessors share the same list object rather than copying it.
 */
using System.Collections.Generic;

class InventoryPacket : CutInfo
{
    System.Collections.Generic.List<InventoryItem> items;

    public InventoryPacket()
    {
        this.AddSection(ChannelId.id_2000);
        this.SetHeaderCode(CutHeaderKind.id_2030);
        items = new System.Collections.Generic.List<InventoryItem>();
    }

    public System.Collections.Generic.List<InventoryItem> Items()
    {
        return items;
    }

    /// <summary>
    /// Replaces the held reference with the caller's list, with no null check.
    /// </summary>
    public void Items(System.Collections.Generic.List<InventoryItem> items)
    {
        this.items = items;
    }
}

class InventoryItem
{
    int quantity;

    int position;

    public InventoryItem()
    {
    }

    public int Quantity()
    {
        return quantity;
    }

    public void Quantity(int quantity)
    {
        this.quantity = quantity;
    }

    public int Position()
    {
        return position;
    }

    public void Position(int position)
    {
        this.position = position;
    }
}
