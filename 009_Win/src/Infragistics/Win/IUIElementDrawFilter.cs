namespace Infragistics.Win
{
	/// <summary>
	/// Filter interface for controlling the display of UIElements.
	/// </summary>
	public interface IUIElementDrawFilter
	{
		/// <summary>
		/// Returns the list of Draw Phases to filter.
		/// </summary>
        /// <remarks>
        /// <para class="body">If you are interested in only a few, select draw phases and the majority of UIElements, doing the filtering in this method will prevent unwanted calls to <see cref="DrawElement"/>.</para>
        /// </remarks>
		/// <param name="drawParams">Drawing Parameters that define the UIElement</param>
		/// <returns>DrawPhases to filter. If more than one draw phase is requested, you can do an OR'ing of the draw phases.</returns>
		DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams);

		/// <summary>
		/// Called to draw an element in a draw phase.
		/// </summary>
		/// <remarks>Please see the <see cref="ControlUIElementBase"/> class for a complete listing and description of the <see cref="ControlUIElementBase"/>'s implementation of this interface member.</remarks>
		/// <param name="drawPhase"><see cref="DrawPhase"/> to draw.</param>
		/// <param name="drawParams">Drawing parameters that define the UIElement.</param>
		/// <returns>True to stop drawing after filter method. False to continue drawing after filter method.</returns>
		bool DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams );
	}
}
