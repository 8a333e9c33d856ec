using System.Collections.Generic;
using Mimenia.SDK.Entities;
using Mimenia.SDK.Items;

/// <summary>
/// The player's railway; its requests ask for an item and give rewards once complete.
/// </summary>
public class EntityRailway : EntityBase
{
    public List<Request> Requests = new List<Request>();

    public class Request
    {
        public Item Item;
        public bool IsComplete;
        public Item[] Rewards = new Item[0];
    }
}
