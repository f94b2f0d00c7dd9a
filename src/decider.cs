/*
 * Drives one tube of a color-sorting puzzle. It reads its four colored layers from child Images
 * and, once paired with another tube through filling, tilts over that tube. It then drains its own
 * top layer while filling the matching slot of the other tube, and swings back. Update runs the
 * motion through the moveup, down, fmove and bmove flags, and runs the pour itself through
 * transfer. Both tubes call resetting between steps so layers, TopColor and noofempty are re-read
 * from the fill amounts. Empty and solved states are reported to the checking component on the
 * object named decider, guarded by the x and y latches.
 */
using UnityEngine;
using UnityEngine.UI;


public class decider : MonoBehaviour
{

    public int fillspeed;
    public GameObject thistube;
    public GameObject othertube;
    public GameObject container;
    /// <summary>
    /// Slot i holds the colored layer object found under container child i; topcolor treats index 3
    /// as the top, and null means the slot is empty.
    /// </summary>
    public GameObject[] layers;
    public GameObject TopColor;
    public GameObject OtherTopColor;
    /// <summary>
    /// Copy of the other tube's noofempty taken in filling; it picks the slot that receives the
    /// pour.
    /// </summary>
    public int othernoofempty;
    public bool transfer;
    /// <summary>
    /// Number of null slots, from 0 for a full tube to 4 for an empty one; checkempty only adds to
    /// it, so it must be zeroed before each recount.
    /// </summary>
    public int noofempty;
    /// <summary>
    /// otherfill and thisfill are the two Images whose fillAmount is traded during a pour.
    /// </summary>
    public Image otherfill;
    public Image thisfill;

    public bool moveup;
    public bool movedown;
    public Vector3 topposition;
    public Vector3 downposition;
    public RectTransform poses;
    public Vector3 firstpos;
    public Vector3 downposes;

    public Vector3 fmovement;
    public Vector3 bmovement;
    public bool fmove;
    public bool bmove;
    /// <summary>
    /// Target z tilt of the tube while pouring, 70 or -70; rotval is the opposite turn given to the
    /// container, -30 or 30.
    /// </summary>
    public float sidevalue;
    /// <summary>
    /// Slerp factor for the tilt; it grows by deltaTime each frame and is reset to 0 when a pour
    /// starts.
    /// </summary>
    float timeCount = 0.0f;
    public GameObject empty;
    public GameObject button;
    public GameObject effect;
    /// <summary>
    /// Latches so each empty (y) or solved (x) state is reported to checking only once until it
    /// changes back.
    /// </summary>
    public bool x, y;
    public bool down;

    public GameObject leftempty, rightempty;
    public GameObject tempsidewater;
    public float rotval;
    // Start is called before the first frame update
    public void Start()
    {
        x = true;
        y = true;
        down=false;
        // Relies on a fixed child layout: child 0 empty overlay, 1 and 2 left and right pour
        // streams, 3 the container's holder, 4 the solved effect.
        button=this.transform.GetChild(3).GetChild(0).GetChild(4).gameObject;
        poses = this.GetComponent<RectTransform>();
        // Raised position for a selected tube, 100 units above the start; firstpos keeps the start
        // for the return after a pour.
        topposition = new Vector3(poses.localPosition.x, poses.localPosition.y+100, poses.localPosition.z);
        downposition = new Vector3(poses.localPosition.x, poses.localPosition.y, poses.localPosition.z);
        firstpos = new Vector3(poses.localPosition.x, poses.localPosition.y, poses.localPosition.z);
        moveup = false;
        movedown = false;
        noofempty = 0;
        container = this.transform.GetChild(3).GetChild(0).gameObject;
        // layers must already hold four slots here, since countcolor and checkempty index it
        // directly.
        countcolor();
        transfer = false;
        empty = this.transform.GetChild(0).gameObject;
        empty.SetActive(false);
        effect = this.transform.GetChild(4).gameObject;
        effect.SetActive(false);
        // Registers this tube in the total that checking compares against.
        GameObject.Find("decider").GetComponent<checking>().nooftesttudes++;
        leftempty = this.transform.GetChild(1).gameObject;
        rightempty = this.transform.GetChild(2).gameObject;
        leftempty.SetActive(false);
        rightempty.SetActive(false);
       
    }
    public void resetting()
    {
        // A fresh array is needed because countcolor only writes slots that hold a filled layer,
        // so a drained slot would otherwise keep its old object.
        layers=new GameObject[4];
        otherfill=null;
        TopColor=null;
        OtherTopColor=null;
        otherfill=null;
        thisfill=null;
        noofempty=0;
        othernoofempty=0;
        countcolor();
        moveup=false;
    }
    
    // Update is called once per frame
    public void Update()
    {

        if (transfer)
        {
            // Pour step; it only runs while the other tube had room when filling last measured it.
            if (othernoofempty != 0)
            {
                othertube.GetComponent<decider>().empty.GetComponent<Image>().color = TopColor.GetComponent<Image>().color;
                othertube.GetComponent<decider>().empty.SetActive(true);
                // Three units of fill per second, so a full layer moves in about a third of a
                // second; Image clamps fillAmount to 0..1, so the exact checks below are reached.
                thisfill.fillAmount -= Time.deltaTime*3;
                otherfill.fillAmount += Time.deltaTime*3;
                // Once the layer has moved, both tubes re-read their layers and filling runs
                // again, so more layers of the same color keep pouring; if the next one can't go,
                // filling sets bmove instead.
                if (thisfill.fillAmount == 0 && otherfill.fillAmount==1)
                {
                    othertube.GetComponent<decider>().resetting();
                    resetting();
                    filling(thistube, othertube);
                }

                // Re-reading the other tube every frame lets its receiving slot count as a layer
                // as soon as its fillAmount is above 0.
                othertube.GetComponent<decider>().resetting();
            }
        }

        if (moveup)
        {
            // MoveTowards lands exactly on the target, so the equality check ends the move.
            this.transform.localPosition = Vector3.MoveTowards(poses.localPosition,topposition , 250 * Time.deltaTime);

            if (this.transform.localPosition == topposition)
            {
                moveup = false;
            }
        }

        if (down)
        {
            // Lowering overrides a raise that is still running.
            moveup = false;
            this.transform.localPosition = Vector3.MoveTowards(poses.localPosition, downposition, 250 * Time.deltaTime);

            if (this.transform.localPosition == downposition)
            {
                down = false;
            }
        }

        if (fmove)
        {
            // Moves at 2000 units per second while the tube tilts toward sidevalue and the content
            // counter-turns toward rotval; the growing timeCount finishes the turn within about a
            // second.
            this.transform.localPosition = Vector3.MoveTowards(this.transform.localPosition, fmovement, 2000* Time.deltaTime);
            this.transform.rotation = Quaternion.Slerp(this.transform.rotation, Quaternion.Euler(0.0F, 0f, sidevalue), timeCount);
            container.transform.localRotation= Quaternion.Slerp(container.transform.localRotation, Quaternion.Euler(0, 0, rotval), timeCount);
            timeCount = timeCount + Time.deltaTime;
            // Unity's == on Vector3 and Quaternion is approximate, so the tilt counts as reached
            // once it is close.
            if (this.transform.localPosition == fmovement && this.transform.rotation == Quaternion.Euler(0f, 0f, sidevalue))
            {
                // The other tube must not be pouring itself; filling runs again on freshly reset
                // state so that otherfill matches the other tube's current contents before the
                // pour starts.
                if (!othertube.GetComponent<decider>().transfer)
                {
                    othertube.GetComponent<decider>().resetting();
                    filling(thistube, othertube);
                    othertube.GetComponent<decider>().empty.GetComponent<Image>().color = TopColor.GetComponent<Image>().color;
                    othertube.GetComponent<decider>().empty.SetActive(true);
                    tempsidewater.GetComponent<Image>().color = TopColor.GetComponent<Image>().color;
                    transfer = true;
                    // Restarting at 0 makes the return Slerp in bmove begin gently from the tilted
                    // pose.
                    timeCount = 0.0f;
                    tempsidewater.SetActive(true);

                    othertube.GetComponent<decider>().resetting();
                    fmove = false;
                }
            }

        }

        if (bmove)
        {
            if (tempsidewater != null)
            {
                tempsidewater.SetActive(false);

            }
            othertube.GetComponent<decider>().empty.SetActive(false);
            this.transform.localPosition = Vector3.MoveTowards(this.transform.localPosition, firstpos, 1000 * Time.deltaTime);
            this.transform.rotation = Quaternion.Slerp(this.transform.rotation, Quaternion.Euler(0.0F, 0f, 0f), timeCount);
            container.transform.localRotation = Quaternion.Slerp(container.transform.localRotation, Quaternion.Euler(0, 0, 0), timeCount);
            timeCount = timeCount + Time.deltaTime;
            if (this.transform.localPosition == firstpos && this.transform.rotation == Quaternion.Euler(0f, 0f, 0f))
            {
                // Back at rest: the button is shown again and both tubes re-read their layers.
                bmove = false;
                button.SetActive(true);
                othertube.GetComponent<decider>().resetting();
                resetting();
            }
        }

        // An empty tube counts as finished: one is added to noofoktesttude when it becomes empty,
        // and the next block takes it back once any layer reappears.
        if (layers[0] == null&& layers[1] == null&& layers[2] == null&& layers[3] == null)
        {
            if (y==true)
            {
                y=false;
                GameObject.Find("decider").GetComponent<checking>().noofoktesttude= GameObject.Find("decider").GetComponent<checking>().noofoktesttude + 1;
                GameObject.Find("decider").GetComponent<checking>().check();
            }
        }
        if (layers[0] != null|| layers[1] != null|| layers[2] != null|| layers[3] != null)
        {
            if (y==false)
            {
                y=true;
                GameObject.Find("decider").GetComponent<checking>().noofoktesttude= GameObject.Find("decider").GetComponent<checking>().noofoktesttude - 1;
                GameObject.Find("decider").GetComponent<checking>().check();
            }
        }
        // A tube whose four layers share a name is solved. The x latch keeps this to one increment
        // until a pour takes its top layer.
        if (layers[0] != null && layers[1] != null && layers[2] != null && layers[3] != null && x == true)
        {
            if (layers[0].name == layers[1].name && layers[1].name == layers[2].name && layers[2].name == layers[3].name)
            {
                effect.SetActive(true);
                x = false;
                GameObject.Find("decider").GetComponent<checking>().noofoktesttude = GameObject.Find("decider").GetComponent<checking>().noofoktesttude + 1;
                GameObject.Find("decider").GetComponent<checking>().check();
            }
            
        }
        // When a solved tube loses its top layer, its count is taken back and x is re-armed.
        if (layers[3] == null && x == false)
        {
            x = true;
            GameObject.Find("decider").GetComponent<checking>().noofoktesttude = GameObject.Find("decider").GetComponent<checking>().noofoktesttude - 1;
            GameObject.Find("decider").GetComponent<checking>().check();
        }
    }

    /// <summary>
    /// Starts or continues a pour of this tube's top layer into second. The receiving Image is the
    /// child named like TopColor in the other container's slot at index 4 minus othernoofempty,
    /// which is its lowest empty slot: with 2 empty slots, slots 0 and 1 are filled and the pour
    /// goes to slot 2. If this tube is empty, the other is full, or the top colors differ, transfer
    /// is cleared and bmove sends the tube back.
    /// </summary>
    public void filling(GameObject first,GameObject second)
    {
        button.SetActive(false);
        thistube = first;
        othertube = second;
        topcolor();
        if (TopColor!=null)
        {
            othertube.GetComponent<decider>().topcolor();
            OtherTopColor = othertube.GetComponent<decider>().TopColor;
            thisfill =TopColor.GetComponent<Image>();
            othernoofempty = othertube.GetComponent<decider>().noofempty;
            // Pouring is allowed into an empty tube or onto a layer with the same name.
            if ((OtherTopColor == null) || (TopColor.name == OtherTopColor.name))
            {


                // Four empty slots means an empty tube, so slot 0 at the bottom receives.
                if (othernoofempty == 4 || OtherTopColor == null)
                {
                    checkside();
                    otherfill = othertube.GetComponent<decider>().container.transform.GetChild(0).Find(TopColor.name).GetComponent<Image>();
                }
               else if (othernoofempty == 1)
                {
                    checkside();
                    otherfill = othertube.GetComponent<decider>().container.transform.GetChild(3).Find(TopColor.name).GetComponent<Image>();
                }
                else if (othernoofempty == 2)
                {
                    checkside();
                    otherfill = othertube.GetComponent<decider>().container.transform.GetChild(2).Find(TopColor.name).GetComponent<Image>();
                }
                else if (othernoofempty == 3)
                {
                    checkside();
                    otherfill = othertube.GetComponent<decider>().container.transform.GetChild(1).Find(TopColor.name).GetComponent<Image>();
                }
                else if (othernoofempty == 0)
                {
                    Debug.Log("trafer is over because of other test tude is full");
                    transfer = false;
                    bmove = true;
                }
            }
            else
            {
                Debug.Log("trafer is over because of different color");
                 transfer = false;
                bmove = true;
                }
            
        }
        else
        {
            Debug.Log("this tude is empty");
            transfer = false;
            bmove = true;

        }
    }
    /// <summary>
    /// Sets TopColor to the highest non-null slot, checking from index 3 down; it is null when the
    /// tube is empty.
    /// </summary>
    public void topcolor()
    {

        if (layers[3] != null)
        {
            TopColor= layers[3];
        }
        else if (layers[2] != null)
        {
            TopColor= layers[2];
        }
        else if (layers[1] != null)
        {
            TopColor = layers[1];
        }
        else if(layers[0] != null)
        {
            TopColor = layers[0];
        }
       else 
        {
            TopColor = null;
        } 
    }

    /// <summary>
    /// Slot i gets a child of container child i whose Image fillAmount is above 0, the last such
    /// child if there are several. The bound childCount - 1 skips the container's last child. Slots
    /// are never cleared here, which is why resetting replaces the array first.
    /// </summary>
    public void countcolor()
    {
        
        for (int i = 0; i < container.transform.childCount - 1; i++)
        {
            for(int j=0;j<container.transform.GetChild(i).childCount; j++)
            {
                if (container.transform.GetChild(i).GetChild(j).GetComponent<Image>().fillAmount > 0)
                {
                    layers[i] = container.transform.GetChild(i).GetChild(j).gameObject;
                    
                   
                }
            }    
        }
       
        checkempty();

    }

    /// <summary>
    /// Adds one per null slot; starting from 0, this yields 0 to 4.
    /// </summary>
    public void checkempty()
    {
        
            for (int i = 0; i < 4; i++)
            {
                if (layers[i] == null)
                {

                    noofempty++;
                }

            }

    }

    /// <summary>
    /// Plans the pour move and starts fmove. The target sits 100 units above the other tube and 10
    /// units toward this tube's side. Coming from the right (larger world x), the tube tilts to 70,
    /// the content to -30, and the left stream is used; from the left the signs flip and the right
    /// stream is used. Equal x is treated like the right side.
    /// </summary>
    public void checkside()
    {
        fmove = true;
        moveup = false;
        if (this.transform.position.x > othertube.transform.position.x)
        {
            fmovement = new Vector3(othertube.transform.localPosition.x + 10, othertube.transform.localPosition.y+100, this.transform.localPosition.z);
            sidevalue = 70;
            rotval = -30;
            tempsidewater = leftempty;
        }
        if(this.transform.position.x<othertube.transform.position.x)
        {
            sidevalue = -70;
            rotval = 30;
            tempsidewater = rightempty;
            fmovement = new Vector3(othertube.transform.localPosition.x - 10, othertube.transform.localPosition.y + 100, this.transform.localPosition.z);
        }
        if(this.transform.position.x == othertube.transform.position.x)
        {
            fmovement = new Vector3(othertube.transform.localPosition.x + 10, othertube.transform.localPosition.y + 100, this.transform.localPosition.z);
            sidevalue = 70;
            rotval = -30;
            tempsidewater = leftempty;
        }

    }
}
