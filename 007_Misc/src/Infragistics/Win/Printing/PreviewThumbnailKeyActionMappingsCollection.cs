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
	/// A collection of PreviewThumbnailKeyActionMapping objects.
	/// </summary>
	[ SubObjectExtender( typeof( PreviewThumbnailKeyActionMappingsDesigner ) ),
	Editor( "Infragistics.Win.Printing.PreviewThumbnailKeyActionMappingEditor, V" + Infragistics.Shared.VersionInfo.VersionNumberShort + Infragistics.Shared.VersionInfo.DesigntimeAssemblyNameExtension + ", Version=" + Infragistics.Shared.VersionInfo.VersionWithRevisionString + ", Culture=neutral, PublicKeyToken=" + Infragistics.Shared.VersionInfo.PublicKeyString, typeof( UITypeEditor ) ),
	KeyActionMappingsEditorAttribute( ControlDisplayType.PreviewThumbnail )]
	public class PreviewThumbnailKeyActionMappingsCollection : KeyActionMappingsBase
	{
		/// <summary>
		/// Constructor.
		/// </summary>
        public PreviewThumbnailKeyActionMappingsCollection()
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
			PreviewThumbnailKeyActionMapping[] defaultMappings = new PreviewThumbnailKeyActionMapping[]
				{
					new PreviewThumbnailKeyActionMapping(Keys.PageUp, UltraPrintPreviewThumbnailAction.ScrollPageUp, 0, UltraPrintPreviewThumbnailStates.Pages, SpecialKeys.All, 0),
						new PreviewThumbnailKeyActionMapping(Keys.PageUp, UltraPrintPreviewThumbnailAction.ScrollToTop, 0, UltraPrintPreviewThumbnailStates.Pages, 0, SpecialKeys.Shift | SpecialKeys.Ctrl),
						new PreviewThumbnailKeyActionMapping(Keys.PageDown, UltraPrintPreviewThumbnailAction.ScrollPageDown, 0, UltraPrintPreviewThumbnailStates.Pages, SpecialKeys.All, 0),
						new PreviewThumbnailKeyActionMapping(Keys.PageDown, UltraPrintPreviewThumbnailAction.ScrollToBottom, 0, UltraPrintPreviewThumbnailStates.Pages, 0, SpecialKeys.Shift | SpecialKeys.Ctrl),
						new PreviewThumbnailKeyActionMapping(Keys.Home, UltraPrintPreviewThumbnailAction.ScrollToTop, 0, UltraPrintPreviewThumbnailStates.Pages, 0, 0),
						new PreviewThumbnailKeyActionMapping(Keys.End, UltraPrintPreviewThumbnailAction.ScrollToBottom, 0, UltraPrintPreviewThumbnailStates.Pages, 0, 0),
						new PreviewThumbnailKeyActionMapping(Keys.Up, UltraPrintPreviewThumbnailAction.ScrollUp, 0, UltraPrintPreviewThumbnailStates.Pages, SpecialKeys.All, 0),
						new PreviewThumbnailKeyActionMapping(Keys.Up, UltraPrintPreviewThumbnailAction.ScrollToTop, 0, UltraPrintPreviewThumbnailStates.Pages, 0, SpecialKeys.Shift | SpecialKeys.Ctrl),
						new PreviewThumbnailKeyActionMapping(Keys.Down, UltraPrintPreviewThumbnailAction.ScrollDown, 0, UltraPrintPreviewThumbnailStates.Pages, SpecialKeys.All, 0),
						new PreviewThumbnailKeyActionMapping(Keys.Down, UltraPrintPreviewThumbnailAction.ScrollToBottom, 0, UltraPrintPreviewThumbnailStates.Pages, 0, SpecialKeys.Shift | SpecialKeys.Ctrl),
						new PreviewThumbnailKeyActionMapping(Keys.Left, UltraPrintPreviewThumbnailAction.ScrollToPreviousPage, 0, UltraPrintPreviewThumbnailStates.Pages, SpecialKeys.All, 0),
						new PreviewThumbnailKeyActionMapping(Keys.Right, UltraPrintPreviewThumbnailAction.ScrollToNextPage, 0, UltraPrintPreviewThumbnailStates.Pages, SpecialKeys.All, 0)
				};

			foreach ( PreviewThumbnailKeyActionMapping mapping in defaultMappings )
				this.Add( mapping );

		}

		#region Overridden Methods

		#region Index

		/// <summary>
		/// The <see cref="PreviewThumbnailKeyActionMapping"/> object at the given index.
		/// </summary>
		public PreviewThumbnailKeyActionMapping this[ int index ] 
		{ 
			get
			{
				this.VerifyMappingsAreLoaded();
				return (PreviewThumbnailKeyActionMapping)this.GetItem( index );				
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
		public new PreviewThumbnailKeyActionMappingEnumerator GetEnumerator() 
		{
			this.VerifyMappingsAreLoaded();
			return new PreviewThumbnailKeyActionMappingEnumerator(this);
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
		public bool IsActionAllowed( UltraPrintPreviewThumbnailAction actionCode, UltraPrintPreviewThumbnailStates currentState )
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
		public void CopyTo( PreviewThumbnailKeyActionMapping[] array, int index )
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
						new ActionStateMapping(UltraPrintPreviewThumbnailAction.ScrollPageUp, 0L, 1L),
						new ActionStateMapping(UltraPrintPreviewThumbnailAction.ScrollPageDown, 0L, 1L),
						new ActionStateMapping(UltraPrintPreviewThumbnailAction.ScrollToTop, 0L, 1L),
						new ActionStateMapping(UltraPrintPreviewThumbnailAction.ScrollToBottom, 0L, 1L),
						new ActionStateMapping(UltraPrintPreviewThumbnailAction.ScrollUp, 0L, 1L),
						new ActionStateMapping(UltraPrintPreviewThumbnailAction.ScrollDown, 0L, 1L),
						new ActionStateMapping(UltraPrintPreviewThumbnailAction.ScrollPageLeft, 0L, 1L),
						new ActionStateMapping(UltraPrintPreviewThumbnailAction.ScrollPageRight, 0L, 1L),
						new ActionStateMapping(UltraPrintPreviewThumbnailAction.ScrollToLeft, 0L, 1L),
						new ActionStateMapping(UltraPrintPreviewThumbnailAction.ScrollToRight, 0L, 1L),
						new ActionStateMapping(UltraPrintPreviewThumbnailAction.ScrollLeft, 0L, 1L),
						new ActionStateMapping(UltraPrintPreviewThumbnailAction.ScrollRight, 0L, 1L),
						new ActionStateMapping(UltraPrintPreviewThumbnailAction.ScrollToFirstPage, 0L, 3L),
						new ActionStateMapping(UltraPrintPreviewThumbnailAction.ScrollToLastPage, 0L, 5L),
						new ActionStateMapping(UltraPrintPreviewThumbnailAction.ScrollToPreviousPage, 0L, 3L),
						new ActionStateMapping(UltraPrintPreviewThumbnailAction.ScrollToNextPage, 0L, 5L),
						new ActionStateMapping(UltraPrintPreviewThumbnailAction.ZoomIn, 0L, 1L),
						new ActionStateMapping(UltraPrintPreviewThumbnailAction.ZoomOut, 0L, 1L)
					} );
		}

		#endregion CreateActionStateMappingCollection

		#endregion Overridden Methods 

		#region PreviewThumbnailKeyActionMappingEnumerator

		/// <summary>
		/// A type-safe enumerator object for the <see cref="PreviewThumbnailKeyActionMappingsCollection"/> collection.
		/// </summary>
		public class PreviewThumbnailKeyActionMappingEnumerator : DisposableObjectEnumeratorBase
		{
			/// <summary>
			/// Constructs a new <see cref="PreviewThumbnailKeyActionMappingEnumerator"/>.
			/// </summary>
			public PreviewThumbnailKeyActionMappingEnumerator( PreviewThumbnailKeyActionMappingsCollection mappings ) : base( mappings ) {}

			/// <summary>
			///  Gets the current <see cref="PreviewThumbnailKeyActionMapping"/> in the collection.
			/// </summary>
            public new PreviewThumbnailKeyActionMapping Current { get { return (PreviewThumbnailKeyActionMapping)((IEnumerator)this).Current; } }
		}
		#endregion PreviewThumbnailKeyActionMappingEnumerator

	}
}
