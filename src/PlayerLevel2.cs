/*
 * Scripts one level by polling, every frame, the player's distance to two marker objects and
 * reaching into the scene's DadGame to hide or restore its play screen, map and joystick.
 */
using UnityEngine;

/// <summary>
/// Errand: within 1 unit of WifePoint, shows the list and plays Talk, then returns control after 5
/// seconds. Within 2 units of MarketPoint, fades and clears after 3 seconds. wifecount and
/// marketcount make each step fire once.
/// </summary>
public class PlayerLevel2 : MonoBehaviour {
    public GameObject WifePoint;
    public GameObject MarketPoint;
    public GameObject list;

    public AnimationClip Talk;


    private int wifecount;
    private int marketcount;
  

    void Start()
    {
        // Layer 2 lets Talk override animations on lower layers, and WrapMode.Once stops it after
        // one play.
        GetComponent<Animation>()[Talk.name].layer = 2;
        GetComponent<Animation>()[Talk.name].wrapMode = WrapMode.Once;
        list.SetActive(false);
        WifePoint.SetActive(true);
        MarketPoint.SetActive(false);
        wifecount = 1;
        marketcount = 1;
    }
	// Update is called once per frame
	void Update () {

        // Strict comparison: the player must be closer than 1 unit, measured between the two
        // positions in 3D.
        if (wifecount.Equals(1) && Vector3.Distance(transform.position, WifePoint.transform.position) < 1)
        {
            FindObjectOfType<DadGame>().playscreen.SetActive(false);
            FindObjectOfType<DadGame>().map.SetActive(false);
            FindObjectOfType<DadGame>().joystick.SetActive(false);
            DadGame.offjoystick = 0;
            list.SetActive(true);
            Invoke("ControlON", 5);
            // StopAll halts the other clips on this Animation while Talk fades in over 0.1
            // seconds.
            GetComponent<Animation>().CrossFade(Talk.name, 0.1f, PlayMode.StopAll);
            
            wifecount = 0;
        }
        // MarketPoint stays inactive until ControlON, so this check cannot fire during the first
        // step.
        if (marketcount.Equals(1) && MarketPoint.activeSelf && Vector3.Distance(transform.position, MarketPoint.transform.position) < 2)
        {
            GameObject.FindWithTag("MainCamera").GetComponent<fadescript>().enabled = true;
            Invoke("LevelClear", 3);
            marketcount = 0;
        }
	}
    void ControlON()
    {
        GetComponent<Animation>().Stop(Talk.name);
        FindObjectOfType<DadGame>().playscreen.SetActive(true);
        FindObjectOfType<DadGame>().map.SetActive(true);
        FindObjectOfType<DadGame>().joystick.SetActive(true);
        DadGame.offjoystick = 1;
        list.SetActive(false);
        WifePoint.SetActive(false);
        MarketPoint.SetActive(true);
        // Removes WifePoint's minimap entry once the first step is done.
        WifePoint.GetComponent<bl_MiniMapItem>().DestroyItem(true);
    }

    void LevelClear()
    {
        FindObjectOfType<DadGame>().Cleard();
    }
}
