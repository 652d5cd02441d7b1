/*
 * Moves a fish back and forth and removes it when it touches the scene object named SHARK. On each
 * frame, Update first reads the raycast hits from the TPSA_AI_Eyes on the first child into
 * WallInVision, and then ChangeRotation turns the fish around. FixedUpdate then moves the body
 * along the head's forward axis.
 */
using UnityEngine;

public class Fish : MonoBehaviour
{
    GameObject[] DieEffects;
    GameObject Shark;
    Vector3 direction;
    public GameObject Head;

    Animator SharkAnimator;
    TPSA_AI_Eyes Eyes;
    int RayCastHits;
    float _factor = 1;
    public bool WallInVision;

    public float MoveSpeed = 1;

    void Awake()
    {
        // GameObject.Find returns null when no object named SHARK exists, and the next line would
        // then throw.
        Shark = GameObject.Find("SHARK");
        SharkAnimator = Shark.GetComponent<Animator>();
        Head = transform.GetChild(0).gameObject;
        Eyes = Head.GetComponent<TPSA_AI_Eyes>();
        RandomDirection();
    }

    void RandomDirection()
    {
        // Integer Random.Range excludes the upper bound, so r is 0 or 1, an even pick between the
        // two headings.
        int r = Random.Range(0, 2);
        if (r == 0)
        {
            transform.eulerAngles = new Vector3(270, 180, 0);
        }
        else
        {
            transform.eulerAngles = new Vector3(270, 0, 0);
        }
    }

    void Die()
    {
        // Integer Random.Range excludes 7, so the index is 4, 5 or 6 and picks one of three
        // splatter prefabs by path.
        int DieEffectIndex = Random.Range(4, 7);
        GameObject DieEffectObject = Resources.Load("BloodPrefabs/Toon Splatt 0" + DieEffectIndex + " PS") as GameObject;
        GameObject New = Instantiate(DieEffectObject, transform.position, transform.rotation) as GameObject;
        New.GetComponent<DestroyEffects>().name_animation = "isAttackOnFish";
        Destroy(gameObject, 0.5f);
        Debug.Log("Fish " + gameObject.name + " Was Eating");
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject == Shark)
        {
            SharkAnimator.SetBool("isAttackOnFish", true);
            Die();
        }
    }

    void Update()
    {
        FindWall();
        ChangeRotation();
    }

    void ChangeRotation()
    {
        if (WallInVision == true)
        {
            // Convert.ToInt32 rounds the float yaw, so a reading like 179.9 still matches 180
            // below.
            if (System.Convert.ToInt32(transform.eulerAngles.y) == 0)
            {
                _factor = 1;
                transform.eulerAngles = new Vector3(270, 180, 0);
                // Returning here stops the second block, which would now see 180, from turning the
                // fish straight back in the same frame.
                return;
            }

        }

        if (WallInVision == true)
        {
            if (System.Convert.ToInt32(transform.eulerAngles.y) == 180)
            {
                _factor = 1;
                transform.eulerAngles = new Vector3(270, 0, 0);
            }
        }
    }

    void FindWall()
    {
        // WallInVision becomes true if any hit is tagged Wall, and false only when no hit is; an
        // empty list gives 0 == 0 and clears it. With Eyes null, the flag keeps its last value.
        RayCastHits = 0;
        if (Eyes != null && Eyes.frontHits.Count > 0)
        {
            foreach (RaycastHit hit in Eyes.frontHits)
            {
                if (hit.collider && hit.collider.tag == "Wall")
                {
                    WallInVision = true;
                }
                else
                {
                    RayCastHits += 1;
                }
            }
        }
        if (Eyes != null)
        {
            if (RayCastHits == Eyes.frontHits.Count)
            {
                WallInVision = false;
            }
        }
    }

    void FixedUpdate()
    {
        // Inside FixedUpdate, Time.deltaTime is the fixed step, so the fish moves _factor units
        // per second along the head's forward axis.
        var next_position = transform.position + _factor * Head.transform.forward * Time.deltaTime;
        direction = Head.transform.position + _factor * Head.transform.forward * Time.deltaTime * 1000;
        if (GetComponent<Rigidbody>())
            GetComponent<Rigidbody>().MovePosition(next_position);
    }
}
