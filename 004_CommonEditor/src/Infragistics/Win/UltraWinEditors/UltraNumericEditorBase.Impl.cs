using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinMaskedEdit;
using Infragistics.Win.FormattedLinkLabel;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinEditors
{
	public partial class UltraNumericEditorBase
	{
        #region ResolveAppearance

        #region ResolveAppearance    

        /// <summary>
		/// called to resolve the appearance related the control
		/// </summary>
		public void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
            AppStyling.ResolutionOrderInfo resolutionOrder = StyleUtils.GetResolutionOrder(this);
            Infragistics.Win.AppStyling.UIRole role = StyleUtils.GetMainRole(this);

			if ( ( resolutionOrder.UseStyleBefore 
				|| resolutionOrder.UseStyleAfter ) && null != role )
			{
				if ( StyleUtils.IsHottracking( this ) )
				{
					role.ResolveAppearance( ref appearance, ref requestedProps, RoleState.HotTracked );
				}

				// If the control is ReadOnly, we need to apply the read only settings.
				//
				if ( this.ReadOnly )
					role.ResolveAppearance( ref appearance, ref requestedProps, RoleState.ReadOnly );
			}

			if ( resolutionOrder.UseStyleBefore && null != role )
				role.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );
			
			if ( this.HasAppearance && resolutionOrder.UseControlInfo )
				this.Appearance.MergeData( ref appearance, ref requestedProps );

			if ( resolutionOrder.UseStyleAfter && null != role )
				role.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );

			if((requestedProps & AppearancePropFlags.BorderColor3DBase) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor3DBase))
			{
				appearance.BorderColor3DBase = System.Drawing.SystemColors.Control;
				requestedProps &= ~AppearancePropFlags.BorderColor3DBase;
			}

			if ( ( requestedProps & AppearancePropFlags.TextHAlign ) != 0
				&& ! appearance.HasPropertyBeenSet( AppearancePropFlags.TextHAlign ) )
			{
				appearance.TextHAlign = HAlign.Right;

				requestedProps = requestedProps & ~AppearancePropFlags.TextHAlign;
			}

			if ( ( requestedProps & AppearancePropFlags.TextVAlign ) != 0
				&& ! appearance.HasPropertyBeenSet( AppearancePropFlags.TextVAlign ) )
			{
				appearance.TextVAlign = VAlign.Middle;

				requestedProps = requestedProps & ~AppearancePropFlags.TextVAlign;
			}

			if ( ( requestedProps & AppearancePropFlags.ImageHAlign ) != 0
				&& ! appearance.HasPropertyBeenSet( AppearancePropFlags.ImageHAlign ) )
			{
				appearance.ImageHAlign = HAlign.Left;

				requestedProps = requestedProps & ~AppearancePropFlags.ImageHAlign;
			}

			if ( ( requestedProps & AppearancePropFlags.ImageVAlign ) != 0
				&& ! appearance.HasPropertyBeenSet( AppearancePropFlags.ImageVAlign ) )
			{
				appearance.ImageVAlign = VAlign.Middle;

				requestedProps = requestedProps & ~AppearancePropFlags.ImageVAlign;
			}

			this.ResolveRemainingFontSettings( ref appearance, ref requestedProps );
		}
		#endregion // ResolveAppearance
        #region ResolveButtonAppearance
        /// <summary>
		/// called to resolve the appearance of the button  related the control
		/// </summary>
		public void ResolveButtonAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{	
			// if the button has been initialized, merge its data
			//
			if ( this.HasButtonAppearance )
				this.ButtonAppearance.MergeData( ref appearance, ref requestedProps );

			// if the text horizontal alignment hasn't been set, default to center
			//
			if ( ( requestedProps & AppearancePropFlags.TextHAlign ) != 0
				&& ! appearance.HasPropertyBeenSet( AppearancePropFlags.TextHAlign ) )
			{
				appearance.TextHAlign = HAlign.Center;
				requestedProps = requestedProps & ~AppearancePropFlags.TextHAlign;
			}

			// if the text vertical alignment hasn't been set, default to middle
			//
			if ( ( requestedProps & AppearancePropFlags.TextVAlign ) != 0
				&& ! appearance.HasPropertyBeenSet( AppearancePropFlags.TextVAlign ) )
			{
				appearance.TextVAlign = VAlign.Middle;
				requestedProps = requestedProps & ~AppearancePropFlags.TextVAlign;
			}

			// if the image halign hasn't been set, default to center
			//
			if ( ( requestedProps & AppearancePropFlags.ImageHAlign ) != 0
				&& ! appearance.HasPropertyBeenSet( AppearancePropFlags.ImageHAlign ) )
			{
				appearance.ImageHAlign = HAlign.Center;
				requestedProps = requestedProps & ~AppearancePropFlags.ImageHAlign;
			}

			// if the image valign hasn't been set, default to middle
			//
			if ( ( requestedProps & AppearancePropFlags.ImageVAlign ) != 0
				&& ! appearance.HasPropertyBeenSet( AppearancePropFlags.ImageVAlign ) )
			{
				appearance.ImageVAlign = VAlign.Middle;
				requestedProps = requestedProps & ~AppearancePropFlags.ImageVAlign;
			}

			this.ResolveRemainingFontSettings( ref appearance, ref requestedProps );
		}
		#endregion // ResolveButtonAppearance
        #region ResolveControlAppearance

		/// <summary>
		/// Called to resolve appearance properties that are not contained
		/// within the control appearance
		/// </summary>
		/// <param name="appData">Appearance structure that contains the properties</param>
		/// <param name="requestedProps">Property bitflags indicating which properties should be resolved.</param>
		internal void ResolveControlAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{			
            AppStyling.ResolutionOrderInfo resolutionOrder = StyleUtils.GetResolutionOrder(this);
            Infragistics.Win.AppStyling.UIRole editorRole = StyleUtils.GetMainRole(this);

			if ( resolutionOrder.UseStyleBefore && null != editorRole )
				editorRole.ResolveAppearance( ref appData, ref requestedProps, RoleState.Normal );

			if ( this.HasAppearance && resolutionOrder.UseControlInfo )
				this.Appearance.MergeData( ref appData, ref requestedProps );

			if ( resolutionOrder.UseStyleAfter && null != editorRole )
				editorRole.ResolveAppearance( ref appData, ref requestedProps, RoleState.Normal );

			// get the background color and merge all the specified flags
			//
			if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0
				 && ! appData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
			{
				appData.BackColor =  
					this.ReadOnly ? SystemColors.Control : SystemColors.Window;

				// turn off requested backcolor
				requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
			}

			// get the disabled backcolor
			//
			if ( ( requestedProps & AppearancePropFlags.BackColorDisabled ) != 0
				 && ! appData.HasPropertyBeenSet( AppearancePropFlags.BackColorDisabled ) )
			{
				appData.BackColorDisabled =  SystemColors.Control;

				// turn off requested flag
				requestedProps = requestedProps & ~AppearancePropFlags.BackColorDisabled;
			}		
	  
			// the border color defaults to the control's fore color
			//
			if ( ( requestedProps & AppearancePropFlags.BorderColor ) != 0
				 && ! appData.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
			{
				appData.BorderColor = ForeColor;

				// turn off requested border color
				requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
			}

			
			if ( ( requestedProps & AppearancePropFlags.ImageBackground ) != 0
				 && ! appData.HasPropertyBeenSet( AppearancePropFlags.ImageBackground ) )
			{
				if (appData.ImageBackground == null)
					appData.ImageBackground = this.BackgroundImage;

				// turn off requested background image
				requestedProps = requestedProps & ~AppearancePropFlags.ImageBackground;
			}	
	  
            // apply the control level cursor
            //
            if ((requestedProps & AppearancePropFlags.Cursor) != 0
                        && appData.HasPropertyBeenSet(AppearancePropFlags.Cursor))
            {
                if (appData.Cursor == null)
                    appData.Cursor = Cursor;

                // turn off requested cursor
                requestedProps = requestedProps &
                    ~AppearancePropFlags.Cursor;
            }
		}

		#endregion // ResolveControlAppearance
        #region ResolveRemainingFontSettings
        
		// Resolves any unset text and font rendering settings through the
		// control's appearance.
		// 
		internal void ResolveRemainingFontSettings( ref Infragistics.Win.AppearanceData appData, ref Infragistics.Win.AppearancePropFlags requestedProps )
		{
			if ( ( requestedProps & AppearancePropFlags.TextTrimming ) != 0
				&& ! appData.HasPropertyBeenSet( AppearancePropFlags.TextTrimming ) )
			{
				AppearancePropFlags flags = AppearancePropFlags.TextTrimming;
				this.ResolveControlAppearance( ref appData, ref flags );
				requestedProps &= ~AppearancePropFlags.TextTrimming;
			}
			if ( ( requestedProps & AppearancePropFlags.FontData ) != 0
				&& ! appData.HasPropertyBeenSet( AppearancePropFlags.FontData ) )
			{
				AppearancePropFlags flags = AppearancePropFlags.FontData;
				this.ResolveControlAppearance( ref appData, ref flags );
				requestedProps &= ~AppearancePropFlags.FontData;
			}
			if ( ( requestedProps & AppearancePropFlags.DrawFontStyle ) != 0
				&& ! appData.HasPropertyBeenSet( AppearancePropFlags.DrawFontStyle ) )
			{
				AppearancePropFlags flags = AppearancePropFlags.DrawFontStyle;
				this.ResolveControlAppearance( ref appData, ref flags );
				requestedProps &= ~AppearancePropFlags.DrawFontStyle;
			}
			if ( ( requestedProps & AppearancePropFlags.DrawFontQuality ) != 0
				&& ! appData.HasPropertyBeenSet( AppearancePropFlags.DrawFontQuality ) )
			{
				AppearancePropFlags flags = AppearancePropFlags.DrawFontQuality;
				this.ResolveControlAppearance( ref appData, ref flags );
				requestedProps &= ~AppearancePropFlags.DrawFontQuality;
			}
			if ( ( requestedProps & AppearancePropFlags.FontHeight ) != 0
				&& ! appData.HasPropertyBeenSet( AppearancePropFlags.FontHeight ) )
			{
				AppearancePropFlags flags = AppearancePropFlags.FontHeight;
				this.ResolveControlAppearance( ref appData, ref flags );
				requestedProps &= ~AppearancePropFlags.FontHeight;
			}
			if ( ( requestedProps & AppearancePropFlags.FontName ) != 0
				&& ! appData.HasPropertyBeenSet( AppearancePropFlags.FontName ) )
			{
				AppearancePropFlags flags = AppearancePropFlags.FontName;
				this.ResolveControlAppearance( ref appData, ref flags );
				requestedProps &= ~AppearancePropFlags.FontName;
			}
		}

        #endregion //ResolveRemainingFontSettings

        #endregion // ResolveAppearance

        #region SerializeAppearance

        #region AppearanceProperty
        #region Appearance
        /// <summary>
		/// Gets the specified appearance element attributes.
		/// </summary>
		/// <value>
		/// <para class="body">
		/// The <b>Appearance</b> property is used to reference an AppearanceBase object that stores the appearance attributes for UltraNumericEditorBase element. 
		/// </para>
		/// </value>
		/// <remarks>
		/// <para class="body">
		/// Typically, an application does not directly access this property. Instead it accesses a <see cref="AppearanceBase"/> property of an object in a collection. However in some circumstances such as this property, that is not possible due to how the settings are persisted.
		/// </para>
		/// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [LocalizedDescription("LD_UltraNumericEditorBase_P_Appearance")]
        [LocalizedCategory("LC_Appearance")]
		public AppearanceBase Appearance
		{
			get
			{
				if ( null == this.controlAppearance )
				{
					this.controlAppearance = new AppearanceHolder();
					this.controlAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.controlAppearance.Appearance;
			}
			set
			{
				if ( null == this.controlAppearance 
					|| !this.controlAppearance.HasAppearance
					|| value != this.controlAppearance.Appearance )
				{
					if ( null == this.controlAppearance )
					{
						this.controlAppearance = new AppearanceHolder();
						this.controlAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.controlAppearance.Appearance = value;
				
					this.mainElement.Invalidate();
				}
			}
		}
		#endregion // Appearance

		#region HasAppearance

		/// <summary>
		/// Returns true if the Appearance property is not null.
		/// </summary>
		/// <remarks>
		/// <p class="note"><b>Note: </b> the appearance is only created if it differs from the default appearance, to determine if the appearance is visible to serialize, use <b>ShouldSerializeAppearance()</b>.</p>
		/// </remarks>
		[Browsable( false ), 
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasAppearance
		{
			get{ return null != this.controlAppearance; }
		}
		#endregion // HasAppearance

		#region ShouldSerializeAppearance

		/// <summary>
		/// Determines whether to serialize the Appearance off the control, will return false if the value equals the default value or the appearance is an empty appearance.
		/// </summary>
		protected bool ShouldSerializeAppearance()
		{
			return this.HasAppearance && this.controlAppearance.ShouldSerialize();
		}
		#endregion // Appearance

		#region ResetAppearance
		/// <summary>   
		/// Clears the <see cref="Appearance" /> property specified for the UltraNumericEditorBase element.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// Typically, an application does not directly access this method. Instead it accesses a ResetXXXX method of an object in a collection because the item is contained in a collection as well.
		/// </para>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAppearance()
		{
			if ( this.HasAppearance )
			{
				bool dirtySize = 
					this.Appearance.ShouldSerializeFontData() ||
					this.Appearance.Image != null;

				this.controlAppearance.Reset();

				if ( dirtySize )
					this.AutoSizeControl();		
			
				this.ControlUIElement.DirtyChildElements();
			}
		}
		#endregion // ResetAppearance
        #endregion // AppearanceProperty

        #region SubObjectPropChangeHandler

		/// <summary>
		/// Handler for the SubObjectPropChanged event of the appearances.
		/// </summary>
		protected SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				if ( null == this.subObjectPropChangeHandler )
					this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler( this.OnSubObjectPropChanged );

				return this.subObjectPropChangeHandler;
			}
		}

        #endregion // SubObjectPropChangeHandler

        #region ButtonAppearance
        /// <summary>
		/// Gets the specified button element's appearance attributes.
		/// </summary>
		/// <value>
		/// <para class="body">
		/// The <b>ButtonAppearance</b> property
		/// is used to reference an AppearanceBase object that stores the appearance attributes for the button element. 
		/// </para>
		/// </value>
		/// <remarks>
		/// <para class="body">
		/// Typically, an application does not directly access this property. Instead it accesses a <see cref="AppearanceBase"/> property of an object in a collection. However in some circumstances such as this property, that is not possible due to how the settings are persisted.
		/// </para>
		/// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [LocalizedDescription("LD_UltraNumericEditorBase_P_ButtonAppearance")]
        [LocalizedCategory("LC_Appearance")]
		public AppearanceBase ButtonAppearance
		{
			get
			{
				if ( null == this.buttonAppearance )
				{
					this.buttonAppearance = new AppearanceHolder();
					this.buttonAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.buttonAppearance.Appearance;
			}
			set
			{
				if ( null == this.buttonAppearance 
					|| !this.buttonAppearance.HasAppearance
					|| value != this.buttonAppearance.Appearance )
				{
					if ( null == this.buttonAppearance )
					{
						this.buttonAppearance = new AppearanceHolder();
						this.buttonAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.buttonAppearance.Appearance = value;

					this.mainElement.Invalidate();

				}


			}
		}
		#endregion // ButtonAppearance

		#region HasButtonAppearance

		/// <summary>
		/// Returns true if there is a button <b>appearance</b> object, which will return if it has been used or referenced.
		/// </summary>
		/// <remarks>
		/// <p class="note"><b>Note: </b> the appearance object is only created if it differs from the default appearance, to determine if the appearance is visible to serialize, use <see cref="ShouldSerializeButtonAppearance"/></p>
		/// </remarks>
		[Browsable( false ), 
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasButtonAppearance
		{
			get{ return null != this.buttonAppearance; }
		}
		#endregion

		#region ShouldSerializeButtonAppearance

		/// <summary>
		/// Determines whether to serialize the ButtonAppearance off the control, will return false if the value equals the default value or the appearance is an empty appearance.
		/// </summary>
		protected bool ShouldSerializeButtonAppearance()
		{
			return this.HasButtonAppearance && this.buttonAppearance.ShouldSerialize();
		}
		#endregion // ShouldSerializeAppearance

		#region ResetButtonAppearance
		     
		/// <summary>   
		/// Clears the <see cref="ButtonAppearance" /> property specified.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// Typically, an application does not directly access this method. Instead it accesses a ResetXXXX method of an object in a collection because the item is contained in a collection as well.
		/// </para>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetButtonAppearance()
		{
			if ( this.HasButtonAppearance )
			{		
				this.buttonAppearance.Reset();
			
				this.ControlUIElement.DirtyChildElements();
			}
		}
		#endregion // ResetButtonAppearance

        #endregion // SerializeAppearance

        #region OnSubObjectPropChanged
        /// <summary>
		/// Called when a sub-object property changes.
		/// </summary>
		protected virtual void OnSubObjectPropChanged( PropChangeInfo propChangeInfo )
		{
			// if the control has been created dirty the layout element and force its
			// children to get re-generated
			//
			if ( this.Created )
			{
				if ( null != propChangeInfo.FindPropId( AppearancePropIds.FontData ) ||
					null != propChangeInfo.FindPropId( AppearancePropIds.Image ) )
					this.AutoSizeControl();

				this.mainElement.DirtyChildElements( true );

				// invoke autosize when necessary
				//
				if ( object.Equals( propChangeInfo.PropId, AppearancePropIds.FontData ) ||
					object.Equals( propChangeInfo.PropId, AppearancePropIds.Image ) )
				{
					this.AutoSizeControl();
				}

				if (	( propChangeInfo.Source == this.Appearance ||
						propChangeInfo.Source == this.ButtonAppearance ) &&
					propChangeInfo.PropId is AppearancePropIds )
				{
					this.NotifyPropChange( propChangeInfo.PropId );
				}
			}
		}
		#endregion // OnSubObjectPropChanged

        #region PropertyChangedHandler


		/// <summary>
		/// Handler for the PropertyChanged event
		/// </summary>
		protected Infragistics.Win.PropertyChangedEventHandler PropertyChangedHandler
		{
			get
			{
				if ( null == this.propChangedEventHandler )
					this.propChangedEventHandler = new Infragistics.Win.PropertyChangedEventHandler( OnPropChanged );

				return this.propChangedEventHandler;
			}
		}

		private void OnPropChanged( object sender, Infragistics.Win.PropertyChangedEventArgs args )
		{
			this.OnPropChanged( args );
		}

		/// <summary>
		/// Raises the PropertyChanged event
		/// </summary>
		/// <param name="args">Event Data</param>
		protected virtual void OnPropChanged( Infragistics.Win.PropertyChangedEventArgs args )
		{
			if ( args.ChangeInfo.PropId is PropertyID )
			{
                if (PropertyID.DisplayStyle == (PropertyID)args.ChangeInfo.PropId ||
                    PropertyID.AppStyling == (PropertyID)args.ChangeInfo.PropId)
                    StyleUtils.DirtyCachedPropertyVals(this);
			}
			this.mainElement.DirtyChildElements( true );
		}
		#endregion //PropertyChangedHandler

        #region ValueChangedEventHandler
		/// <summary>
		/// Used for storing value of ValueChangedEventHandler event.
		/// </summary>
		protected EventHandler ValueChangedEventHandler
		{ 
			get
			{
				if ( this.valueChangedEventHandler == null )
					this.valueChangedEventHandler = new EventHandler( OnValueChanged );
		
				return this.valueChangedEventHandler;
			}
		}
		#endregion ValueChangedEventHandler

    	#region OnValueChanged

        private void OnValueChanged( object sender, System.EventArgs args )
		{
			this.OnValueChanged( args );
		}
		/// <summary>
		/// Called when the Value of the EmbeddableEditor changes
		/// </summary>
		/// <param name="args">Event data</param>
		protected virtual void OnValueChanged (System.EventArgs args)
		{
			try
			{
				this.isProcessingEditorValueChanged = true;

				base.OnTextChanged( new System.EventArgs() );

				if ( this.Editor.IsValid )
				{
					this.InternalValue = this.Editor.Value;
					this.FireValueChanged( args );
				}
			}
			finally
			{
				this.isProcessingEditorValueChanged = false;
			}
		}
		#endregion //OnValueChanged

        #region FireValueChanged
		/// <summary>
		/// Raises the ValueChanged event
		/// </summary>
		/// <param name="e">Event Data</param>
		protected internal virtual void FireValueChanged( System.EventArgs e )
		{
			EventHandler eventHandler = (EventHandler)this.Events[EVENT_VALUECHANGED];
			
			if ( eventHandler != null )eventHandler( this, e );
		}
		#endregion //FireValueChanged

		#region BeforeEnterEditModeEventHandler
		/// <summary>
		/// Used for storing value of BeforeEnterEditModeEventHandler event.
		/// </summary>
		protected CancelEventHandler BeforeEnterEditModeEventHandler
		{ 
			get
			{
				if ( beforeEnterEditModeEventHandler == null )
					beforeEnterEditModeEventHandler = new CancelEventHandler( OnBeforeEnterEditMode );
			
				return beforeEnterEditModeEventHandler;
			}
		}
		#endregion BeforeEnterEditModeEventHandler

		#region OnBeforeEnterEditMode

		private void OnBeforeEnterEditMode( object sender, CancelEventArgs args )
		{
			this.OnBeforeEnterEditMode( args );
		}
		/// <summary>
		/// A virtual method called before the control is about to enter edit mode.
		/// </summary>
		protected virtual void OnBeforeEnterEditMode ( CancelEventArgs args )
		{
			FireBeforeEnterEditMode(args);
		}
		#endregion OnBeforeEnterEditMode
		
        #region FireBeforeEnterEditMode
		/// <summary>
		/// Raises the BeforeEnterEditMode event.
		/// </summary>
		/// <param name="e">Event Data</param>
		protected internal virtual void FireBeforeEnterEditMode( CancelEventArgs e )
		{
			CancelEventHandler eventHandler = (CancelEventHandler)this.Events[EVENT_BEFOREENTEREDITMODE];
			
			if ( eventHandler != null ) eventHandler( this, e );
		}
		#endregion //FireBeforeEnterEditMode

		#region BeforeExitEditModeEventHandler
		/// <summary>
		/// Used for storing value of BeforeExitEditModeEventHandler event.
		/// </summary>
		protected BeforeExitEditModeEventHandler BeforeExitEditModeEventHandler
		{ 
			get
			{
				if ( beforeExitEditModeEventHandler == null )
					beforeExitEditModeEventHandler = new BeforeExitEditModeEventHandler( OnBeforeExitEditMode );

				return beforeExitEditModeEventHandler;
			}
		}

		#endregion // BeforeExitEditModeEventHandler

		#region OnBeforeExitEditMode

		private void OnBeforeExitEditMode( object sender, BeforeExitEditModeEventArgs args )
		{
			this.OnBeforeExitEditMode( args );

			if ( ! args.Cancel )
				this.ApplyCachedTextSelection( sender as EmbeddableEditorBase, false );
		}

		/// <summary>
		/// A virtual method called before the control is about to exit edit mode.
		/// </summary>
		protected virtual void OnBeforeExitEditMode( BeforeExitEditModeEventArgs args )
		{
			if ( this.AlwaysInEditMode )
			{
				// prevent to exit out of edit mode since this editor control
				// has to be always in edit mode
				args.Cancel = true;
				return;
			}

			this.FireBeforeExitEditMode( args );
		}
		#endregion OnBeforeExitEditMode

        #region FireBeforeExitEditMode
		/// <summary>
		/// Raises the BeforeExitEditMode event
		/// </summary>
		/// <param name="e">Event Data</param>
		protected internal virtual void FireBeforeExitEditMode( BeforeExitEditModeEventArgs e )
		{
			BeforeExitEditModeEventHandler eventHandler = (BeforeExitEditModeEventHandler)this.Events[EVENT_BEFOREEXITEDITMODE];
			
			if ( eventHandler != null )
			{
				eventHandler( this, e );

                if ( e.Cancel )
                {
                    // Cancelled edit modes may trigger return focus. To remedy this,
                    // remember the control whose exiting edit mode was cancelled.
                    //
                    if ( EmbeddableEditorBase.pendingCanceledEditModeControl != null
                         && EmbeddableEditorBase.pendingCanceledEditModeControl != this )
                    {
                        // Cancelling for multiple controls with BeginInvoke can result in
                        // a stack overflow.
                        //
                        e.Cancel = false;
                        return;
                    }
                    else
                        EmbeddableEditorBase.pendingCanceledEditModeControl = this;

                    if ( ! this.Disposing && ! this.IsDisposed && this.IsHandleCreated )
                        this.BeginInvoke( new MethodInvoker( this.Select ) );
                }
			}
		}	
		#endregion // FireBeforeExitEditMode

		#region AfterEnterEditModeEventHandler
		/// <summary>
		/// Used for storing value of AfterEnterEditModeEventHandler event.
		/// </summary>
		protected EventHandler AfterEnterEditModeEventHandler
		{ 
			get
			{
				if ( afterEnterEditModeEventHandler == null )
					afterEnterEditModeEventHandler = new EventHandler( OnAfterEnterEditMode );
			
				return afterEnterEditModeEventHandler;
			}
		}

		#endregion // AfterEnterEditModeEventHandler

		#region OnAfterEnterEditMode

		private void OnAfterEnterEditMode( object sender, System.EventArgs args )
		{
			this.ApplyCachedTextSelection( sender as EmbeddableEditorBase, true );

			this.OnAfterEnterEditMode( args );
		}

		/// <summary>
		/// Default event handler for the AfterEnterEditMode event.
		/// </summary>
		/// <param name="args">Additional event data</param>
		protected virtual void OnAfterEnterEditMode( System.EventArgs args )
		{
			FireAfterEnterEditMode(args);
		}
		#endregion //OnAfterEnterEditMode

        #region FireAfterEnterEditMode
		/// <summary>
		/// Raises the AfterEnterEditMode event.
		/// </summary>
		/// <param name="e">Event arguements.</param>
		protected internal virtual void FireAfterEnterEditMode( System.EventArgs e )
		{
			EventHandler eventHandler = (EventHandler)this.Events[EVENT_AFTERENTEREDITMODE];
			if ( eventHandler != null ) eventHandler( this, e );
		}
		#endregion //FireAfterEnterEditMode

		#region AfterExitEditModeEventHandler
		/// <summary>
		/// Used for storing value of AfterExitEditModeEventHandler event.
		/// </summary>
		protected EventHandler AfterExitEditModeEventHandler
		{ 
			get
			{
				if ( afterExitEditModeEventHandler == null )
					afterExitEditModeEventHandler = new EventHandler( OnAfterExitEditMode );
			
				return afterExitEditModeEventHandler;
			}
		}
		#endregion AfterExitEditModeEventHandler

		#region OnAfterExitEditMode

		private void OnAfterExitEditMode( object sender, System.EventArgs args )
		{
			this.OnAfterExitEditMode( args );
		}
		/// <summary>
		/// Default event handler for the AfterExitEditMode event.
		/// </summary>
		/// <param name="args">Additional event data</param>
		protected virtual void OnAfterExitEditMode( System.EventArgs args )
		{
			FireAfterExitEditMode(args);
		}
		#endregion //OnAfterExitEditMode

        #region FireAfterExitEditMode
		/// <summary>
		/// Raises the AfterExitEditMode event.
		/// </summary>
		/// <param name="e">Event Data.</param>
		protected internal virtual  void FireAfterExitEditMode( System.EventArgs e )
		{
			EventHandler eventHandler = (EventHandler)this.Events[EVENT_AFTEREXITEDITMODE];
			if ( eventHandler != null ) eventHandler( this, e );
		}
		#endregion //FireAfterExitEditMode

        #region FireValidationError
		/// <summary>
		/// Fires the ValidationError event
		/// </summary>
		/// <param name="e">The event arguments</param>        
		protected internal virtual void FireValidationError( ValidationErrorEventArgs e )
		{
			UltraNumericEditorBase.ValidationErrorEventHandler eventHandler = (UltraNumericEditorBase.ValidationErrorEventHandler)this.Events[EVENT_VALIDATIONFAILED];
			
			if ( null != eventHandler )
				eventHandler( this, e );
		}
		#endregion FireValidationError

		#region Base Class Overrides

		#region Backcolor
		/// <summary>
		/// Gets/sets the background color of the control.  Overridden to hide Visual Basic property.
		/// </summary>
		[
		Browsable(false), EditorBrowsable(EditorBrowsableState.Never),
		]
		public override System.Drawing.Color BackColor
		{
			get { return base.BackColor; }
			set 
			{ 
				base.BackColor = value; 
				this.Appearance.BackColor = value;
			}
		}
		#endregion //Backcolor

		#region BackgroundImage
		/// <summary>
		/// Gets/sets the background image of the control.  Overridden to hide Visual Basic property.
		/// </summary>
		[
		Browsable(false), EditorBrowsable(EditorBrowsableState.Never),
		]
		public override System.Drawing.Image BackgroundImage
		{
			get { return base.BackgroundImage; }
			set	
			{ 
				base.BackgroundImage = value; 
				this.Appearance.ImageBackground = value; 
			}
		}
		#endregion //BackgroundImage

		#region Forecolor
		/// <summary>
		/// Gets/sets the foreground color of the control.  Overridden to hide Visual Basic property.
		/// </summary>
		[
		Browsable(false), EditorBrowsable(EditorBrowsableState.Never),
		]
		public override System.Drawing.Color ForeColor
		{
			get { return base.ForeColor; }
			set	
			{ 
				base.ForeColor = value; 
				this.Appearance.ForeColor = value; 
			}
		}
		#endregion //Forecolor
		
		#region Cursor
		/// <summary>
		/// Gets/sets the cursor displayed when the mouse pointer is over the control.  Overridden to hide Visual Basic property.
		/// </summary>
		[
		Browsable(false), EditorBrowsable(EditorBrowsableState.Never),
		]
		public override System.Windows.Forms.Cursor Cursor
		{
			get	{ return base.Cursor; }
			set 
			{ 
                base.Cursor = value;
				this.Appearance.Cursor = value; 
			}
		}
		#endregion //Cursor

		#region Text
		
		/// <summary>
		/// Occurs when the text of the control changes.
		/// </summary>
		[
		Browsable(false), EditorBrowsable(EditorBrowsableState.Never),
		]
		public new event System.EventHandler TextChanged
		{
			add
			{
				base.TextChanged += value;
			}
			remove
			{	
				base.TextChanged -= value;
			}
		}
		#endregion //Text

		#endregion // Base Class Overrides

		#region Miscellaneous

		#region IProvidesEmbeddableEditor.GetEditor

		/// <summary>
		/// Returns the editor used by this control.
		/// </summary>
		protected internal override EditorWithMask GetEditor()
		{
			return this.EditorWithMask;
		}

		#endregion //IProvidesEmbeddableEditor.GetEditor

		#region IProvidesEmbeddableEditor.GetMaskDisplayMode

		/// <summary>
		/// Returns the mask display mode.
		/// </summary>
		protected internal override Infragistics.Win.UltraWinMaskedEdit.MaskMode GetMaskDisplayMode()
		{
			return this.MaskDisplayMode;
		}

		#endregion //IProvidesEmbeddableEditor.GetMaskDisplayMode

		#region IProvidesEmbeddableEditor.GetNullable

		/// <summary>
		/// Returns whether the value may be null.
		/// </summary>
		protected internal override bool GetNullable()
		{
			return false;
		}
		#endregion //IProvidesEmbeddableEditor.GetNullable

		#region IProvidesEmbeddableEditor.GetNullText

		/// <summary>
		/// Returns the text displayed for a null value.
		/// </summary>
		protected internal override string GetNullText()
		{
			return string.Empty;
		}

		#endregion //IProvidesEmbeddableEditor.GetNullText

		#region IProvidesEmbeddableEditor.GetValue

		/// <summary>
		/// Returns the value of the control.
		/// </summary>
		protected internal override object GetValue()
		{
			return this.InternalValue;
		}

		#endregion //IProvidesEmbeddableEditor.GetValue

		#region IProvidesEmbeddableEditor.SetValue

		/// <summary>
		/// Sets the value of the control.
		/// </summary>
		protected internal override void SetValue( object newVal )
		{
			this.InternalValue = newVal;
		}

		#endregion //IProvidesEmbeddableEditor.SetValue

		#region IProvidesEmbeddableEditor.GetUIElement

		/// <summary>
		/// Returns the main ui element of the control.
		/// </summary>
		protected internal override UIElement GetUIElement()
		{
			return this.UIElement;
		}

		#endregion //IProvidesEmbeddableEditor.GetUIElement 

		#endregion // Miscellaneous

        #region EditorCopy_HelperProperties

        #region HasEditorCopy

        /// <summary>
        /// Returns true if a copy of the editor has been created. When the editor is
        /// cloned with the owner that's when a copy image of the editor gets created.
        /// </summary>
        protected override bool HasExternalEditor
        {
            get
            {
                return null != this.embeddableEditorCopy;
            }
        }
        #endregion // HasEditorCopy

        #region HasInternalEditor
        
        /// <summary>
        /// Returns true if the embeddable editor has been created.
        /// </summary>
        protected override bool HasInternalEditor
        {
            get
            {
                return null != this.embeddableEditor;
            }
        }
        #endregion // HasInternalEditor

        #region ExternalEditor

        /// <summary>
        /// Returns the copy of the editor associated with this control.
        /// </summary>
        protected override EmbeddableEditorButtonBase ExternalEditor { get { return this.EditorCopy; } }

        #endregion // ExternalEditor
        
        #endregion // EditorCopy_HelperProperties

        // The ui element is dirtied when the parent form is activated or deactivated
        // so that embedded editors associated with our ui elements redraw themselves.
        //
        #region Form_Activate_Deactivate

        private void HookParentForm( )
        {
            this.UnhookParentForm( );

			if ( this.Disposing || this.IsDisposed )
				return;

            Form formControl = TextEditorControlBase.GetParentForm( this );
            
            if ( null != formControl )
            {
                this.parentForm = formControl;
                formControl.Activated += new EventHandler( this.OnFormActivate );
                formControl.Deactivate += new EventHandler( this.OnFormDeactivate );
				formControl.Disposed += new EventHandler( this.OnFormDisposed );
            }
        }
        
        private void UnhookParentForm( )
        {
            if ( null != this.parentForm )
            {
				this.parentForm.Activated -= new EventHandler( this.OnFormActivate );
				this.parentForm.Deactivate -= new EventHandler( this.OnFormDeactivate );
				this.parentForm.Disposed -= new EventHandler( this.OnFormDisposed );
				this.parentForm = null;
            }
        }


		private void OnFormDisposed( object sender, EventArgs e )
		{
			this.UnhookParentForm( );  
		}

        private void OnFormActivate( object sender, EventArgs e )
        {
            this.OnFormActivate( e );
        }
        
        /// <summary>
        /// Called when the parent form of this control is activated.
        /// Dirties the ui element. This is necessary so that
        /// any embedded text editors that have associated themselves
        /// with our ui elements are told to re-draw themselves if we
        /// redraw ourselves
        /// </summary>
        /// <param name="e">An EventArgs that contains the event data.</param>
        protected internal void OnFormActivate( EventArgs e )
        {
            if ( null != this.mainElement )
                this.mainElement.DirtyChildElements( true );
        }

        private void OnFormDeactivate( object sender, EventArgs e )
        {
            this.OnFormDeactivate( e );
        }
        
        /// <summary>
        /// Called when the parent form of this control is deactivated.
        /// Dirties the ui element. This is necessary so that
        /// any embedded text editors that have associated themselves
        /// with our ui elements are told to re-draw themselves if we
        /// redraw ourselves
        /// </summary>
        /// <param name="e">An EventArgs that contains the event data.</param>
        protected internal void OnFormDeactivate( EventArgs e )
        {
            if ( null != this.mainElement )
                this.mainElement.DirtyChildElements( true );
        }

        #endregion // Form_Activate_Deactivate
    }
}
