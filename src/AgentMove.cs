/*
 * Turns a short click or tap on a collider in the "Box" layer into a NavMesh move, then drives the
 * ThirdPersonCharacter from the agent's desired velocity every frame. A reachable target shows the
 * particle marker on the hit object's first child and sends the agent there. An unreachable one
 * shows the cross sign for one second instead. Footstep audio loops while the agent moves, and
 * off-mesh links are crossed by moving the transform directly.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityStandardAssets.Characters.ThirdPerson;

public class AgentMove : MonoBehaviour {
    [HideInInspector]
    public NavMeshAgent agent;
    public GameObject particle;
    public GameObject crossSign;
    private float startTime;
    private float endTime;
    private Vector3 pos;
    private Vector3 spawnPos;
    public ThirdPersonCharacter character;
    AudioSource source;
    bool isRunning;

    private void Start() {
        // updateRotation is turned off so the ThirdPersonCharacter, not the agent, turns the body.
        agent = this.gameObject.GetComponent<NavMeshAgent>();
        source = this.gameObject.GetComponent<AudioSource>();
        agent.updateRotation = false;
    }

    private void Update() {
        // Touch and drag
        if (Input.GetMouseButtonDown(0)) {
            // Press time is kept so the release branch can tell a tap from a drag.
            startTime = Time.time;
        }

        if (Input.GetMouseButtonUp(0)) {
            endTime = Time.time;
            float dragDuration = endTime - startTime;

            // Only presses shorter than half a second count. For example, press at 3.0 s and
            // release at 3.4 s gives 0.4 and is handled, while longer presses do nothing.
            if (dragDuration < 0.5f) {
                Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                RaycastHit hit;
                if (Physics.Raycast(ray, out hit, 100, LayerMask.GetMask("Box"))) {
                    NavMeshPath path = new NavMeshPath();
                    // Reachability is tested against the exact hit point before anything is shown
                    // or the agent is moved.
                    agent.CalculatePath(hit.point, path);
                    if (path.status == NavMeshPathStatus.PathComplete) {
                        pos = hit.point;
                        SoundFX.sound.PlaySound(1);
                        crossSign.gameObject.SetActive(false);
                        particle.gameObject.SetActive(true);
                        // The destination is the hit object's first child rather than the hit
                        // point.
                        spawnPos = hit.transform.GetChild(0).position;
                        particle.transform.position = spawnPos;
                        // Parenting to the child makes the marker follow the box. Rotation and
                        // scale are reset after parenting so they are relative to the child.
                        particle.transform.SetParent(hit.transform.GetChild(0));
                        particle.transform.localEulerAngles = new Vector3(0, 0, 0);
                        particle.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                        agent.SetDestination(spawnPos);
                    }
                    else {
                        particle.gameObject.SetActive(false);
                        crossSign.gameObject.SetActive(true);
                        // HideCrossSign runs one second later.
                        Invoke("HideCrossSign", 1);
                        spawnPos = hit.transform.GetChild(0).position;
                        crossSign.transform.position = spawnPos;
                        crossSign.transform.parent = hit.transform.GetChild(0);
                        crossSign.transform.localEulerAngles = new Vector3(0, 0, 0);
                        crossSign.transform.localScale = new Vector3(1, 1, 1);
                    }
                }

            }
        }

        // Inside stopping distance, or with the agent off, the character gets a zero move, so it
        // stops walking instead of drifting.
        if (agent.isActiveAndEnabled && agent.remainingDistance > agent.stoppingDistance) {
            character.Move(agent.desiredVelocity, false, false);
        }
        else
            character.Move(Vector3.zero, false, false);

        // The coroutine keeps isRunning true for 0.7 s, so while moving the clip restarts at most
        // every 0.7 s. Zero velocity stops the clip and clears the flag so the next move sounds at
        // once.
        if (agent.velocity != Vector3.zero && !isRunning) {
            StartCoroutine(PlaySound());
        }
        else if (agent.velocity == Vector3.zero) {
            source.Stop();
            StopAllCoroutines();
            isRunning = false;
        }

        // NavMeshLink
        if (agent.isActiveAndEnabled && agent.isOnOffMeshLink) {
            OffMeshLinkData data = agent.currentOffMeshLinkData;
            // The target is raised by baseOffset to match the transform's height above the mesh.
            // MoveTowards lands exactly on endPos on its last step, which is what lets the
            // equality test complete the link.
            Vector3 endPos = data.endPos + Vector3.up * agent.baseOffset;
            agent.transform.LookAt(endPos);
            agent.transform.position = Vector3.MoveTowards(agent.transform.position, endPos, agent.speed * Time.deltaTime);
            if (agent.transform.position == endPos) {
                agent.CompleteOffMeshLink();
            }
        }
    }
    void HideCrossSign() {
        crossSign.SetActive(false);
    }
    /// <summary>
    /// Marks a sound as running for 0.7 s so Update does not call Play every frame.
    /// </summary>
    IEnumerator PlaySound() {
        isRunning = true;
        source.Play();
        yield return new WaitForSeconds(0.7f);
        isRunning = false;
    }
}
