/*
 * Clears the animator's Jump flag whenever the jump state is left.
 */
using UnityEngine;

public class JumpExit : StateMachineBehaviour {
    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
        animator.SetBool("Jump", false);
    }
}
