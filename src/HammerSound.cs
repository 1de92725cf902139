/*
 * Public hooks that play sound effects or switch movement components: three play SoundFX clips by
 * index, one plays this object's AudioSource, and two pairs toggle either the AgentMove or the
 * NavMeshAgent.
 */
using UnityEngine;
using UnityEngine.AI;

public class HammerSound : MonoBehaviour {

    public AgentMove agent;
    public NavMeshAgent a;

    public void HammerSoundPlay()
    {
        SoundFX.sound.PlaySound(4);


    }

    public void HammerSwishSoundPlay()
    {
        SoundFX.sound.PlaySound(5);

    }
    public void MazeRotateSoundPlay()
    {
        SoundFX.sound.PlaySound(6);

    }

    public void MazeUpDownSoundPlay()
    {
        gameObject.GetComponent<AudioSource>().Play();
      

    }

    /// <summary>
    /// Changes agent only while LevelManager reports auto-move.
    /// </summary>
    public void DisableNavMeshAgent()
    {
        if(LevelManager.insta.isAutoMoveEnter)
        {
            agent.enabled = false;
        }
       
    }
    public void EnableNavMeshAgent()
    {
        if(LevelManager.insta.isAutoMoveEnter)
        {
            agent.enabled = true;
        }
    }
    public void NavAgent_OFF()
    {
        a.enabled = false;
    }
    public void NavAgent_ON()
    {
        a.enabled = true;
    }

}
