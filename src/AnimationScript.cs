/*
 * Puts the idle animation on this object into a loop at full weight and enables it at start.
 */
using UnityEngine;

public class AnimationScript : MonoBehaviour
{
  private void Start()
  {
    AnimationState animationState = this.animation["idle"];
    animationState.wrapMode = WrapMode.Loop;
    animationState.weight = 1f;
    animationState.enabled = true;
  }
}
