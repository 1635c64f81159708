/*
 * Guides a car to its Target and scores it when the car stops there. Each frame it turns StrelkaG
 * toward the target position cached at Start. While the car sits inside Target's trigger at speed
 * 0.1 or less, it adds a point to the AirportManager on the GameManager object. It then disables
 * driving, swaps cameras, opens the listed gates, hides the UI and destroys this component.
 */
using UnityEngine;

public class Strelka : MonoBehaviour {
    public GameObject Target;
    public GameObject StrelkaG;
    public Rigidbody carRG;
    public Vector3 forST;
    public RCCCarControllerV2 RCC;
    public GameObject RCam;
    public GameObject HeadCam;
    public GameObject[] Gates;
    public GameObject Canvas;
    public GameObject ThisBTN;
	// Use this for initialization
	void Start () {
        StrelkaG.SetActive(true);
        RCC = GetComponent<RCCCarControllerV2>();
        carRG = GetComponent<Rigidbody>();
        forST = Target.transform.position;
	}
    void OnTriggerStay(Collider col)
    {
        if (col.gameObject == Target)
        {
            Debug.Log("LOLO");
            if (carRG.velocity.magnitude <= 0.1f)
            {
                GameObject.Find("GameManager").GetComponent<AirportManager>().WinPoints++;
                RCC.enabled = false; 
                RCam.SetActive(false);
                HeadCam.SetActive(true);
                StrelkaG.SetActive(false);
                Destroy(this);
                for (int i = 0; i < Gates.Length; i++) {
                    Gates[i].SetActive(true);
                }
                Canvas.SetActive(false);
                ThisBTN.SetActive(false);
            }
        }
    }
	// Update is called once per frame
	void Update () {
        StrelkaG.transform.LookAt(forST);
	}
}
