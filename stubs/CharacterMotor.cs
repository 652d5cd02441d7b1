// Stand-in for the Standard Assets motor, which FPSInputController requires and never calls.
public class CharacterMotor : UnityEngine.MonoBehaviour
{
}
