/*
 * Runs a shopping list. Market builds one Tasks per name in items at Start. A shelf trigger shows
 * its Get button and stores its own object name in the static itemOnShelf. Get then removes the
 * matching entries, and the "Counter" trigger shows CashOut only when the list is empty.
 */
using UnityEngine;
using System.Collections.Generic;

public class Tasks
{
    public string item;
    public Tasks(string str)
    {
        item = str;
    }
}

public class MarketShelves : MonoBehaviour
{
    public Market MK;
    public GameObject Getbtn;

    public GameObject CashOut;

    
    void OnTriggerEnter(Collider obj)
    {
        if (obj.tag == "Player")
        {
            // The name check on the else branch keeps the Counter from showing Getbtn while items
            // remain.
            if(this.gameObject.name == "Counter" && MK.CheckRemainingItem())
            {
                CashOut.SetActive(true);
            }
            else if(this.gameObject.name != "Counter")
            {
                Getbtn.SetActive(true);
                Market.itemOnShelf = this.gameObject.name;
            }
            
        }
    }

    void OnTriggerExit(Collider obj)
    {
        if (obj.tag == "Player")
        {
            if(this.gameObject.name == "Counter")
            {
                CashOut.SetActive(false);
            }
            else
            {
                Getbtn.SetActive(false);
            }
        }
    }    
}

/// <summary>
/// The shopping list: one Tasks for each item name set in the Inspector.
/// </summary>
public class Market : MonoBehaviour
{
    public static string itemOnShelf;
    public string[] items;
    List<Tasks> tasks = new List<Tasks>();

    void Start()
    {
        for (int i = 0; i < items.Length; i++)
        {
            tasks.Add(new Tasks(items[i]));
        }
    }

    // The shelf's Get button: takes the item on the shelf the player stands at off the list.
    public void Get()
    {
        // Counting down stops RemoveAt from skipping entries, so every duplicate of the name is
        // removed.
        for (int i = tasks.Count - 1; i >= 0; i--)
        {
            if (tasks[i].item == itemOnShelf)
            {
                tasks.RemoveAt(i);
            }
        }
    }

    public bool CheckRemainingItem()
    {
        return tasks.Count == 0;
    }
}
