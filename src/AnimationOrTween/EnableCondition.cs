using UnityEngine;


namespace AnimationOrTween
{
    /// <summary>
    /// Condition that will cause a disabled tweener's GameObject to become enabled before the tweening  ensues.
    /// </summary>
    public enum EnableCondition
    {
        /// <summary>
        /// DoNothing is 0, so an unset value never enables a disabled object.
        /// </summary>
        DoNothing = 0,
        EnableThenPlay = 1,
        IgnoreDisabledState = 2
    }
}
