/*
 * Names which way a main page animation runs: none, left or right.
 */
namespace PubSentinelUI 
{
    public enum MainPageAnimationDirection
    {
        None,
        Left,
        Right,
    }
}
