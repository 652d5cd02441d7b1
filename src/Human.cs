/*
 * Moves a human back and forth along the horizontal plane and removes it when it touches the
 * object named SHARK. On each frame, Update reads the eye raycasts into WallInVision before
 * ChangeRotation turns the human around, and FixedUpdate then steps the body.
 */
using UnityEngine;

public class Human : MonoBehaviour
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
        Shark = GameObject.Find("SHARK");
        SharkAnimator = Shark.GetComponent<Animator>();
        Head = transform.GetChild(0).gameObject;
        // GetComponentInChildren also checks this object itself before its children, so the eyes
        // need not sit on the head.
        Eyes = GetComponentInChildren<TPSA_AI_Eyes>();
    }

    void Die()
    {
        // Integer Random.Range excludes 7, so one of three splatter prefabs (04 to 06) is loaded.
        int DieEffectIndex = Random.Range(4, 7);
        GameObject DieEffectObject = Resources.Load("BloodPrefabs/Toon Splatt 0" + DieEffectIndex + " PS") as GameObject;
        GameObject New = Instantiate(DieEffectObject, transform.position, transform.rotation) as GameObject;
        // The effect gets the same animator bool name that OnTriggerEnter sets on the shark.
        New.GetComponent<DestroyEffects>().name_animation = "isAttackOnHuman";
        Destroy(gameObject, 0.5f);
        Debug.Log("Human " + gameObject.name + " Was Eating");
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject == Shark)
        {
            SharkAnimator.SetBool("isAttackOnHuman", true);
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
            // A rounded yaw of 90 flips to 270, and the return keeps the next block from flipping
            // it back in the same frame.
            if (System.Convert.ToInt32(transform.eulerAngles.y) == 90)
            {
                _factor = 1;
                transform.eulerAngles = new Vector3(0, 270, 0);
                return;
            }

        }

        if (WallInVision == true)
        {
            if (System.Convert.ToInt32(transform.eulerAngles.y) == 270)
            {
                _factor = 1;
                transform.eulerAngles = new Vector3(0, 90, 0);
            }
        }
    }

    void FindWall()
    {
        // Any Wall-tagged hit sets the flag, and it clears only when every hit, or an empty list,
        // has none.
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
        // The body moves along the negative forward axis at MoveSpeed units per second, so the yaw
        // chosen in ChangeRotation decides which way it walks.
        var next_position = transform.position + -transform.forward * Time.deltaTime * MoveSpeed;
        direction = Head.transform.position + -transform.forward * Time.deltaTime * 1000;
        if (GetComponent<Rigidbody>())
            GetComponent<Rigidbody>().MovePosition(next_position);
    }
}
