/*
 * Spawns one of four building prefabs at this position every countdown seconds, and after each 20
 * spawns shortens the interval by 0.02 seconds.
 */
using UnityEngine;

public class PredioGen : MonoBehaviour {

	// Use this for initialization
	void Start ()
    {
        count = countdown;
    }
	
	// Update is called once per frame
	void Update ()
    {
        count -= Time.deltaTime;
        if (count <= 0)
        {
            count = countdown;
            Gen();
        }
        if(dificulty >= 20)
        {
            dificulty = 0;
            // From the default 1.5 the interval becomes 1.48 after 20 spawns and 1.46 after 40.
            countdown -= 0.02f;
        }
	}

    void Gen ()
    {
        // The int overload excludes the max, so gen is 1 to 4, one case each.
        int gen = Random.Range(1, 5);
        switch (gen)
        {
            case 1:
                Instantiate(Predio1, transform.position, Quaternion.identity);
                break;
            case 2:
                Instantiate(Predio2, transform.position, Quaternion.identity);
                break;
            case 3:
                Instantiate(Predio3, transform.position, Quaternion.identity);
                break;
            case 4:
                Instantiate(Predio4, transform.position, Quaternion.identity);
                break;
        }
        dificulty += 1;
    }

    public Transform Predio1, Predio2, Predio3, Predio4;
    float count;
    int dificulty;
    public float countdown = 1.5f;
}
