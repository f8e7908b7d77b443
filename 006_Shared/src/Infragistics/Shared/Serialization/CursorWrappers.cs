/*
 * Lets a Windows Forms Cursor be serialized by storing a stand-alone value in its place and
 * turning it back into a Cursor on deserialization. The constructor reduces a stock cursor to a
 * SystemCursors enum value and keeps any other cursor object as is, in objectValue. objectValue is
 * the only field written to the stream, while the live Cursor is cached in a non-serialized field.
 * When the formatter rebuilds the struct, it calls GetRealObject, which reads the Cursor property.
 * That property lazily rebuilds the cursor from objectValue through GetSerializedCursor.
 * GetObjectValue and GetSerializedCursor are inverse mappings and must be kept in step with the
 * enum.
 */
using System;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Infragistics.Shared.Serialization
{
    /// <summary>
	/// This structure is used to wrap a System.Windows.Forms.Cursor object that can be serialized.
	/// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
	[Serializable()]
	public struct CursorWrapper : IObjectReference
	{
		#region Private Members

		/// <summary>
		/// Holds a boxed SystemCursors value for a stock cursor or the Cursor instance itself for
		/// any other cursor; this is the only state that survives serialization.
		/// </summary>
		public object objectValue;

		/// <summary>
		/// Excluded from the stream, so it is null right after deserialization until the Cursor
		/// getter fills it; on a default-constructed struct both fields are null.
		/// </summary>
		[NonSerialized()]
		private Cursor cursor;

		#endregion // Private Members

		#region Constructor

		/// <summary>
		/// Class constructor.
		/// </summary>
		/// <param name="cursor">The cursor that is to be wrapped.</param>
		public CursorWrapper( Cursor cursor)
		{
			// Rejecting null here means any constructed wrapper has a non-null objectValue.
			if ( cursor == null )
				throw new ArgumentNullException( "cursor", "A valid cursor must be specified" );

			// For example, Cursors.IBeam is stored as SystemCursors.IBeam, while a cursor that
			// matches no stock cursor is stored as the object itself.
			this.objectValue = GetObjectValue(cursor);

			// Caching the original means Cursor returns the exact instance passed in, with no
			// round trip through the enum mapping.
			this.cursor = cursor;
		}

		#endregion // Constructor

		#region IObjectReference Members

		/// <summary>
		/// The link demand requires the immediate caller to hold SerializationFormatter permission,
		/// so only serialization infrastructure can resolve the wrapper this way.
		/// </summary>
		[SecurityPermission( SecurityAction.LinkDemand, SerializationFormatter=true )]
		object IObjectReference.GetRealObject( StreamingContext context )
		{
			// The formatter substitutes this return value for the wrapper, so the deserialized
			// object graph holds a Cursor, not a CursorWrapper.
			return this.Cursor;
		}

		#endregion // IObjectReference Members

		#region Properties

		/// <summary>
		/// Returns the cursor that is wrapped.
		/// </summary>
		public Cursor Cursor
		{
			get
			{
				// The cache is empty after deserialization or on a default struct. Because this is
				// a struct, the cached value is written only to the copy the getter runs on, and
				// other copies resolve again on their own access.
				if ( this.cursor == null && objectValue != null)
				{
					this.cursor = GetSerializedCursor(objectValue);
				}

				// Returns null when objectValue is null or names no known cursor; a null result is
				// not kept as cached, so the next call tries again.
				return this.cursor;
			}
		}

		#endregion // Properties

		#region SystemCursors enum

		/// <summary>
		/// The order of these names fixes their integer values (AppStarting is 0, Arrow is 1, and
		/// so on). A stream stores the enum value, so reordering or inserting members changes which
		/// cursor an existing stream produces.
		/// </summary>
		private enum SystemCursors
		{			
			AppStarting,
			Arrow,
			Cross,
			Default,
			Hand,
			Help,
			HSplit,
			IBeam,
			No,
			NoMove2D,
			NoMoveHoriz,
			NoMoveVert,
			PanEast,
			PanNE,
			PanNorth,
			PanNW,
			PanSE,
			PanSouth,
			PanSW,
			PanWest,
			SizeAll,
			SizeNESW,
			SizeNS,
			SizeNWSE,
			SizeWE,
			UpArrow,
			VSplit,
			WaitCursor,

		}

		#endregion // SystemCursors enum

		#region Helper Methods

		/// <summary>
		/// Compares the cursor with each stock Cursors property in turn and returns the enum member
		/// for the first match. Any cursor that matches none is returned unchanged, so it is
		/// serialized as an object.
		/// </summary>
		private static object GetObjectValue(Cursor cursor)
		{
			// The first test that matches wins, so the order of these branches matters only if two
			// Cursors properties compare equal.
			if (cursor == Cursors.AppStarting)
				return SystemCursors.AppStarting;
			else if (cursor == Cursors.Arrow)
				return SystemCursors.Arrow;
			else if (cursor == Cursors.Cross)
				return SystemCursors.Cross;
			else if (cursor == Cursors.Default)
				return SystemCursors.Default;
			else if (cursor == Cursors.Hand)
				return SystemCursors.Hand;
			else if (cursor == Cursors.Help)
				return SystemCursors.Help;
			else if (cursor == Cursors.HSplit)
				return SystemCursors.HSplit;
			else if (cursor == Cursors.IBeam)
				return SystemCursors.IBeam;
			else if (cursor == Cursors.No)
				return SystemCursors.No;

			#region else if (cursor == Cursors.NoMove2D) return SystemCursors.NoMove2D

			else if (cursor == Cursors.NoMove2D)
				return SystemCursors.NoMove2D;

			#endregion //else if (cursor == Cursors.NoMove2D) return SystemCursors.NoMove2D

			#region else if (cursor == Cursors.NoMoveHoriz) return SystemCursors.NoMoveHoriz

			else if (cursor == Cursors.NoMoveHoriz)
				return SystemCursors.NoMoveHoriz;

			#endregion //else if (cursor == Cursors.NoMoveHoriz) return SystemCursors.NoMoveHoriz

			#region else if (cursor == Cursors.NoMoveVert) return SystemCursors.NoMoveVert

			else if (cursor == Cursors.NoMoveVert)
				return SystemCursors.NoMoveVert;

			#endregion //else if (cursor == Cursors.NoMoveVert) return SystemCursors.NoMoveVert

			#region else if (cursor == Cursors.PanEast) return SystemCursors.PanEast

			else if (cursor == Cursors.PanEast)
				return SystemCursors.PanEast;

			#endregion //else if (cursor == Cursors.PanEast) return SystemCursors.PanEast

			#region else if (cursor == Cursors.PanNE) return SystemCursors.PanNE

			else if (cursor == Cursors.PanNE)
				return SystemCursors.PanNE;

			#endregion //else if (cursor == Cursors.PanNE) return SystemCursors.PanNE

			#region else if (cursor == Cursors.PanNorth) return SystemCursors.PanNorth

			else if (cursor == Cursors.PanNorth)
				return SystemCursors.PanNorth;

			#endregion //else if (cursor == Cursors.PanNorth) return SystemCursors.PanNorth

			#region else if (cursor == Cursors.PanNW) return SystemCursors.PanNW

			else if (cursor == Cursors.PanNW)
				return SystemCursors.PanNW;

			#endregion //else if (cursor == Cursors.PanNW) return SystemCursors.PanNW

			#region else if (cursor == Cursors.PanSE) return SystemCursors.PanSE

			else if (cursor == Cursors.PanSE)
				return SystemCursors.PanSE;

			#endregion //else if (cursor == Cursors.PanSE) return SystemCursors.PanSE
	
			#region else if (cursor == Cursors.PanSouth) return SystemCursors.PanSouth

			else if (cursor == Cursors.PanSouth)
				return SystemCursors.PanSouth;

			#endregion //else if (cursor == Cursors.PanSouth) return SystemCursors.PanSouth

			#region else if (cursor == Cursors.PanSW) return SystemCursors.PanSW

			else if (cursor == Cursors.PanSW)
				return SystemCursors.PanSW;

			#endregion //else if (cursor == Cursors.PanSW) return SystemCursors.PanSW

			#region else if (cursor == Cursors.PanWest) return SystemCursors.PanWest

			else if (cursor == Cursors.PanWest)
				return SystemCursors.PanWest;

			#endregion //else if (cursor == Cursors.PanWest) return SystemCursors.PanWest

			else if (cursor == Cursors.SizeAll)
				return SystemCursors.SizeAll;
			else if (cursor == Cursors.SizeNESW)
				return SystemCursors.SizeNESW;
			else if (cursor == Cursors.SizeNS)
				return SystemCursors.SizeNS;
			else if (cursor == Cursors.SizeNWSE)
				return SystemCursors.SizeNWSE;
			else if (cursor == Cursors.SizeWE)
				return SystemCursors.SizeWE;
			else if (cursor == Cursors.UpArrow)
				return SystemCursors.UpArrow;
			else if (cursor == Cursors.VSplit)
				return SystemCursors.VSplit;
			else if (cursor == Cursors.WaitCursor)
				return SystemCursors.WaitCursor;
			else
				return cursor;
		}


		/// <summary>
		/// Reverses GetObjectValue by turning a stored enum value back into the matching stock
		/// Cursors property, or passing a stored Cursor straight through.
		/// </summary>
		private static Cursor GetSerializedCursor(object objectValue)
		{
			// A null value yields null, which the Cursor getter then returns.
			if (objectValue == null)
				return null;

			// A non-stock cursor was stored as the object itself, so it is handed back unchanged.
			if (objectValue is Cursor)
				return objectValue as Cursor;

			// Passes the stored value, with SystemCursors.Default as the fallback argument, to
			// Utils.ConvertEnum and casts its result to the enum.
			SystemCursors value = (SystemCursors)Infragistics.Shared.Serialization.Utils.ConvertEnum(objectValue, SystemCursors.Default);

			// Each case must match a member of SystemCursors and a branch in GetObjectValue, or a
			// cursor would not survive the round trip.
			switch(value)
			{
				case SystemCursors.AppStarting:
					return Cursors.AppStarting;
				case SystemCursors.Arrow:
					return Cursors.Arrow;
				case SystemCursors.Cross:
					return Cursors.Cross;
				// Cursors.Default is the stock cursor paired with the fallback enum value passed
				// to ConvertEnum.
				case SystemCursors.Default:
					return Cursors.Default;
				case SystemCursors.Hand:
					return Cursors.Hand;
				case SystemCursors.Help:
					return Cursors.Help;
				case SystemCursors.HSplit:
					return Cursors.HSplit;
				case SystemCursors.IBeam:
					return Cursors.IBeam;
				case SystemCursors.No:
					return Cursors.No;

				#region case SystemCursors.NoMove2D: return Cursors.NoMove2D

				// The NoMove and Pan cases follow the same one-to-one pattern as the rest of the
				// switch.
				case SystemCursors.NoMove2D:
					return Cursors.NoMove2D;

				#endregion //case SystemCursors.NoMove2D: return Cursors.NoMove2D

				#region case SystemCursors.NoMoveHoriz: return Cursors.NoMoveHoriz

				case SystemCursors.NoMoveHoriz:
					return Cursors.NoMoveHoriz;

				#endregion //case SystemCursors.NoMoveHoriz: return Cursors.NoMoveHoriz

				#region case SystemCursors.NoMoveVert: return Cursors.NoMoveVert

				case SystemCursors.NoMoveVert:
					return Cursors.NoMoveVert;

				#endregion //case SystemCursors.NoMoveVert: return Cursors.NoMoveVert

				#region case SystemCursors.PanEast: return Cursors.PanEast

				case SystemCursors.PanEast:
					return Cursors.PanEast;

				#endregion //case SystemCursors.PanEast: return Cursors.PanEast

				#region case SystemCursors.PanNE: return Cursors.PanNE

				case SystemCursors.PanNE:
					return Cursors.PanNE;

				#endregion //case SystemCursors.PanNE: return Cursors.PanNE

				#region case SystemCursors.PanNorth: return Cursors.PanNorth

				case SystemCursors.PanNorth:
					return Cursors.PanNorth;

				#endregion //case SystemCursors.PanNorth: return Cursors.PanNorth

				#region case SystemCursors.PanNW: return Cursors.PanNW

				case SystemCursors.PanNW:
					return Cursors.PanNW;

				#endregion //case SystemCursors.PanNW: return Cursors.PanNW

				#region case SystemCursors.PanSE: return Cursors.PanSE

				case SystemCursors.PanSE:
					return Cursors.PanSE;

				#endregion //case SystemCursors.PanSE: return Cursors.PanSE
	
				#region case SystemCursors.PanSouth: return Cursors.PanSouth

				case SystemCursors.PanSouth:
					return Cursors.PanSouth;

				#endregion //case SystemCursors.PanSouth: return Cursors.PanSouth

				#region case SystemCursors.PanSW: return Cursors.PanSW

				case SystemCursors.PanSW:
					return Cursors.PanSW;

				#endregion //case SystemCursors.PanSW: return Cursors.PanSW

				#region case SystemCursors.PanWest: return Cursors.PanWest

				case SystemCursors.PanWest:
					return Cursors.PanWest;

				#endregion //case SystemCursors.PanWest: return Cursors.PanWest

				// The Size cases map the enum members back to the stock Cursors properties of the
				// same names.
				case SystemCursors.SizeAll:
					return Cursors.SizeAll;
				case SystemCursors.SizeNESW:
					return Cursors.SizeNESW;
				case SystemCursors.SizeNS:
					return Cursors.SizeNS;
				case SystemCursors.SizeNWSE:
					return Cursors.SizeNWSE;
				case SystemCursors.SizeWE:
					return Cursors.SizeWE;
				case SystemCursors.UpArrow:
					return Cursors.UpArrow;
				case SystemCursors.VSplit:
					return Cursors.VSplit;
				case SystemCursors.WaitCursor:
					return Cursors.WaitCursor;
				// Any value outside the defined members, such as an out-of-range integer cast to
				// the enum, gives null rather than a cursor.
				default:
					return null;
			}
		}

		#endregion // Helper Methods
		
	}
}
