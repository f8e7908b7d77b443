using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel.Design.Serialization;
using System.Collections;
using Infragistics.Win.Misc;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.Printing
{
	/// <summary>
	/// A collection of PreviewControlKeyActionMapping objects.
	/// </summary>
	[ SubObjectExtender( typeof( PreviewControlKeyActionMappingsDesigner ) ),
	Editor( "Infragistics.Win.Printing.PreviewControlKeyActionMappingEditor, V" + Infragistics.Shared.VersionInfo.VersionNumberShort + Infragistics.Shared.VersionInfo.DesigntimeAssemblyNameExtension + ", Version=" + Infragistics.Shared.VersionInfo.VersionWithRevisionString + ", Culture=neutral, PublicKeyToken=" + Infragistics.Shared.VersionInfo.PublicKeyString, typeof( UITypeEditor ) ),
	KeyActionMappingsEditorAttribute( ControlDisplayType.PreviewThumbnail )]
	public class PreviewControlKeyActionMappingsCollection : KeyActionMappingsBase
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public PreviewControlKeyActionMappingsCollection()
			: base( 10 )
		{

		}

		/// <summary>
		/// This method adds the default key action mappings to the collection. Subclasses need to override
		/// this method to establish any unique key mappings but still want to leverage the default 
		/// mappings. If custom mappings are created and this method is not overriden
		/// then the custom mappings will become the defaults.
		/// </summary>
		public override void LoadDefaultMappings()
		{
			PreviewControlKeyActionMapping[] defaultMappings = new PreviewControlKeyActionMapping[]
				{
					new PreviewControlKeyActionMapping(Keys.PageUp, UltraPrintPreviewControlAction.ScrollPageUp, 0, UltraPrintPreviewControlStates.Pages, SpecialKeys.All, 0),
						new PreviewControlKeyActionMapping(Keys.PageUp, UltraPrintPreviewControlAction.ScrollToTop, 0, UltraPrintPreviewControlStates.Pages, 0, SpecialKeys.Shift | SpecialKeys.Ctrl),
						new PreviewControlKeyActionMapping(Keys.PageDown, UltraPrintPreviewControlAction.ScrollPageDown, 0, UltraPrintPreviewControlStates.Pages, SpecialKeys.All, 0),
						new PreviewControlKeyActionMapping(Keys.PageDown, UltraPrintPreviewControlAction.ScrollToBottom, 0, UltraPrintPreviewControlStates.Pages, 0, SpecialKeys.Shift | SpecialKeys.Ctrl),
						new PreviewControlKeyActionMapping(Keys.Home, UltraPrintPreviewControlAction.ScrollToTop, 0, UltraPrintPreviewControlStates.Pages, 0, 0),
						new PreviewControlKeyActionMapping(Keys.End, UltraPrintPreviewControlAction.ScrollToBottom, 0, UltraPrintPreviewControlStates.Pages, 0, 0),
						new PreviewControlKeyActionMapping(Keys.Up, UltraPrintPreviewControlAction.ScrollUp, 0, UltraPrintPreviewControlStates.Pages, SpecialKeys.All, 0),
						new PreviewControlKeyActionMapping(Keys.Up, UltraPrintPreviewControlAction.ScrollToTop, 0, UltraPrintPreviewControlStates.Pages, 0, SpecialKeys.Shift | SpecialKeys.Ctrl),
						new PreviewControlKeyActionMapping(Keys.Down, UltraPrintPreviewControlAction.ScrollDown, 0, UltraPrintPreviewControlStates.Pages, SpecialKeys.All, 0),
						new PreviewControlKeyActionMapping(Keys.Down, UltraPrintPreviewControlAction.ScrollToBottom, 0, UltraPrintPreviewControlStates.Pages, 0, SpecialKeys.Shift | SpecialKeys.Ctrl),
						new PreviewControlKeyActionMapping(Keys.Add, UltraPrintPreviewControlAction.ZoomIn, 0, UltraPrintPreviewControlStates.Pages, 0, SpecialKeys.Ctrl),
						new PreviewControlKeyActionMapping(Keys.Subtract, UltraPrintPreviewControlAction.ZoomOut, 0, UltraPrintPreviewControlStates.Pages, 0, SpecialKeys.Ctrl),
						new PreviewControlKeyActionMapping(Keys.Space, UltraPrintPreviewControlAction.ScrollPageDown, 0, UltraPrintPreviewControlStates.Pages | UltraPrintPreviewControlStates.MouseActionHand, SpecialKeys.All, 0),
						new PreviewControlKeyActionMapping(Keys.Left, UltraPrintPreviewControlAction.ScrollToPreviousPage, 0, UltraPrintPreviewControlStates.Pages, SpecialKeys.All, 0),
						new PreviewControlKeyActionMapping(Keys.Right, UltraPrintPreviewControlAction.ScrollToNextPage, 0, UltraPrintPreviewControlStates.Pages, SpecialKeys.All, 0)
				};

			foreach ( PreviewControlKeyActionMapping mapping in defaultMappings )
				this.Add( mapping );

		}

		#region Overridden Methods

		#region Index

		/// <summary>
		/// The <see cref="PreviewControlKeyActionMapping"/> object at the given index.
		/// </summary>
		public PreviewControlKeyActionMapping this[ int index ] 
		{ 
			get
			{
				this.VerifyMappingsAreLoaded();
				return (PreviewControlKeyActionMapping)this.GetItem( index );				
			}

			set
			{
				this.VerifyMappingsAreLoaded();
				base.List[ index ] = value;
			}
		}

		#endregion Index
        
		#region GetEnumerator

		/// <summary>
		/// Returns an enumerator which can be used to iterate over the items.
		/// </summary>
		/// <returns>An IEnumerator</returns>
		public new PreviewControlKeyActionMappingEnumerator GetEnumerator() 
		{
			this.VerifyMappingsAreLoaded();
			return new PreviewControlKeyActionMappingEnumerator(this);
		}

		#endregion GetEnumerator

		#region IsActionAllowed

		/// <summary>
		/// Indicates if an action is allowed in a given state. This method is exposed
		/// so that subclasses can extend the standard actions programmatically.
		/// </summary>
		/// <param name="actionCode">The code of the action to test.</param>
		/// <param name="currentState">The state where the action is to be performed.</param>
		/// <returns>Returns true if the action is allowed in the given state.</returns>
		public bool IsActionAllowed( UltraPrintPreviewControlAction actionCode, UltraPrintPreviewControlStates currentState )
		{
			return base.IsActionAllowed( (Enum)actionCode, (long)currentState );
		}

		#endregion IsActionAllowed

		#region CopyTo

		/// <summary>
		/// Copies the elements of the KeyActionMappingBase to an Array, starting at a particular Array index.
		/// </summary>
		/// <param name="array">The one-dimensional Array that is the destination of the elements copied from KeyActionMappingBase. The Array must have zero-based indexing.</param>
		/// <param name="index">The zero-based index in array at which copying begins. </param>
		public void CopyTo( PreviewControlKeyActionMapping[] array, int index )
		{
			this.VerifyMappingsAreLoaded();
			base.CopyTo( (Array)array, index );
		}

		#endregion CopyTo

		#region CreateActionStateMappingCollection

		/// <summary>
		/// This inheritable method is used to create the ActionStateMapping objects that
		/// are used to validate the action against the current state.
		/// </summary>
		protected override ActionStateMappingsCollection CreateActionStateMappingsCollection()
		{
			return new ActionStateMappingsCollection( new ActionStateMapping[]
					{
						new ActionStateMapping(UltraPrintPreviewControlAction.ScrollPageUp, 0L, 1L),
						new ActionStateMapping(UltraPrintPreviewControlAction.ScrollPageDown, 0L, 1L),
						new ActionStateMapping(UltraPrintPreviewControlAction.ScrollToTop, 0L, 1L),
						new ActionStateMapping(UltraPrintPreviewControlAction.ScrollToBottom, 0L, 1L),
						new ActionStateMapping(UltraPrintPreviewControlAction.ScrollUp, 0L, 1L),
						new ActionStateMapping(UltraPrintPreviewControlAction.ScrollDown, 0L, 1L),
						new ActionStateMapping(UltraPrintPreviewControlAction.ScrollPageLeft, 0L, 1L),
						new ActionStateMapping(UltraPrintPreviewControlAction.ScrollPageRight, 0L, 1L),
						new ActionStateMapping(UltraPrintPreviewControlAction.ScrollToLeft, 0L, 1L),
						new ActionStateMapping(UltraPrintPreviewControlAction.ScrollToRight, 0L, 1L),
						new ActionStateMapping(UltraPrintPreviewControlAction.ScrollLeft, 0L, 1L),
						new ActionStateMapping(UltraPrintPreviewControlAction.ScrollRight, 0L, 1L),
						new ActionStateMapping(UltraPrintPreviewControlAction.ZoomIn, 0L, 1L),
						new ActionStateMapping(UltraPrintPreviewControlAction.ZoomOut, 0L, 1L),
						new ActionStateMapping(UltraPrintPreviewControlAction.PreviousView, 0L, 129L),
						new ActionStateMapping(UltraPrintPreviewControlAction.NextView, 0L, 257L),
						new ActionStateMapping(UltraPrintPreviewControlAction.ClearViewHistory, 0L, 1L),
						new ActionStateMapping(UltraPrintPreviewControlAction.ScrollToFirstPage, 0L, 513L),
						new ActionStateMapping(UltraPrintPreviewControlAction.ScrollToLastPage, 0L, 1025L),
						new ActionStateMapping(UltraPrintPreviewControlAction.ScrollToPreviousPage, 0L, 513L),
						new ActionStateMapping(UltraPrintPreviewControlAction.ScrollToNextPage, 0L, 1025L)
					} );
		}

		#endregion CreateActionStateMappingCollection

		#endregion Overridden Methods 

		#region PreviewControlKeyActionMappingEnumerator

		/// <summary>
		/// A type-safe enumerator object for the <see cref="PreviewControlKeyActionMappingsCollection"/> collection.
		/// </summary>
		public class PreviewControlKeyActionMappingEnumerator : DisposableObjectEnumeratorBase
		{
			/// <summary>
			/// Constructs a new <see cref="PreviewControlKeyActionMappingEnumerator"/>.
			/// </summary>
			public PreviewControlKeyActionMappingEnumerator( PreviewControlKeyActionMappingsCollection mappings ) : base( mappings ) {}

			/// <summary>
			///  Gets the current <see cref="PreviewControlKeyActionMapping"/> in the collection.
			/// </summary>
            public new PreviewControlKeyActionMapping Current { get { return (PreviewControlKeyActionMapping)((IEnumerator)this).Current; } }
		}
		#endregion PreviewControlKeyActionMappingEnumerator

	}
}
