using UnityEngine;

/// <summary>
/// Exposes a Fishes prefab array for the Inspector to fill.
/// </summary>
public class FishSpawner : MonoBehaviour
{
    public GameObject[] Fishes;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

}
