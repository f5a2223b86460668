/*
 * Declares an animator state behaviour with no overrides, so it adds no behaviour.
 */
using UnityEngine;

public class Pushover : StateMachineBehaviour
{
    
}
