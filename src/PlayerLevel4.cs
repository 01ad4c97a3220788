/*
 * Runs a hospital-then-home level by swapping three baby objects as the player moves: BackBaby
 * while walking, HospitalBaby during the hospital visit and HomeBaby on arrival home. Reaching
 * HospitalPoint starts a fade, hides controls at 1 second, shows MedicalList at 3 and restores
 * controls with HomePoint revealed at 16; reaching HomePoint then clears the level 3 seconds
 * later.
 */
using UnityEngine;

public class PlayerLevel4 : MonoBehaviour {
    public GameObject BackBaby;
    public GameObject HomeBaby;
    public GameObject HospitalBaby;
    public GameObject HospitalPoint;
    public GameObject HomePoint;
    public GameObject MedicalList;
    

    private int hospitalcount;
    private int homecount;

    void Start()
    {
        BackBaby.SetActive(true);
        HomeBaby.SetActive(false);
        HospitalBaby.SetActive(false);
        HospitalPoint.SetActive(true);
        HomePoint.SetActive(false);
        // homecount keeps its default 0 here, so the home check stays off until the hospital step
        // sets it to 1.
        hospitalcount = 1;
    }
    // Update is called once per frame
    void Update()
    {
        if (hospitalcount.Equals(1) && Vector3.Distance(transform.position, HospitalPoint.transform.position) < 1)
        {
            GameObject.FindWithTag("MainCamera").GetComponent<fadescript>().enabled = true;
            BackBaby.SetActive(false);
            HospitalBaby.SetActive(true);
            HospitalPoint.SetActive(false);
            Invoke("Home", 1);
            Invoke("listOn", 3);            
            Invoke("controlON", 16);
            hospitalcount = 0;
            homecount = 1;
        }
        // Only homecount gates this step; HomePoint's active state is not tested.
        if (homecount.Equals(1) && Vector3.Distance(transform.position, HomePoint.transform.position) < 2)
        {
            GameObject.FindWithTag("MainCamera").GetComponent<fade_2>().enabled = true;
            BackBaby.SetActive(false);
            HomeBaby.SetActive(true);
            Invoke("Clear", 3);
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

    void listOn()
    {
        MedicalList.SetActive(true);
    }

    void controlON()
    {
        BackBaby.SetActive(true);
        HospitalBaby.SetActive(false);
        HomePoint.SetActive(true);
        FindObjectOfType<DadGame>().playscreen.SetActive(true);
        FindObjectOfType<DadGame>().map.SetActive(true);
        FindObjectOfType<DadGame>().joystick.SetActive(true);
        DadGame.offjoystick = 1;
        MedicalList.SetActive(false);
        // Removes the hospital marker from the minimap once control returns.
        HospitalPoint.GetComponent<bl_MiniMapItem>().DestroyItem(true);
    }
    void Clear()
    {
        FindObjectOfType<DadGame>().Cleard();
    }
}
