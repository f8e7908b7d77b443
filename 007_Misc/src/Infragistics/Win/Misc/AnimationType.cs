namespace Infragistics.Win.Misc
{
    /// <summary>
    /// The kind of tile animation being performed.
    /// </summary>
    internal enum AnimationType
    {
        TileDropped,
        TileReposition,
        TileStateChange,
        ModeChange,
    }
}
