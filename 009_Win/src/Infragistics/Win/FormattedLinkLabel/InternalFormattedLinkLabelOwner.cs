/*
 * Connects one FormattedTextUIElement to the link-label owner interface. The base font, enabled
 * state, link support and GDI flags come from the element and its control. Link clicks become
 * LinkClickedEventArgs raised through the element, and visited state is looked up in the editor's
 * shared visited-link list.
 */
using System.Drawing;
using Infragistics;
using Infragistics.Win;
using Infragistics.Win.FormattedLinkLabel;

namespace Infragistics.Win.FormattedLinkLabel
{
    internal class InternalFormattedLinkLabelOwner : ParsedFormattedTextValue.LinkLabelOwnerAdapter
    {
		#region Constructor

		internal InternalFormattedLinkLabelOwner( FormattedTextUIElement formattedTextElem )
		{
			this.formattedTextElem = formattedTextElem;
		}

		#endregion // Constructor

		#region ResolveAppearance

		/// <summary>
		/// With no context, the element's own appearance is applied first, and any font properties
		/// still unresolved are asked of the parent element. XOR with prevFlags clears the pending
		/// font bits, and XOR with fontFlags restores those the parent left unresolved. For
		/// example, with Bold and Italic pending, a parent that resolves Bold leaves Italic
		/// pending. In other contexts, a custom appearance is applied only for a non-empty role.
		/// </summary>
		public override void ResolveAppearance( ref AppearanceData appData, ref ResolveAppearanceContext info )
		{
			if ( ResolveAppearanceContext.Context.None == info.context )
			{
				formattedTextElem.InitAppearanceInternal( ref appData, ref info.flags );

				AppearancePropFlags fontFlags = (AppearancePropFlags.FontData & info.flags);

				// Retain font appearance properties which haven't been resolved.
				if ( AppearancePropFlags.Empty != fontFlags )
				{
					UIElement parent = this.formattedTextElem.Parent;

					if ( null != parent )
					{
						AppearancePropFlags prevFlags = fontFlags;
						parent.ResolveParentAppearance( ref appData, ref fontFlags );
						info.flags = ( info.flags ^ prevFlags ) ^ fontFlags;
					}
				}
			}
			else
			{
				string role;
				string componentRole;
				Infragistics.Win.AppStyling.RoleState roleState;
				info.GetResolveInfo( out role, out componentRole, out roleState );
				
				if ( null != role && role.Length > 0 )
				{
					formattedTextElem.InitCustomAppearanceInternal( ref appData, ref info.flags, role );
				}
			}
		}

		#endregion // ResolveAppearance

		#region OnLinkClicked

		public override void OnLinkClicked( NodeAnchor node )
		{
			if ( this.AreLinksSupported )
			{
				// Raised only when links are supported; the anchor's text is passed with
				// GetText(true).
				LinkClickedEventArgs e = new LinkClickedEventArgs(node.HRef, node.GetText(true), null);

				formattedTextElem.OnLinkClickedInternal(e);
			}
		}

		#endregion // OnLinkClicked

		#region IsLinkVisited

		public override bool IsLinkVisited( NodeAnchor node )
		{
			return Infragistics.Win.FormattedLinkLabel.FormattedLinkEditor.VisitedLinks.IsLinkVisited(node.HRef);
		}

		#endregion // IsLinkVisited

		#region BaseFont

		public override Font BaseFont
		{
			get
			{
				return this.formattedTextElem.Control.Font;
			}
		}

		#endregion // BaseFont

		#region IsEnabled

		public override bool IsEnabled
		{
			get
			{
				return this.formattedTextElem.Enabled;
			}
		}

		#endregion // IsEnabled

		#region AreLinksSupported

		public override bool AreLinksSupported
		{
			get
			{
				return this.formattedTextElem.AreLinksSupported;
			}
		}

		#endregion // AreLinksSupported

		#region FormattedTextElem

		public FormattedTextUIElement FormattedTextElem
		{
			get
			{
				return this.formattedTextElem;
			}
		}
		#endregion // FormattedTextElem

		#region GdiDrawStringFlags

		public override GdiDrawStringFlags GdiDrawStringFlags
		{
			get
			{
				return null != this.formattedTextElem ?
					this.formattedTextElem.GdiDrawStringFlags : DrawUtility.GetGdiDrawStringFlags( (UIElement)this.formattedTextElem );
			}
		}

		#endregion // GdiDrawStringFlags

		#region WrapText

		public override Infragistics.Win.DefaultableBoolean WrapText
		{
			get
			{
				return this.wrapText;
			}
		}
		#endregion // WrapText

		#region Private variables

		private FormattedTextUIElement formattedTextElem;
		/// <summary>
		/// Stays Default unless code in the same assembly sets it; WrapText returns it unchanged.
		/// </summary>
		internal DefaultableBoolean wrapText;
		#endregion // Private variables
	}
}
