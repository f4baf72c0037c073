using UnityEngine;

public class MoveLeft : MonoBehaviour {

	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Moves vel units each frame, and is removed once past x = -20.
        transform.position -= new Vector3(1f, 0f, 0f) * vel;

        if (transform.position.x < -20f)
        {
            Destroy(gameObject);
        }
    }

    public float vel;
}
