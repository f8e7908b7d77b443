/*
 * Holds the state of one appearance resolution for formatted link label text: the owner, the base
 * font, optional UI state taken from a formatted text element, the properties still to resolve,
 * and a link context. Every constructor path ends in the three-argument one, which rejects a null
 * owner and starts with AllRender flags and the None context. ResolveDefaultForeColor supplies the
 * fore color and clears its flag. GetResolveInfo turns the context into an editor area, role name
 * and role state. Being a struct, changes to flags or context made on a copy do not reach the
 * original.
 */
using System;
using System.Drawing;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.FormattedLinkLabel
{
    internal struct ResolveAppearanceContext
    {
        /// <summary>
        /// A set bit marks a property that still needs a value; ResolveDefaultForeColor clears the
        /// ForeColor bit once it has supplied one.
        /// </summary>
        internal AppearancePropFlags flags;
        private Font baseFont;
        private IFormattedLinkLabelOwner owner;
        private FormattedTextUIStateInfo uiStateInfo;

        internal Context context;

        #region Constructors

        /// <summary>
        /// The chained constructor runs first and sets uiStateInfo to null, so the element's UI
        /// state is assigned afterwards in this body.
        /// </summary>
        internal ResolveAppearanceContext(FormattedTextUIElement formattedTextElem) : this( formattedTextElem.LinkLabelOwner )
        {
            uiStateInfo = formattedTextElem.UIStateInfo;
        }

        /// <summary>
        /// owner.BaseFont is read here, before the null check in the three-argument constructor
        /// runs.
        /// </summary>
        internal ResolveAppearanceContext(IFormattedLinkLabelOwner owner) : this(owner, owner.BaseFont)
        {
        }

        internal ResolveAppearanceContext(IFormattedLinkLabelOwner owner, Font baseFont)
        {
            if (owner == null)
                throw new ArgumentNullException();

            this.owner = owner;
            this.baseFont = baseFont;

            this.flags = AppearancePropFlags.AllRender;
            this.context = Context.None;
            this.uiStateInfo = null;
        }
        #endregion //Constructors

        #region ResolveDefaultForeColor

        /// <summary>
        /// Example: with the ForeColor bit set and Red passed, appData gets Red and the bit is
        /// cleared, so a later call with Blue leaves Red. Color.Empty, or a cleared bit, changes
        /// nothing. The XOR clears the bit only because the test has just shown it is set.
        /// </summary>
        internal void ResolveDefaultForeColor(ref AppearanceData appData, Color foreColor)
        {
            if ( ((long)AppearancePropFlags.ForeColor & (long)this.flags) != 0 &&
                 foreColor != Color.Empty )
            {
                appData.ForeColor = foreColor;
                this.flags ^= AppearancePropFlags.ForeColor;
            }
        }
        #endregion //ResolveDefaultForeColor

        #region Internal Properties

            #region UIStateInfo

        internal FormattedTextUIStateInfo UIStateInfo
        {
            get { return this.uiStateInfo; }
        }
            #endregion //UIStateInfo

            #region BaseFont

        internal Font BaseFont
        {
            get { return this.baseFont; }
        }
            #endregion //BaseFont

            #region Owner

        internal IFormattedLinkLabelOwner Owner
        {
            get { return this.owner; }
        }
            #endregion //Owner

        #endregion // Internal Properties

        // helper that returns info for resolving body properties
        // into resolveProps.
        //
        internal void GetResolveInfo(
            out string customEditorArea,
            out string roleName,
            out RoleState roleState )
        {
            // Presetting every output makes None, and any context not listed, return null strings
            // and the Normal state.
            customEditorArea    = null;
            roleName            = null;
            roleState           = RoleState.Normal;

            switch ( this.context )
            {
                case Context.None:
                break;

                // Every link context uses the role name "Link"; only the editor area and the role
                // state differ between them.
                case Context.Link:
                    customEditorArea    = "Link";
                    roleName            = "Link";
                    roleState           = RoleState.Normal;
                break;

                case Context.LinkHovered:
                    customEditorArea    = "HotTrackedLink";
                    roleName            = "Link";
                    roleState           = RoleState.HotTracked;
                break;

                case Context.LinkActive:
                    customEditorArea    = "ActiveLink";
                    roleName            = "Link";
                    roleState           = RoleState.Pressed;
                break;

                case Context.LinkVisited:
                    customEditorArea    = "VisitedLink";
                    roleName            = "Link";
                    roleState           = RoleState.VisitedLink; // use a new role state for visited link
                break;
            }
        }

        internal enum Context
        {
            None,
            Link,
            LinkHovered,
            LinkActive,
            LinkVisited,
        }

        // Bits carried in the flags beside the appearance properties; they use bit 0x200,
        // which no AppearancePropFlags value takes.
        internal enum SpecialFlags
        {
            PrefixElementChainAppearanceOrigin = 0x200,
        }
    }

}
