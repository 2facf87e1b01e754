using System.Collections.Generic;

/// <summary>
/// List of value pairs, section id_2000 with header code id_2030. The list starts out empty rather
/// than null.
/// </summary>
class InventoryPacket : CutInfo
{
    System.Collections.Generic.List<InventoryItem> parameters;

    public InventoryPacket()
    {
        this.AddSection(ChannelId.id_2000);
        this.SetHeaderCode(CutHeaderKind.id_2030);
        parameters = new System.Collections.Generic.List<InventoryItem>();
    }

    public System.Collections.Generic.List<InventoryItem> Items()
    {
        return parameters;
    }

    /// <summary>
    /// The list is stored as given with no copy, and null is accepted, after which Items returns
    /// null.
    /// </summary>
    public void Items(System.Collections.Generic.List<InventoryItem> parameters)
    {
        this.parameters = parameters;
    }
}

/// <summary>
/// A pair of ints with no validation. Both start at 0.
/// </summary>
class InventoryItem
{
    int value_1;

    int value_2;

    public InventoryItem()
    {
    }

    public int Quantity()
    {
        return value_1;
    }

    public void Quantity(int value_1)
    {
        this.value_1 = value_1;
    }

    public int Position()
    {
        return value_2;
    }

    public void Position(int value_2)
    {
        this.value_2 = value_2;
    }
}
