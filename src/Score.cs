/*
 * Keeps a static score shared by all instances, resets it on Start, and shows it after every
 * addition.
 */
using UnityEngine;
using UnityEngine.UI;

public class Score : MonoBehaviour {

	public Text score_lbl;
	static int cur_score;

	void Start () {
		this.score_lbl = GameObject.Find ("ScoreLabel").GetComponent<Text> ();
		cur_score = 0;
	}

	public void AddScore(int count){
		cur_score += count;
		score_lbl.text = "Score: " + cur_score;
	}
	
}
