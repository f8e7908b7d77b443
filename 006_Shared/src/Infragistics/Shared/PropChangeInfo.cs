using System;
using System.Text;

namespace Infragistics.Shared
{
	/// <summary>
	/// Used to keep track of how property changes trigger other property changes.
	/// </summary>
	public class PropChangeInfo
	{
		private PropChangeInfo trigger;
		private object source;
		private Enum propId;

		/// <summary>
		/// Constructs a new ProChangeInfo.
		/// </summary>
		/// <param name="source"><see cref="P:Instance"/></param>
		/// <param name="propId"><see cref="P:PropID"/></param>
		/// <param name="trigger"><see cref="P:Trigger"/></param>
		public PropChangeInfo( object source, Enum propId, PropChangeInfo trigger )
		{
			this.source = source;
			this.propId = propId;
			this.trigger = trigger;
		}

		/// <summary>
		/// Returns the PropChangeInfo's trigger. A PropChangeTrigger may be triggered by a PropChangeInfo
		/// from another object. This property will return that PropChangeInfo. If the PropChangeInfo
		/// was the first in the chain of events, then the trigger will be null.
		/// </summary>
		public PropChangeInfo Trigger
		{
			get { return this.trigger; }
		}

		/// <summary>
		/// Returns the object instance that triggered the PropChangeInfo.
		/// </summary>
		public object Source
		{
			get { return this.source; }
		}

		/// <summary>
		/// Returns the Enum identified, which indicates the property that triggered the PropChangeInfo.
		/// This member indicates the property that triggered the PropChangeInfo, but the triggered event
		/// should actually be inspected for more events.
		/// </summary>
		public Enum PropId
		{
			get { return this.propId; }
		}

		/// <summary>
		/// Finds the first occurance in the PropChangeInfo chain of the specified Enum id.
		/// </summary>
		/// <param name="propId">The Id of the property we are looking for.</param>
		/// <returns>The PropChangeInfo that contains the property.</returns>
		public PropChangeInfo FindPropId( Enum propId )
		{
			PropChangeInfo info = this;

			while ( info != null )
			{
				if ( info.propId.Equals( propId ) == true )
					return info;

				info = info.trigger;
			}

			return null;
		}

		/// <summary>
		/// Finds the an instance that triggered a PropChangeInfo by matching types.
		/// </summary>
		/// <param name="type">The type of the instance that triggered the PropChangeInfo.</param>
		/// <returns>The instance that triggered the PropChangeInfo.</returns>
		public object FindSource( Type type )
		{
			PropChangeInfo info = this;

			while ( info != null )
			{
				if ( info.source.GetType( ) == type )
					return info.source;

				info = info.trigger;
			}

			return null;
		}

		/// <summary>
		/// Returns a string representation of the PropchangeInfo in the form of the triggers and triggered
		/// items. This is used primarily to debug the system.
		/// </summary>
		/// <returns>Returns the trigger / triggered chain with one per line.</returns>
		public override string ToString( )
		{
			StringBuilder sb = new StringBuilder( );
			PropChangeInfo lInfo = this;

			for ( int i = 0; lInfo != null; lInfo = lInfo.Trigger, i++ )
			{
				if ( i > 0 )
				{
					sb.Append( "\r\n" );
					sb.Append ( ' ', i * 3 );
				}

				sb.Append( lInfo.Source.GetType().Name );
				sb.Append( "." );
				sb.Append( lInfo.propId.ToString( ) );
			}
			return sb.ToString( );
		}


		/// <summary>
		/// Returns the first PropChangeInfo on the stack that matches the source.
		/// </summary>
		/// <param name="source">The source that triggered the property change</param>
		/// <returns>The PropChangeInfo that matches the specified source or null</returns>
		public PropChangeInfo FindTrigger(object source)
		{
			if (source == this.source)
				return this;
			if (this.Trigger != null)
				return this.Trigger.FindTrigger(source);
			if (source == null)
				return this;
			return null;
		}
	}
}
