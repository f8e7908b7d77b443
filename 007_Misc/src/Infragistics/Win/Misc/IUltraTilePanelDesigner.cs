namespace Infragistics.Win.Misc
{
    /// <summary>
    /// Interface implemented by the designer of the tile panel.
    /// </summary>
    internal interface IUltraTilePanelDesigner
    {
        void DirtySelectionGlyphs();
    }
}
