/*
 * Sinks this wave at speed units per second, kept between y -10 and 0, loads the "Game Over" scene
 * at the bottom, and holds the score that other objects add.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class WaveLife : MonoBehaviour {

	// Use this for initialization
	void Start ()
    {
        onda = gameObject.GetComponent<AudioSource>();
        onda.Play();
	}

    // Update is called once per frame
    void Update ()
    {

        transform.position -= new Vector3(0, speed, 0) * Time.deltaTime;

        transform.position = new Vector3(transform.position.x, Mathf.Clamp(transform.position.y,-10f,0f),transform.position.z);

        // The clamp makes this exact float compare work: any overshoot below -10 lands on exactly
        // -10.
        if (transform.position.y == -10f)
        {
            GameOver();
        }
    }

    public float speed;
    private int score = 0;
    public GameObject gameover;

    public int getScore()
    {
        return score;
    }
    public void addScore(int v)
    {
        score = score + v;
        Debug.Log(score);
    }

    public AudioSource onda;

    public void GameOver()
    {
        SceneManager.LoadScene("Game Over");
    }
}
