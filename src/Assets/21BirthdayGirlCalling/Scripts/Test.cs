using UnityEngine;

public class Test : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Finds spinner_Image by name every frame and turns it 312 degrees about z. This throws if
        // the object is absent or inactive.
        GameObject.Find("spinner_Image").transform.Rotate(0, 0, (312));

    }
}
