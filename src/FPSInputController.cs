using UnityEngine;

[AddComponentMenu("Character/FPS Input Controller"), RequireComponent(typeof(CharacterMotor))]
public class FPSInputController : MonoBehaviour
{
	private CharacterMotor motor;

	private float maxY = 126.5f;

	private float minY = 110f;

	private void Awake()
	{
		this.motor = base.GetComponent<CharacterMotor>();
	}

	private void Update()
	{
		Vector3 vector = new Vector3(0f, 0f, -Input.GetAxis("Vertical"));
		// Up to 15 degrees a frame about local x, so turning speed follows frame rate.
		base.transform.Rotate(Input.GetAxis("Horizontal") * 15f, 0f, 0f);
		base.transform.position += base.transform.rotation * vector;
	}
}
