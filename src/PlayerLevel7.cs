/*
 * Runs a store-then-home level: reaching storepoint shows the list, starts the fade_2 fade, hides
 * controls after 1 second and restores them with homepoint revealed after 5. Reaching homepoint
 * then starts the fadescript fade and clears the level 5 seconds later; storecount and homecount
 * let each step fire once.
 */
using UnityEngine;

public class PlayerLevel7 : MonoBehaviour {

    public GameObject storepoint;
    public GameObject homepoint;
    public GameObject list;

    private int storecount;
    private int homecount;

    void Start()
    {
        storepoint.SetActive(true);
        homepoint.SetActive(false);
        list.SetActive(false);
        storecount = 1;
        homecount = 1;
    }
    // Update is called once per frame
    void Update () {
        if (storecount.Equals(1) && Vector3.Distance(transform.position, storepoint.transform.position) < 1)
        {
            list.SetActive(true);
            storepoint.SetActive(false);
            GameObject.FindWithTag("MainCamera").GetComponent<fade_2>().enabled = true;
            Invoke("Home", 1);
            Invoke("OnControl", 5);
            storecount = 0;
        }

        // homepoint is inactive until OnControl, so the home step cannot fire during the store
        // step.
        if (homecount.Equals(1) && homepoint.activeSelf && Vector3.Distance(transform.position, homepoint.transform.position) < 2)
        {
            GameObject.FindWithTag("MainCamera").GetComponent<fadescript>().enabled = true;
            Invoke("clear", 5);
            homecount = 0;
        }
	}
    void Home()
    {
        FindObjectOfType<DadGame>().playscreen.SetActive(false);
        FindObjectOfType<DadGame>().map.SetActive(false);
        FindObjectOfType<DadGame>().joystick.SetActive(false);
        DadGame.offjoystick = 0;
    }
    void OnControl()
    {
        homepoint.SetActive(true);
        list.SetActive(false);
        FindObjectOfType<DadGame>().playscreen.SetActive(true);
        FindObjectOfType<DadGame>().map.SetActive(true);
        FindObjectOfType<DadGame>().joystick.SetActive(true);
        DadGame.offjoystick = 1;
        // Removes the store marker from the minimap after control returns.
        storepoint.GetComponent<bl_MiniMapItem>().DestroyItem(true);
    }
    void clear()
    {
        FindObjectOfType<DadGame>().Cleard();
    }
}
