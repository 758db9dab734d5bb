/*
 * Holds an item's id, quantity and value; the id starts as an empty string.
 */
using System;

class ItemRecord
{
    internal String Id;
    internal int Quantity;
    internal int Value;
   
    public ItemRecord()
    {
        this.Id = string.Empty;
    }
}
