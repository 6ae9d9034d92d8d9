using UnityEngine;

public class SetPlayerOnTraffic : MonoBehaviour {

    private trafic[] car;
	// Use this for initialization
	void Start () {
	
	}
	
}
