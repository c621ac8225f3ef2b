using UnityEngine;

public class NoteSpinnerRotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        // Turns 8 degrees about the negative z axis on every frame, so the spin speed follows the
        // frame rate.
        transform.Rotate(Vector3.back * 8.0f); 
    }
}
