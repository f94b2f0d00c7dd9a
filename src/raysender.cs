/*
 * Turns left mouse presses on a selected UI object named "Button" into a two-click tube choice:
 * the first click stores a tube and sets moveup on its decider, the second sets down if the same
 * tube was clicked, otherwise it calls filling from the first tube to the second. Both fields then
 * reset for the next pair.
 */
using UnityEngine;
using UnityEngine.EventSystems;
public class raysender : MonoBehaviour
{
    public GameObject TestTube1;
    public GameObject TestTube2;
    public void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            if (EventSystem.current.currentSelectedGameObject != null && EventSystem.current.currentSelectedGameObject.name == "Button")
            {
                if(TestTube1 == null)
                {
                    // The tube is the button's great-grandparent, so the button must sit exactly
                    // three levels below it.
                    TestTube1 = EventSystem.current.currentSelectedGameObject.transform.parent.parent.parent.gameObject;
                    TestTube1.GetComponent<decider>().moveup = true;
                }
                else
                {
                    TestTube2 = EventSystem.current.currentSelectedGameObject.transform.parent.parent.parent.gameObject;
                    if(TestTube1 == TestTube2)
                    {
                        Debug.Log("same tude");
                        TestTube1.GetComponent<decider>().down = true;
                        TestTube1 = null;
                        TestTube2 = null;
                    }else{
                    TestTube1.GetComponent<decider>().filling(TestTube1, TestTube2);
                    TestTube1 = null;
                    TestTube2 = null;
                }
                }
            }
        }
    }

}
