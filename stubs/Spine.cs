// Stand-ins for Spine's skeletal animation components (Spine runtime): they keep the animation
// name they are given and draw nothing.
using UnityEngine;

public class SkeletonAnimation : MonoBehaviour
{
    public string AnimationName;
}

public class SkeletonAnimator : MonoBehaviour { }
