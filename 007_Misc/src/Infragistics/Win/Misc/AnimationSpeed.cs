namespace Infragistics.Win.Misc
{
    /// <summary>
    /// Determines the speed of an animation.
    /// </summary>
    public enum AnimationSpeed
    {
        Default,
        Slow,
        Medium,
        Fast,
    }
}
