using UnityEngine;
using Spine;



//This pluggedin script is meant to be included into Unity's Animator component as a State Machine Behaviour script.

/// <summary>
/// Plays a selected animation, mapped to either Track 0 or Track 1, when the state representing this behaviour is entered.
/// When not additive, it sets the selected animation on track 0.
/// When additive, it sets the selected animation on track 1.
/// </summary>
public class TORVOROSpineAnimationScript : StateMachineBehaviour {
	/// <summary>
	/// Cached on the first state entry and reused on later entries.
	/// </summary>
	private Spine.Unity.SkeletonAnimation skeletonAnim;
	
	public bool isAdditive;
	public bool isLoop = true;
    public string animationName = string.Empty;
    public float animationSpeed = 1.0f;

	override public void OnStateEnter (Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
		// The Animator's GameObject must also carry a SkeletonAnimation; if it does not,
		// SetAnimation below throws.
		if (skeletonAnim == null) skeletonAnim = animator.GetComponent<Spine.Unity.SkeletonAnimation>();

		if (isAdditive) {
			// Track 1 is applied over track 0, so an additive animation layers on the base one
			// instead of replacing it.
			TrackEntry animation = skeletonAnim.state.SetAnimation(1, this.animationName, this.isLoop);
            animation.timeScale = this.animationSpeed;

            // The whole Animator is also set to animationSpeed, so all its layers change pace, not
            // only this track.
            animator.speed = this.animationSpeed;
        } else {
			TrackEntry animation = skeletonAnim.state.SetAnimation(0, this.animationName, this.isLoop);
            animation.timeScale = this.animationSpeed;

            animator.speed = this.animationSpeed;
        }
	}
}
