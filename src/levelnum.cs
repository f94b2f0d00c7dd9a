using UnityEngine;
using UnityEngine.UI;

public class levelnum : MonoBehaviour
{
    public Text levelnum1;
    // Start is called before the first frame update
    void Start()
    {
        levelnum1 = gameObject.GetComponent<Text>();
        // With no saved level, GetInt falls back to 1, showing "Level 1".
        levelnum1.text = "Level " + PlayerPrefs.GetInt("level", 1).ToString();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
