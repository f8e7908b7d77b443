namespace Infragistics.Win.UltraImageEditor
{
	/// <summary>
	/// The tool an UltraImageEditor edits its image with; each value has an edit state class.
	/// The values are stored in the registry by the image editor dialog.
	/// </summary>
	public enum ImageEditMode
	{
		/// <summary>Draws single points with the fore color.</summary>
		DrawPoint						= 0,
		/// <summary>Draws a straight line.</summary>
		DrawLine						= 1,
		/// <summary>Draws an arc.</summary>
		DrawArc							= 2,
		/// <summary>Paints with a brush.</summary>
		DrawBrush						= 3,
		/// <summary>Sprays with an airbrush.</summary>
		DrawAirbrush					= 4,
		/// <summary>Draws the outline of a rectangle.</summary>
		DrawRectangleOutline			= 5,
		/// <summary>Draws a filled rectangle.</summary>
		DrawFilledRectangle				= 6,
		/// <summary>Draws a filled rectangle with an outline.</summary>
		DrawFilledRectangleWithOutline	= 7,
		/// <summary>Draws the outline of an ellipse.</summary>
		DrawEllipseOutline				= 8,
		/// <summary>Draws a filled ellipse.</summary>
		DrawFilledEllipse				= 9,
		/// <summary>Draws a filled ellipse with an outline.</summary>
		DrawFilledEllipseWithOutline	= 10,
		/// <summary>Draws text.</summary>
		DrawText						= 11,
		/// <summary>Flood fills an area.</summary>
		Fill							= 12,
		/// <summary>Erases to the back color.</summary>
		Erase							= 13,
		/// <summary>Replaces the fore color with the back color.</summary>
		EraseColor						= 14,
		/// <summary>Picks a color from the image.</summary>
		ColorSelect						= 15,
		/// <summary>Selects a rectangle of the image.</summary>
		SelectRectangle					= 16,
		/// <summary>Chooses the hot spot of a cursor image.</summary>
		ChooseHotSpot					= 17
	}
}
