/*
 * On touching an object tagged "Wave", this object pushes the wave down one unit, lifts itself two
 * units, leaves physics and adds pontos to the wave's WaveLife score.
 */
using UnityEngine;

public class CollideWithWave : MonoBehaviour {

	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (hit)
        {
            transform.Rotate(Vector3.forward, 10f);
        }
    }

    void OnCollisionEnter2D (Collision2D other)
    {
        if (other.gameObject.tag == "Wave")
        {
            other.gameObject.transform.Translate(0f, -1f, 0f);
            transform.position += new Vector3(0f, 2f, 0f);
            gameObject.GetComponent<Rigidbody2D>().isKinematic = false;
            // Leaving the simulation stops any further collisions, so the score is added only
            // once.
            gameObject.GetComponent<Rigidbody2D>().simulated = false;
            hit = true;
            other.gameObject.GetComponent<WaveLife>().addScore(pontos);

        }
    }

    public int pontos;
    bool hit = false;
}
