// Stand-in for the AI kit's eyes: each Update, frontHits holds what its forward ray meets.
using System.Collections.Generic;
using UnityEngine;

public class TPSA_AI_Eyes : MonoBehaviour
{
	public float sightDistance;
	public List<RaycastHit> frontHits = new List<RaycastHit>();

	void Update()
	{
		frontHits = new List<RaycastHit>(Physics.RaycastAll(transform.position, transform.forward, sightDistance));
	}
}
