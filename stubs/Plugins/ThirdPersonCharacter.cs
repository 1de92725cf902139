// Stand-in for the Standard Assets third-person character (not available here): Move turns the character to face its
// move; the nav agent moves it. No animation is driven.
using UnityEngine;

namespace UnityStandardAssets.Characters.ThirdPerson
{
    public class ThirdPersonCharacter : MonoBehaviour
    {
        public void Move(Vector3 move, bool crouch, bool jump)
        {
            move.y = 0;
            if (enabled && move.magnitude > 1e-3f) transform.rotation = Quaternion.LookRotation(move, Vector3.up);
        }
    }
}
