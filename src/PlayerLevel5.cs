/*
 * Runs a store-then-home level that can be triggered two ways: Update polls the player's distance
 * to storpoint and homepoint, and OnTriggerEnter reacts to colliders tagged StorePoint or
 * HomePoint. At the store the list appears, controls are hidden after 1 second and restored after
 * 10 with homepoint revealed; at home the screen fades and the level clears 3 seconds later.
 */
using UnityEngine;

public class PlayerLevel5 : MonoBehaviour
{
    public GameObject storpoint;
    public GameObject homepoint;
    public GameObject list;

    private int storecount;
    private int homecount;


    void Start()
    {
        storpoint.SetActive(true);
        homepoint.SetActive(false);
        list.SetActive(false);
        storecount = 1;
        homecount = 1;
    }
    void Update()
    {
        if (storecount.Equals(1) && Vector3.Distance(transform.position, storpoint.transform.position) < 1)
        {
            GameObject.FindWithTag("MainCamera").GetComponent<fadescript>().enabled = true;
            list.SetActive(true);
            storpoint.SetActive(false);
            Invoke("Home", 1);
            Invoke("OnControl", 10);
            storecount = 0;
        }

        if (homecount.Equals(1) && homepoint.activeSelf && Vector3.Distance(transform.position, homepoint.transform.position) < 2)
        {
            GameObject.FindWithTag("MainCamera").GetComponent<fade_2>().enabled = true;
            Invoke("clear", 3);
            homecount = 0;
        }
    }

    /// <summary>
    /// Runs the same steps as Update on trigger contact, and leaves storecount and homecount as
    /// they are.
    /// </summary>
    void OnTriggerEnter(Collider coll)
    {
        if (coll.gameObject.tag.Equals("StorePoint"))
        {
            GameObject.FindWithTag("MainCamera").GetComponent<fadescript>().enabled = true;
            list.SetActive(true);
            storpoint.SetActive(false);
            Invoke("Home", 1);
            Invoke("OnControl", 10);
        }
        // The activeSelf test keeps the home step off until OnControl shows homepoint.
        if (coll.gameObject.tag.Equals("HomePoint") && homepoint.activeSelf)
        {
            GameObject.FindWithTag("MainCamera").GetComponent<fade_2>().enabled = true;
            Invoke("clear", 3);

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
        FindObjectOfType<DadGame>().playscreen.SetActive(true);
        FindObjectOfType<DadGame>().map.SetActive(true);
        FindObjectOfType<DadGame>().joystick.SetActive(true);
        DadGame.offjoystick = 1;
        homepoint.SetActive(true);
        list.SetActive(false);
        // Removes the store marker from the minimap once the player has control again.
        storpoint.GetComponent<bl_MiniMapItem>().DestroyItem(true);
    }
    void clear()
    {
        FindObjectOfType<DadGame>().Cleard();
    }
}
