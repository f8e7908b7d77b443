namespace Infragistics.Win.Misc
{
    /// <summary>
    /// The animation sequence currently being performed.
    /// </summary>
    internal enum AnimationSequence
    {
        None,
        GradualShow,
        GradualClose,
        ImmediateShow,
        ImmediateClose,
    }
}
