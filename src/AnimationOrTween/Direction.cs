using UnityEngine;


namespace AnimationOrTween
{
    /// <summary>
    /// Whether the tweening group should play forward or backwards.
    /// </summary>
    public enum Direction
    {
        Reverse = -1,
        /// <summary>
        /// Toggle is 0 and sits between the two real directions, Reverse (-1) and Forward (1).
        /// </summary>
        Toggle = 0,
        Forward = 1,
    }
}
