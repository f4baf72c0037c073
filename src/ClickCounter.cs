using UnityEngine;

public class ClickCounter : MonoBehaviour {

	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Each press moves the object once, by force scaled by that single frame's time.
        if (Input.GetKeyDown(KeyCode.Space))
        {
            count += 1;
            transform.Translate(0f, force * Time.deltaTime, 0f);
        }
        // The press count resets to zero every second.
        countdown -= Time.deltaTime;
        if (countdown <= 0f)
        {
            count = 0;
            countdown = 1f;
        }
    }

    int count;
    public float force = 1f;
    float countdown = 1f;
}
