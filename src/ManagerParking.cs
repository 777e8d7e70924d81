/*
 * Fills a parking progress bar while both FrontCollider and RearCollider are true. It resets the
 * bar whenever either flag drops. Once full, it reports level completion to ManagerGame once.
 */
using UnityEngine;
using UnityEngine.UI;
public class ManagerParking : MonoBehaviour {
    public Image FillBarParking;
    public bool FrontCollider, RearCollider, VehicleParked;
    // Use this for initialization
    void Start () {
        FillBarParking.enabled = false;
        FillBarParking.fillAmount = 0;
        VehicleParked = false;
    }
	
	// Update is called once per frame
	void Update () {
		if(FrontCollider && RearCollider && !VehicleParked)
        {
            FillBarParking.enabled = true;
            // Image clamps fillAmount to 0..1, so the bar fills after about 20 consecutive frames.
            // VehicleParked then stops further calls.
            FillBarParking.fillAmount += 0.05f;
            if(FillBarParking.fillAmount == 1)
            {
                VehicleParked = true;
                GameObject.Find("ManagerGame").GetComponent<ManagerGame>().FunctionGameComplete();
            }
        }
        else
        {
            FillBarParking.enabled = false;
            FillBarParking.fillAmount = 0;
        }
	}
}
