/*
 * Runs a store-then-home level: the player first reaches MarketPoint, which shows a list and hands
 * control back after 9 seconds with WifePoint revealed, then reaching WifePoint fades the screen
 * and clears the level 3 seconds later. storecount and homecount let each step fire once, and the
 * timed steps run through Invoke on this object.
 */
using UnityEngine;

public class PlayerLevel3 : MonoBehaviour {

    public GameObject WifePoint;
    public GameObject MarketPoint;
    public GameObject list;
    public GameObject hlist;


    private int storecount;
    private int homecount;

    void Start()
    {
        WifePoint.SetActive(false);
        MarketPoint.SetActive(true);
        hlist.SetActive(true);
        storecount = 1;
        homecount = 1;
    }
    // Update is called once per frame
    void Update()
    {
        if (storecount.Equals(1) && Vector3.Distance(transform.position, MarketPoint.transform.position) < 1)
        {
            list.SetActive(true);
            MarketPoint.SetActive(false);
            // Controls stay visible for 1 second after arrival, then Home hides them until
            // ControlON runs at 9 seconds.
            Invoke("Home", 1);
            Invoke("ControlON", 9);
            storecount = 0;
        }

        // WifePoint is inactive until ControlON, so the home step waits for the store step to
        // finish.
        if (homecount.Equals(1) && WifePoint.activeSelf && Vector3.Distance(transform.position, WifePoint.transform.position) < 2)
        {
            GameObject.FindWithTag("MainCamera").GetComponent<fadescript>().enabled = true;
            hlist.SetActive(false);
            Invoke("Home", 1);
            Invoke("LevelClear", 3);
            homecount = 0;
        }

    }
    void ControlON()
    {
        WifePoint.SetActive(true);
        GameObject.FindWithTag("MainCamera").GetComponent<fade_2>().enabled = true;
        FindObjectOfType<DadGame>().playscreen.SetActive(true);
        FindObjectOfType<DadGame>().map.SetActive(true);
        FindObjectOfType<DadGame>().joystick.SetActive(true);
        DadGame.offjoystick = 1;
        list.SetActive(false);
        MarketPoint.GetComponent<bl_MiniMapItem>().DestroyItem(true);

    }
    void Home()
    {
        FindObjectOfType<DadGame>().playscreen.SetActive(false);
        FindObjectOfType<DadGame>().map.SetActive(false);
        FindObjectOfType<DadGame>().joystick.SetActive(false);
        DadGame.offjoystick = 0;
    }
    void LevelClear()
    {
        FindObjectOfType<DadGame>().Cleard();
    }
}
