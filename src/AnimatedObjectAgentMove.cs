/*
 * While this object touches a collider tagged "AnimCollide", it enables the referenced
 * NavMeshAgent, and it disables the agent when contact ends. Both only act while
 * LevelManager.insta.isAutoMoveEnter is set.
 */
using UnityEngine;

public class AnimatedObjectAgentMove : MonoBehaviour {
    public AgentMove navAgent;
    
    private void OnCollisionStay(Collision collision) {
        if (collision.gameObject.tag == "AnimCollide" && LevelManager.insta.isAutoMoveEnter) {
            navAgent.agent.enabled = true;
        }
    }

    private void OnCollisionExit(Collision collision) {
        if (collision.gameObject.tag == "AnimCollide" && LevelManager.insta.isAutoMoveEnter) {
            navAgent.agent.enabled = false;
        }
    }
}
