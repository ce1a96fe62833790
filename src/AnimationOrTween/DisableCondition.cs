using UnityEngine;


namespace AnimationOrTween
{
    /// <summary>
    /// Condition that will cause a grouped tweener to be disabled once it has finished animating.
    /// </summary>
    public enum DisableCondition
    {
        DisableAfterReverse = -1,
        /// <summary>
        /// DoNotDisable is 0, so an unset value leaves the tweener enabled.
        /// </summary>
        DoNotDisable = 0,
        DisableAfterForward = 1,
    }
}
