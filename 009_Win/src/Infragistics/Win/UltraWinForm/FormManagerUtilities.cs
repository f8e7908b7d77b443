using System;
using System.Windows.Forms;
using System.Security;
using System.Security.Permissions;
using System.Security.Policy;
using System.Drawing;
using System.Drawing.Text;

namespace Infragistics.Win.UltraWinForm
{
	#region FormManagerUtilities Class

	internal sealed class FormManagerUtilities
	{
		#region ControlFromHandle

		internal static Control ControlFromHandle(IntPtr handle)
		{
			try
			{
				UIPermission UiPerm = new UIPermission(UIPermissionWindow.AllWindows);

				if (Utilities.CanAssert)
					UiPerm.Assert();

				return System.Windows.Forms.Control.FromHandle(handle);
			}
			catch (System.Security.SecurityException)
			{
				return null;
			}
		}

		#endregion //ControlFromHandle

		#region GetParent

		internal static Control GetParent(Control control)
		{
			try
			{

				UIPermission UiPerm = new UIPermission(UIPermissionWindow.AllWindows);

				if (Utilities.CanAssert)
					UiPerm.Assert();

				return control.Parent;
			}
			catch (SecurityException)
			{
				return null;
			}
		}

		#endregion //GetParent

		#region GetMdiParent

		internal static Form GetMdiParent(Form form)
		{
			try
			{

				UIPermission UiPerm = new UIPermission(UIPermissionWindow.AllWindows);

				if (Utilities.CanAssert)
					UiPerm.Assert();

				return form.MdiParent;
			}
			catch (SecurityException)
			{
				return null;
			}
		}

		#endregion //GetMdiParent

		#region GetWeakReferenceTarget

		internal static object GetWeakReferenceTarget(WeakReference weakRef)
		{
			try
			{
				if (weakRef != null && weakRef.IsAlive)
					return weakRef.Target;
				else
					return null;
			}
			catch (InvalidOperationException)
			{
				return null;
			}
		}

		#endregion //GetWeakReferenceTarget

		#region IsNullOrEmpty
		internal static bool IsNullOrEmpty(string value)
		{
			return value == null || value.Length == 0;
		}

		#endregion //IsNullOrEmpty

		#region PointFromLParam

		internal static Point PointFromLParam(IntPtr lParam)
		{
			int lParamAsInt = lParam.ToInt32();

			int x = (short)(lParamAsInt & 0xFFFF);
			int y = (short)(((lParamAsInt >> 16)) & 0xFFFF);

			return new Point(x, y);
		}

		#endregion //PointFromLParam

		#region RefreshLastElementEntered

		internal static void RefreshLastElementEntered(Control ctrl)
		{
			IUltraControlElement ultraElement = ctrl as IUltraControlElement;

			if (ultraElement != null &&
				null != ultraElement.MainUIElement &&
				null != ultraElement.MainUIElement.LastElementEntered)
			{
				ultraElement.MainUIElement.RefreshLastElementEntered();
			}
		} 
		#endregion //RefreshLastElementEntered

		#region VerifyPermission
		internal static void VerifyPermission(IStackWalk permission)
		{
			// do an Assert to get around demands up the stack
			// It's ok since we control the calls made within
			// VerifyPermissionHelper
			//
			if (Utilities.CanAssert)
				permission.Assert();

			// demand permission in separate function since Assert
			// blocks further Demands
			//
			VerifyPermissionHelper(permission);
		} 
		#endregion //VerifyPermission

		#region VerifyPermissionHelper
		private static void VerifyPermissionHelper(IStackWalk permission)
		{
			permission.Demand();
		} 
		#endregion //VerifyPermissionHelper

		#region DrawRegionedAreaForGlass
		// Draws the back color of the portion of the element that lies outside the transparent region.
		// 
		/// <summary>
		/// THIS IS A PRIVATE METHOD AND IT IS NOT INTENDED TO BE CALLED DIRECTLY IN USER CODE.
		/// </summary>
		/// <param name="glassDockArea">The object that provides the transparent region.</param>
		/// <param name="element">The element whose area is drawn.</param>
		/// <param name="drawParams">DrawParams being used rendering the element</param>
		public static bool DrawRegionedAreaForGlass(ISupportGlass glassDockArea, UIElement element, ref UIElementDrawParams drawParams)
		{
			if (glassDockArea == null || false == glassDockArea.HasTransparentRegion)
				return false;

			Region transparentRegion = glassDockArea.TransparentRegion;
			Region region = element.Region;

			try
			{
				// want the portion that is not in the transparent region
				region.Xor(transparentRegion);

				// Use the bounds of the resulting region.
				//
				RectangleF bounds = region.GetBounds(drawParams.Graphics);
				Rectangle boundsRect = new Rectangle((int)bounds.Left, (int)bounds.Top, (int)bounds.Width, (int)bounds.Height);
				drawParams.DrawBackColor(boundsRect);
			}
			finally
			{
				if (region != null)
					((IDisposable)region).Dispose();
			}

			return true;
		} 
		#endregion //DrawRegionedAreaForGlass

		#region DrawRegionedBackgroundImageForGlass
		// Use the bounds of the region outside the transparent area since the
		// element's clip region cannot be relied upon.
		//
		internal static bool DrawRegionedBackgroundImageForGlass(ISupportGlass glassDockArea, UIElement element, ref UIElementDrawParams drawParams)
		{
			if (glassDockArea == null || false == glassDockArea.HasTransparentRegion)
				return false;

			Region transparentRegion = glassDockArea.TransparentRegion;
			Region region = element.Region;

			try
			{
				// want the portion that is not in the transparent region
				region.Xor(transparentRegion);

				RectangleF bounds = region.GetBounds(drawParams.Graphics);
				Rectangle boundsRect = new Rectangle((int)bounds.Left, (int)bounds.Top, (int)bounds.Width, (int)bounds.Height);


				// Inset the area for any borders unless the borders are transparent.
				//
				Rectangle rectInsideBorders = drawParams.AppearanceData.BorderAlpha == Alpha.Transparent
					? drawParams.Element.Rect
					: drawParams.Element.RectInsideBorders;

				drawParams.DrawImageBackground(ref drawParams.AppearanceData, rectInsideBorders, boundsRect, drawParams.Element.Enabled);
			}
			finally
			{
				if (region != null)
					((IDisposable)region).Dispose();
			}

			return true;
		}
		#endregion //DrawRegionedBackgroundImageForGlass	
	
		#region SetAppearanceHolderCollection
		/// <summary>
		/// Internal helper method used to set the collection for the holder if necessary.
		/// </summary>
		/// <param name="holder">The appearance holder.</param>
		/// <param name="manager">The form manager to which it belongs.</param>
		public static void SetAppearanceHolderCollection(AppearanceHolder holder, UltraFormManager manager)
		{
			if (manager == null)
				return;

			if (holder.Collection != null)
				return;

			holder.Collection = manager.Appearances;
		} 
		#endregion //SetAppearanceHolderCollection

		#region ShouldFormManagerRenderCustomGlassArea
		/// <summary>
		/// Returns a boolean indicating if the form manager itself needs to take responsiblity for rendering the transparent areas for the specified form display style.
		/// </summary>
		/// <param name="formDisplayStyle">Style of the form for which the check is being performed.</param>
		/// <returns>True for the RoundedSizable and StandardWithRibbon styles; otherwise false.</returns>
		public static bool ShouldFormManagerRenderCustomGlassArea(Infragistics.Win.UltraWinToolbars.FormDisplayStyle formDisplayStyle)
		{
			switch (formDisplayStyle)
			{
				case Infragistics.Win.UltraWinToolbars.FormDisplayStyle.RoundedSizable:
				case Infragistics.Win.UltraWinToolbars.FormDisplayStyle.StandardWithRibbon:
					return true;
			}

			return false;
		} 
		#endregion //ShouldFormManagerRenderCustomGlassArea	
    
	}

	#endregion //FormManagerUtilities Class
}

namespace Infragistics.Win
{
	#region SubObjectBaseWithAppearanceManager Class

	/// <summary>
	/// A base class for objects that may or may not contain an AppearanceHolder.
	/// </summary>
	/// <remarks>
	/// <P>A PropChange notification will be raised if the AppearanceHolders contents changes. Derives from SubObjectBase.</P>
	/// </remarks>
	public abstract class SubObjectBaseWithAppearanceManager : Infragistics.Shared.SubObjectBase, System.Runtime.Serialization.ISerializable, System.Runtime.Serialization.IDeserializationCallback
	{
		#region Member Variables

		// The appearance collection that owns our apperanace holders.
		//
		/// <summary>
		/// The appearance collection which is able to create AppearanceHolders. Intended for access by derived classes only.
		/// </summary>
		protected AppearancesCollection appearances;

		// The AppearanceHolders containing the Appeance objects.
		//
		private AppearancesManager appearanceManager;
		
		#endregion Member Variables

		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="appearances">The AppearancesCollection instance which the AppearanceManager will be using to create the AppearanceHolders.</param>
		protected SubObjectBaseWithAppearanceManager( AppearancesCollection appearances )
		{  
			this.Initialize( appearances );
		}

		/// <summary>
		/// Deserialization constructor
		/// </summary>
		protected SubObjectBaseWithAppearanceManager( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context )
		{
			// Get each value in the SerializationInfo, based on its key.
			foreach ( System.Runtime.Serialization.SerializationEntry entry in info )
			{
				switch ( entry.Name )
				{
					case "Appearances":
						this.appearanceManager = (AppearancesManager)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( AppearancesManager ), this.appearances );
						break;

					case "Tag":
						this.tagValue = Infragistics.Shared.Serialization.Utils.DeserializeObjectProperty(entry);
						break;
				}
			}
		}
		#endregion Constructors

		#region Public Properties

		/// <summary>
		/// The AppearanceManager which provides access to all of its AppearanceHolders.
		/// </summary>
		protected AppearancesManager AppearanceManager
		{
			get 
			{
				// Automatically create the AppearanceManager instance if it is null.
				if ( this.appearanceManager == null )
					this.CreateAppearancesManager();
				this.appearanceManager.Appearances = this.appearances;
				
				return this.appearanceManager;
			}
		}	

		#endregion Public Properties

		#region Public Methods

		/// <summary>
		/// Resets all of the appearances managed by this instance.
		/// </summary>
		public virtual void Reset()
		{
			this.ResetTag();	
			if ( this.appearanceManager != null )
				this.appearanceManager.Reset();
		}

		/// <summary>
		/// Indicates whether the contents of this object should be serialized.
		/// </summary>
		/// <returns>Returns true if anything of significance is contained by this instance and its child objects.</returns>
		public virtual bool ShouldSerialize()
		{
            bool shouldSerialize = false;
            if ( this.ShouldSerializeTag() )
                shouldSerialize = true;
            else if ( this.appearanceManager != null )
                shouldSerialize = this.appearanceManager.ShouldSerialize();

            return shouldSerialize;
		}
		#endregion Public Methods

		#region Private Methods

		// This method lazily creates the AppearanceManager.
		//
		private void CreateAppearancesManager()
		{
			System.Enum[] propIds = this.AppearanceManagerPropIds;

			this.appearanceManager	= new AppearancesManager( propIds );

			this.appearanceManager.SubObjectPropChanged	+= this.SubObjectPropChangeHandler;
			this.appearanceManager.Appearances = this.appearances;
		}


		#endregion Private Methods
		
		#region Derived Class Interface

		/// <summary>
		/// Called by the ISerializable implementation to serialize its values.
		/// </summary>
		/// <param name="info">SerializationInfo instance</param>
		/// <param name="context">StreamingContext instance</param>
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		protected virtual void GetObjectData( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context )
		{
			if (this.appearanceManager != null && this.appearanceManager.ShouldSerialize())
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "Appearances", this.appearanceManager);

            this.SerializeTag(info);
		}

		/// <summary>
		/// Called by the constructor to perform initialization.
		/// </summary>
		/// <param name="appearances">The collection used to create the AppearanceHolders.</param>
		protected virtual void Initialize( AppearancesCollection appearances )
		{
			this.appearances = appearances;			
		}

		/// <summary>
		/// Returns an array containing the property ids of the AppearanceHolders to be managed by the AppearanceManager.
		/// </summary>
		protected abstract System.Enum[] AppearanceManagerPropIds { get; }

		/// <summary>Disposes of the resources for this object</summary>
		protected override void OnDispose()
		{
			if (this.appearanceManager != null)
				this.appearanceManager.Dispose();
			base.OnDispose();

		}

		/// <summary>
		/// Called when self or a child SubObject has had a property changed.
		/// </summary>
		/// <param name="propChange">The PropChangeInfo object being 'bubbled-up' from the sub-object</param>
		protected override void OnSubObjectPropChanged(Infragistics.Shared.PropChangeInfo propChange)
		{
			Enum	propId		= propChange.PropId;

			if ( propChange.Source == this.appearanceManager )
			{
				propChange = propChange.Trigger;
				this.NotifyPropChange( propId, propChange );
			}
		}


		#endregion Derived Class Interface

		#region IDeserializationCallback Related Methods

		void System.Runtime.Serialization.IDeserializationCallback.OnDeserialization(object sender)
		{
			if (this.appearanceManager != null)
			{
				this.appearanceManager.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				this.appearanceManager.Initialize(null, this.AppearanceManagerPropIds);
			}
		}
		#endregion //IDeserializationCallback Related Methods	
    
		#region ISerializable Related Methods
        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		void System.Runtime.Serialization.ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext	 context)
		{
			this.GetObjectData( info, context );
		}
		#endregion ISerializable Related Methods
	}

	#endregion SubObjectBaseWithAppearanceManager Class
}
