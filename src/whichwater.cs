/*
 * Holds four public integer layer fields and, at Start, caches the first child of its first child
 * as container.
 */
using UnityEngine;

public class whichwater : MonoBehaviour
{
    public  int layer4,layer3, layer2, layer1;
     public GameObject container;
    private void Start()
    {
        container = transform.GetChild(0).GetChild(0).gameObject;    
    }
    void Update()
    {}
    public void fillwith()
    {
    }
    public void layer4water()
    {
    }

}
