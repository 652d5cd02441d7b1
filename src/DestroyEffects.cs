/*
 * Adds a random score on start, clears the named Animator bool on the "SHARK" object after a
 * quarter of timeForDestroy, then destroys this object.
 */
using UnityEngine;

public class DestroyEffects : MonoBehaviour {

	public float timeForDestroy;
	Score score;

	public string name_animation = "";

	void Awake(){
		score = GameObject.Find ("GameController").GetComponent<Score> ();
	}

	// Use this for initialization
	void Start () {
		// Integer Random.Range excludes its maximum, so this adds 35 to 109.
		score.AddScore (Random.Range(35,110));

		//Dar tiempo a que la animación comience
		Invoke ("PlayAttackAnimation", timeForDestroy/4);

		// Both timers start together, so the animation reset fires before destruction.
		Destroy (gameObject,timeForDestroy);
	}

	void PlayAttackAnimation(){
		Debug.Log ("Playing");
		Animator animator = GameObject.Find ("SHARK").GetComponent<Animator> ();
		if (animator.GetBool (name_animation) == true) {
			animator.SetBool (name_animation, false);
		}
	}
}
