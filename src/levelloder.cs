/*
 * Loads the scene whose build index is the saved level, default 1; past level 50 a random scene is
 * picked.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Random = UnityEngine.Random;

public class levelloder : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        if (PlayerPrefs.GetInt("level") > 50)
        {
            // Integer Random.Range excludes its maximum, so this picks 1 to 50.
            SceneManager.LoadScene(Random.Range(1, 51));
            Debug.Log(PlayerPrefs.GetInt("level"));
        }
        else
        {
            SceneManager.LoadScene(PlayerPrefs.GetInt("level", 1));
        }
       
    }
}
