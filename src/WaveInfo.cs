using UnityEngine;
using UnityEngine.UI;

public class WaveInfo : MonoBehaviour {

	// Use this for initialization
	void Start ()
    {
        w = wave.GetComponent<WaveLife>();
        text = gameObject.GetComponent<Text>();
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Reads the score every frame, so the text always shows the latest value.
        text.text = "Score: " + w.getScore();
	}

    private WaveLife w;
    private Text text;
    public GameObject wave;
}
