using UnityEngine;
using UnityEngine.SceneManagement;

public class ui : MonoBehaviour
{
    // Start is called before the first frame update
    public void Start()
    {
        AdManager.instance.loadInterstitial();
        AdManager.instance.showBannerAd();
    }
    public void nextlevel()
    {
        // From level 50 on the counter keeps rising, but a random scene with build index 1 to 50
        // loads; Range's upper bound is exclusive.
        if (PlayerPrefs.GetInt("level") >= 50)
        {
            PlayerPrefs.SetInt("level",PlayerPrefs.GetInt("level")+1);
            SceneManager.LoadScene(UnityEngine.Random.Range(1, 51));
        }else{
            // Otherwise the stored level follows the scene's build index.
            PlayerPrefs.SetInt("level", SceneManager.GetActiveScene().buildIndex+1);
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
        }
        AdManager.instance.showInterstitial();
    }
    public void policy()
    {
    }
    // Update is called once per frame
    void Update()
    {
    }
    public void restartlevel()
    {
        AdManager.instance.showInterstitial();
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }
}
