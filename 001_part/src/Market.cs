using UnityEngine;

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
            // At the counter, checkout shows only when CheckRemainingItem returns true; a false
            // result shows nothing.
            if(this.gameObject.name == "Counter" && MK.CheckRemainingItem())
            {
                CashOut.SetActive(true);
            }
            else if(this.gameObject.name != "Counter")
            {
                Getbtn.SetActive(true);
                // The static field holds the name of the shelf the player last entered, so the
                // shelf GameObject's name must match the item name.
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
                // Leaving a shelf hides the button but keeps the stored shelf name.
                Getbtn.SetActive(false);
            }
        }
    }    
}
