/*
 * Runs a table-then-office level: reaching tablepoint shows list, hides controls at 1 second,
 * swaps list for donelist at 6 and restores controls with officepoint revealed at 15. Reaching
 * officepoint then fades the screen and clears the level 3 seconds later, with tablecount and
 * officecount letting each step fire once.
 */
using UnityEngine;

public class PlayerLevel6 : MonoBehaviour {
    public GameObject tablepoint;
    public GameObject officepoint;
    public GameObject list;
    public GameObject donelist;

    private int tablecount;
    private int officecount;

    void Start()
    {
        tablepoint.SetActive(true);
        officepoint.SetActive(false);
        list.SetActive(false);
        tablecount = 1;
        officecount = 1;
    }
	// Update is called once per frame
	void Update () {

        // tablepoint stays active until OnControl, so tablecount alone keeps this step from
        // repeating.
        if (tablecount.Equals(1) && Vector3.Distance(transform.position, tablepoint.transform.position) < 1)
        {
            list.SetActive(true);
            Invoke("Home", 1);
            Invoke("eatdone", 6);
            Invoke("OnControl", 15);
            tablecount = 0;
        }

        if (officecount.Equals(1) && officepoint.activeSelf && Vector3.Distance(transform.position, officepoint.transform.position) < 2)
        {
            GameObject.FindWithTag("MainCamera").GetComponent<fadescript>().enabled = true;
            Invoke("clear", 3);
            officecount = 0;
        }
	}
    void eatdone()
    {
        donelist.SetActive(true);
        list.SetActive(false);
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
        list.SetActive(false);
        officepoint.SetActive(true);
        // donelist, shown by eatdone at 6 seconds, is hidden here at 15.
        donelist.SetActive(false);
        tablepoint.SetActive(false);
        FindObjectOfType<DadGame>().playscreen.SetActive(true);
        FindObjectOfType<DadGame>().map.SetActive(true);
        FindObjectOfType<DadGame>().joystick.SetActive(true);
        DadGame.offjoystick = 1;
        tablepoint.GetComponent<bl_MiniMapItem>().DestroyItem(true);
    }
    void clear()
    {
        FindObjectOfType<DadGame>().Cleard();
    }
}
