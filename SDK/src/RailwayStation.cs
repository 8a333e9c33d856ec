/*
 * Points the static Instance at the newest awakened station and caches the current player's
 * EntityRailway when Awake runs.
 */
using System.Collections.Generic;
using Mimenia.SDK.Items;
using UnityEngine;



public class RailwayStation : MonoBehaviour
{
    public static RailwayStation Instance;

    [Tooltip("Первая награда")]
    public List<Item> FirstReward = new List<Item>();

    public EntityRailway railway { get; set; }


    void Awake()
    {
        Instance = this;
        railway = Mimenia.SDK.Player.Current.Entities.GetEntity<EntityRailway>();
    }

}
