using UnityEngine;
using UnityEngine.SceneManagement;

public class Buttons : MonoBehaviour {

    // Use this for initialization
    void Start ()
    {
        
    }
	
	// Update is called once per frame
	void Update ()
    {
       
    }

    public void Restart ()
    {
        // Scene names must match entries in the build settings, or loading fails at runtime.
        SceneManager.LoadScene("Lvl");
    }

    public void Exit ()
    {
        Application.Quit();
    }

    public void Begin ()
    {
        SceneManager.LoadScene("Lvl"); 
    }

    public void Menu ()
    {
        // Returns to the scene named "Menu".
        SceneManager.LoadScene("Menu");
    }
}
