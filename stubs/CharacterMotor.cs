// Stand-in for the Standard Assets CharacterMotor, which FPSInputController requires and never calls.
public class CharacterMotor : UnityEngine.MonoBehaviour
{
}
