using UnityEngine;

public class GirlArguingScript : StateMachineBehaviour
{
    // OnStateExit is called when a transition ends and the state machine finishes evaluating this state
    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        // Leaving this state sets one of the two flags Girl needs to walk to the Bobby Car.
        GameObject.Find("Girl").GetComponent<Girl>().timeToGoToBobbyCar = true;
    }

}
