using UnityEngine;

public class GirlGetUpScript : StateMachineBehaviour
{
    // OnStateExit is called when a transition ends and the state machine finishes evaluating this state
    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        // Leaving the get-up state starts the girl's walk towards the cookie.
        GameObject.Find("Girl").GetComponent<Girl>().timeToGetCookie = true;
    }

}
