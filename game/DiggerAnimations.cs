/*
 * Drives this object's animations by setting named parameters on its Animator, and resets its
 * Spine skeleton directly. Awake takes both components from the same GameObject and turns the
 * Animator on. Every Animator method returns early while the Animator is uninitialized or
 * disabled, so those calls are dropped, not queued. The dig methods zero both speeds and set
 * digging on and flying off before firing their trigger, so the controller sees a stationary
 * digging state. reset skips the Animator and clears the skeleton's track state.
 */
using Spine.Unity;
using UnityEngine;

public class DiggerAnimations : MonoBehaviour {
    Animator mainAnimator;
    SkeletonAnimation skeletonAnim;
    void Awake() {
        mainAnimator = GetComponent<Animator>();
        skeletonAnim = GetComponent<SkeletonAnimation>();
        // The guard in each setter below needs the Animator enabled, so it is switched on here.
        mainAnimator.enabled = true;
    }
    public void playDigHorizontal() {
        if (!mainAnimator.isInitialized || !mainAnimator.enabled)
            return;
        // Zeroing speed and clearing isFlying first makes any transition keyed on these parameters
        // see a stopped digger when the trigger fires.
        mainAnimator.SetFloat("speedY", 0);
        mainAnimator.SetFloat("speedX", 0);
        mainAnimator.SetBool("isDigging", true);
        mainAnimator.SetBool("isFlying", false);
        mainAnimator.SetTrigger("digHorizontal");
    }
    public void playDigDown() {
        if (!mainAnimator.isInitialized || !mainAnimator.enabled)
            return;
        mainAnimator.SetFloat("speedY", 0);
        mainAnimator.SetFloat("speedX", 0);
        mainAnimator.SetBool("isDigging", true);
        mainAnimator.SetBool("isFlying", false);
        mainAnimator.SetTrigger("digDown");
    }

    public void updateIsDead(bool isDead)
    {
        if (!mainAnimator.isInitialized || !mainAnimator.enabled)
            return;
        mainAnimator.SetBool("isDead", isDead);
    }


    public void updateSleep(bool isSleeping)
    {
        if (!mainAnimator.isInitialized || !mainAnimator.enabled)
            return;
        mainAnimator.SetBool("sleep", isSleeping);
    }

    public void updateSpeed(float speedX, float speedY, float velX, float velY) {

        if (!mainAnimator.isInitialized || !mainAnimator.enabled)
            return;
        mainAnimator.SetFloat("speedY", speedY);
        mainAnimator.SetFloat("speedX", speedX);
        mainAnimator.SetFloat("velX", velX);
        mainAnimator.SetFloat("velY", velY);
    }
    /// <summary>
    /// Fires any trigger by name; a name the controller lacks is passed straight to the Animator.
    /// </summary>
    public void setTrigger(string trigger) {
        if (!mainAnimator.isInitialized || !mainAnimator.enabled)
            return;
        mainAnimator.SetTrigger(trigger);
    }
    public void updateBools(bool isDigging, bool isFlying) {
        if (!mainAnimator.isInitialized || !mainAnimator.enabled)
            return;
        mainAnimator.SetBool("isDigging", isDigging);
        mainAnimator.SetBool("isFlying", isFlying);
    }
    /// <summary>
    /// Runs without the Animator guard. Track 0 gets an empty animation with zero mix time, so the
    /// skeleton drops its pose at once.
    /// </summary>
    public void reset() {
        skeletonAnim.ClearState();
        skeletonAnim.state.SetEmptyAnimation(0, 0f);
    }
}
