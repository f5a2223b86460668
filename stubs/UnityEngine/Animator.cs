// A plain stand-in for the Unity engine's animation, sprites and audio, with only the members the
// scripts call. Nothing is played or drawn.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        // The triggers set on it, each once, and the state behaviours of its states, whose
        // OnStateEnter and OnStateExit the host calls: there is no controller asset.
        public readonly List<string> triggers = new List<string>();
        public readonly List<StateMachineBehaviour> behaviours = new List<StateMachineBehaviour>();

        public void SetTrigger(string name)
        {
            if (!triggers.Contains(name)) triggers.Add(name);
        }
    }

    public struct AnimatorStateInfo { }

    public abstract class StateMachineBehaviour : Object
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }

    public class SpriteRenderer : Component
    {
        public bool flipX;
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
    }
}
