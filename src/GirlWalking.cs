using UnityEngine;

/// <summary>
/// Entering this state sets the second flag Girl needs to start walking to the Bobby Car.
/// </summary>
public class GirlWalking : StateMachineBehaviour
{
    // OnStateEnter is called when a transition starts and the state machine starts to evaluate this state
    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        // Girl starts walking to the Bobby Car
        GameObject.Find("Girl").GetComponent<Girl>().walkingToBobbyCar = true;
    }

}
