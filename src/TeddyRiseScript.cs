using UnityEngine;

public class TeddyRiseScript : StateMachineBehaviour
{
    // OnStateExit is called when a transition ends and the state machine finishes evaluating this state
    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        // Leaving the rise state lets end1 enable its collider.
        GameObject.Find("TriggerEnd1").GetComponent<end1>().teddyHasRisen = true;
    }
}
