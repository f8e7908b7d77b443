using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Reflection;

using Infragistics.Shared;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// An auto repeat embedded button
	/// </summary>
	/// <remarks>
	/// <para class="body">AutoRepeatEditorButton is a subclass of EditorButton which can cause repeated Click events to fire. The InitialDelay and Interval properties can be used to specify how rapidly the Click event will be fired.</para>
	/// </remarks>
	public class AutoRepeatEditorButton : EditorButton
	{
		#region Constants

		private const int	InitialDelayDefault = 250;
		private const int	IntervalDefault = 100;

		#endregion Constants

		#region Private Vars

		private int				initialDelay = AutoRepeatEditorButton.InitialDelayDefault;
		private int				interval = AutoRepeatEditorButton.IntervalDefault;

		#endregion //Private Vars

		#region Constructors

		/// <summary>
		/// Constructor for AutoRepeatEditorButton class.
		/// </summary>
		public AutoRepeatEditorButton()
			: base()
		{			
		}

		/// <summary>
		/// Constructor for AutoRepeatEditorButton class.
		/// </summary>
		/// <param name="key"></param>
		public AutoRepeatEditorButton( string key )
			: base( key )
		{			
		}

		#endregion //Constructors

		#region Public Properties

		#region InitialDelay

		/// <summary>
		/// Specifies the amount of time, in milliseconds, to hold the button before beginning auto-repeat.
		/// </summary>
		/// <seealso cref="AutoRepeatEditorButton.Interval"/>
		[ LocalizedCategory("LC_Behavior") ]
		[ LocalizedDescription("LD_AutoRepeatEditorButton_P_InitialDelay") ]
		[DefaultValue( AutoRepeatEditorButton.InitialDelayDefault )]
		public int InitialDelay
		{
			get
			{
				return this.initialDelay;
			}
			set
			{
				if ( value == this.initialDelay )
					return;

				if ( value < 0 )
					throw new ArgumentOutOfRangeException( "value", value, "'InitialDelay' must be at least 0." );

				this.initialDelay = value;

				this.NotifyPropChange( EditorButtonPropertyId.InitialDelay );
			}
		}
		#endregion InitialDelay

		#region Interval

		/// <summary>
		/// Number of milliseconds to hold the button before repeating.
		/// </summary>
		/// <seealso cref="AutoRepeatEditorButton.InitialDelay"/>
		[ LocalizedCategory("LC_Behavior") ]
		[ LocalizedDescription("LD_AutoRepeatEditorButton_P_Interval") ]
		[DefaultValue( AutoRepeatEditorButton.IntervalDefault )]
		public int Interval
		{
			get
			{
				return this.interval;
			}
			set
			{
				if ( value == this.interval )
					return;

				if ( value < -1 )
					throw new ArgumentOutOfRangeException( "value", value, "'Interval' must be at least -1." );

				this.interval = value;

				this.NotifyPropChange( EditorButtonPropertyId.Interval );
			}
		}
		#endregion //Interval

		#endregion //Public Properties

		#region Methods

		#region UIRoleName
		internal protected override string UIRoleName
		{
			get { return "AutoRepeatEditorButton"; }
		}
		#endregion //UIRoleName

		#region Clone

		/// <summary>
		/// Returns a copy of this object.
		/// </summary>
		public override object Clone( )         
		{
			AutoRepeatEditorButton newButton = new AutoRepeatEditorButton();

			newButton.InitializeFrom( this );

			return newButton;

		}
		#endregion //Clone 

		#region InitializeFrom and copy props methods

		/// <summary>
		/// Copies the properties of the specified button to this instance.
		/// </summary>
		/// <param name="button"></param>
		protected internal override void InitializeFrom( EditorButtonBase button )
		{
			base.InitializeFrom( button );

			AutoRepeatEditorButton src = button as AutoRepeatEditorButton;

			if ( src == null )
				return;

			this.interval = src.interval;
			this.initialDelay = src.initialDelay;
		}

		#endregion //InitializeFrom and copy props methods

		#region CreateInstanceDescriptor
		/// <summary>
		/// Returns an InstanceDescriptor for this object so the codedom serializer
		/// knows how to instantiate this object.
		/// </summary>
		/// <param name="context"></param>
		/// <returns></returns>
		protected override InstanceDescriptor CreateInstanceDescriptor( ITypeDescriptorContext context )
		{


			Type ownerType = typeof( AutoRepeatEditorButton );

			if ( this.Key != null && this.Key.Length > 0 )
			{
				ConstructorInfo cInfo = ownerType.GetConstructor( new Type[] { typeof( string ) } );
				return new InstanceDescriptor( cInfo,
					new object[] { this.Key },
					false );
			}
			else
			{
				ConstructorInfo cInfo = ownerType.GetConstructor( new Type[] { } );
				return new InstanceDescriptor( cInfo,
					new object[] { },
					false );
			}
		}
		#endregion CreateInstanceDescriptor 

		#region CreateUIElement

		/// <summary>
		/// Internal method meant to create the embeddable editor button ui elements. If
		/// a non-null value is returned, the button is expected to invoke the InitializeInternal
		/// method. If null is returned, then that usually signifies that the button 
		/// is of certain style wherein it does not need to create a ui element.
		/// </summary>
		/// <param name="previousElement">previous embeddable button ui element</param>
		/// <param name="parentElement">parent embeddable button ui element</param>
		protected internal override UIElement CreateUIElement( UIElement previousElement, UIElement parentElement )
		{
			UIElement buttonElement = base.CreateUIElement( previousElement, parentElement );

			EditorButtonUIElement autoRepeatButtonElement = buttonElement as EditorButtonUIElement;

			if ( autoRepeatButtonElement != null )
			{
				autoRepeatButtonElement.InitialAutoRepeatDelay = this.InitialDelay;
				autoRepeatButtonElement.AutoRepeatDelay = this.Interval;
				autoRepeatButtonElement.AutoScrollEnabled = true;
			}

			return buttonElement;
		}
		#endregion CreateUIElement
		#endregion //Methods
		
	}

}
