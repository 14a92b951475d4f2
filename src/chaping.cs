using UnityEngine;

public class chaping : MonoBehaviour {

	// Use this for initialization
	void Start () {

		// Relies on the AdController static constructor to create the instance on first access.
		AdController.instance.StartCha ();
		
	}
	
}
