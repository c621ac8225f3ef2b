/*
 * Spins its object 6.5 degrees about its local Y axis each frame, so speed follows frame rate.
 */
using UnityEngine;

public class rotation : MonoBehaviour {

	float z = 6.5f;

	void Start () {
	
	}
	
	void Update () {
		this.gameObject.transform.Rotate(new Vector3(0,z,0))	;
	}
}
