/*
 * Scrolls left by vel each frame, spawns one rep as it passes x 0, and is destroyed past -20.
 */
using UnityEngine;

public class Paralax : MonoBehaviour {

	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
        transform.position -= new Vector3(vel, 0f, 0f);

        if(transform.position.x <= 0 && prox)
        {
            // The copy is offset by one sprite width so the tiles meet; prox limits this to one
            // copy.
            Instantiate(rep, transform.position + new Vector3(gameObject.GetComponent<SpriteRenderer>().bounds.size.x , 0), Quaternion.identity);
            prox = false;
        }

        if (transform.position.x <= -20)
        {
            Destroy(gameObject);
        }
    }

    public float vel;
    public Transform rep;
    bool prox = true;
}
