/*
 * Each frame, the Horizontal axis pitches the object about its local X axis and the Vertical axis
 * moves it forward or back.
 */
using UnityEngine;

[AddComponentMenu("Character/FPS Input Controller"), RequireComponent(typeof(CharacterMotor))]
public class FPSInputController : MonoBehaviour
{
	private CharacterMotor motor;

	private float maxY = 126.5f;

	private float minY = 110f;

	private void Awake()
	{
		this.motor = GetComponent<CharacterMotor>();
	}

	private void Update()
	{
		Vector3 movement = new Vector3(0f, 0f, -Input.GetAxis("Vertical"));
		transform.Rotate(Input.GetAxis("Horizontal") * 15f, 0f, 0f);
		// Multiplying by the rotation turns the local -Z step into world space, so movement
		// follows the current pitch.
		transform.position += transform.rotation * movement;
	}
}
