using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Infragistics.Shared.Serialization;
using Infragistics.Shared;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTabs;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Utils = Infragistics.Win.Utilities;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Represents the collection of ribbon tabs, ribbon groups, and ribbon group tools for the control.
	/// </summary>
    public partial class Ribbon : SubObjectBase, ISerializable, IDeserializationCallback, IKeyTipContainer
    {
        #region RibbonTabMergeOrderComparer Class

        private class RibbonTabMergeOrderComparer : IComparer
        {
            #region Compare

            public int Compare(object x, object y)
            {
                RibbonTab xTab = x as RibbonTab;
                RibbonTab yTab = y as RibbonTab;
                return xTab.MergeOrderResolved.CompareTo(yTab.MergeOrderResolved);
            }
            #endregion //Compare

        }
        #endregion //RibbonTabMergeOrderComparer Class

        #region RibbonGroupAreaPagerButtonAccessibleObject

        public partial class RibbonGroupAreaPagerButtonAccessibleObject : RibbonPagerButtonAccessibleObject
        {
            /// <summary>
            /// Returns the RibbonTabPageUIElement for the ribbon.
            /// </summary>
            private RibbonTabPageUIElement RibbonTabPageUIElement
            {
                get
                {
                    if (!this.Ribbon.IsMinimized)
                        return this.Ribbon.GetRibbonElement(typeof(RibbonTabPageUIElement)) as RibbonTabPageUIElement;
                    else if (this.Ribbon.IsTabPageInView && this.Ribbon.ToolbarsManager != null)
                        return this.Ribbon.ToolbarsManager.GetUIElement(typeof(RibbonTabPageUIElement), this.Ribbon.SelectedTab) as RibbonTabPageUIElement;
                    return null;
                }
            }

            /// <summary>
            /// Returns the RibbonPagerButtonUIElement that corresponds to this scroll button.
            /// </summary>
            protected override RibbonPagerButtonUIElement RibbonPagerButtonUIElement
            {
                get
                {
                    RibbonTabPageUIElement ribbonTabPageUIElement = this.RibbonTabPageUIElement;

                    if (ribbonTabPageUIElement == null)
                        return null;

                    return ribbonTabPageUIElement.GetDescendant(typeof(RibbonPagerButtonUIElement), this.ScrollButton) as RibbonPagerButtonUIElement;
                }
            }

            /// <summary>
            /// Returns the parent AccessibleObject
            /// </summary>
            public override System.Windows.Forms.AccessibleObject Parent
            {
                get { return this.Ribbon.RibbonGroupAreaAccessibilityObject; }
            }
        }

        #endregion //RibbonGroupAreaPagerButtonAccessibleObject

        #region RibbonGroupAreaAccessibleObject

        /// <summary>
        /// Encapsulates the ribbon group area on the ribbon.
        /// </summary>
        public class RibbonGroupAreaAccessibleObject : Infragistics.Win.AccessibleObjectWrapper
        {
            #region Member Variables

            private Ribbon ribbon;

            #endregion //Member Variables

            #region Constructor

            /// <summary>
            /// Creates an instance of the RibbonGroupAreaAccessibleObject
            /// </summary>
            /// <param name="ribbon">The owning ribbon.</param>
            public RibbonGroupAreaAccessibleObject(Ribbon ribbon)
            {
                this.ribbon = ribbon;
            }

            #endregion //Constructor

            #region Base Class Overrides

            #region Bounds

            /// <summary>
            /// Gets the location and size of the accessible object.
            /// </summary>
            public override System.Drawing.Rectangle Bounds
            {
                get
                {
                    Rectangle bounds = Rectangle.Empty;

                    RibbonTabPageUIElement tabPageElement = this.RibbonTabPageUIElement;

                    if (tabPageElement != null)
                    {
                        bounds = tabPageElement.Rect;
                        bounds = tabPageElement.Control.RectangleToScreen(bounds);
                    }
                    else
                    {
                        Control ctl = ribbon.RibbonContainer;

                        if (ctl == null)
                            return Rectangle.Empty;

                        bounds = ctl.RectangleToScreen(bounds);
                    }


                    return bounds;
                }
            }

            #endregion //Bounds

            #region GetChild

            /// <summary>
            /// Returns the accessible child corresponding to the specified index.
            /// </summary>
            /// <param name="index">Child index.</param>
            /// <returns>Accessible child.</returns>
            public override AccessibleObject GetChild(int index)
            {
                if (this.ribbon.SelectedTab != null)
                {
                    int count = this.ribbon.SelectedTab.Groups.Count;
                    if (index < count)
                    {
                        RibbonGroup grp = this.ribbon.SelectedTab.Groups[index];

                        if (grp.Layout.IsCollapsed)
                            return grp.RibbonGroupButtonAccessiblilityObject;

                        return grp.RibbonGroupAccessiblilityObject;
                    }

                    index -= count;
                }

                if (index == 0)
                    return this.ribbon.RibbonGroupAreaPagerButtonLeftAccessibilityObject;

                index--;
                if (index == 0)
                    return this.ribbon.RibbonGroupAreaPagerButtonRightAccessibilityObject;

                return null;
            }

            #endregion //GetChild

            #region GetChildCount


            /// <summary>
            /// Returns the number of children.
            /// </summary>
            /// <returns>Child count.</returns>
            public override int GetChildCount()
            {
                int count = 0;

                if (this.ribbon.SelectedTab != null)
                    count += this.ribbon.SelectedTab.Groups.Count;

                count += 2;

                return count;
            }
            #endregion //GetChildCount

            #region GetMarshallingControl

            /// <summary>
            /// Returns the control to use to marshall operations to the main thead.
            /// </summary>
            /// <returns>Control or null. Cannot return a disposed control.</returns>
            protected override Control GetMarshallingControl()
            {
                UltraToolbarsManager tm = this.ribbon.ToolbarsManager;

                if (tm == null)
                    return null;

                return tm.DockWithinContainer;
            }
            #endregion //GetMarshallingControl

            #region Name

            /// <summary>
            /// Gets and sets the object name.
            /// </summary>
			public override string Name
            {
                get
                {
                    string baseName = base.Name;

                    if (baseName != null && baseName.Length > 0)
                        return baseName;

                    if (this.ribbon.SelectedTab != null)
                        return this.ribbon.SelectedTab.Caption;

                    return SR.GetString("AccessibleName_RibbonGroupArea");
                }
                set { base.Name = value; }
            }

            #endregion //Name

            #region Navigate

            /// <summary>
            /// Returns an accessible object corresponding to the specified navigation direction.
            /// </summary>
            /// <param name="navdir">AccessibleNavigation enum.</param>
            /// <returns>IAccessible or null if does not exist.</returns>
            public override AccessibleObject Navigate(System.Windows.Forms.AccessibleNavigation navdir)
            {
                switch (navdir)
                {
                    case AccessibleNavigation.FirstChild:
                        return this.GetChild(0);

                    case AccessibleNavigation.LastChild:
                        int count = this.GetChildCount() - 1;
                        return this.GetChild(count);

                    case AccessibleNavigation.Up:
                    case AccessibleNavigation.Down:
                    case AccessibleNavigation.Left:
                    case AccessibleNavigation.Right:
                    case AccessibleNavigation.Next:
                    case AccessibleNavigation.Previous:
                        return this.ribbon.Navigate(RibbonAccessibleChildItem.LowerRibbon, navdir);

                    default:
                        return null;
                }
            }
            #endregion //Navigate

            #region Parent

            /// <summary>
            /// Gets the parent accessibile object.
            /// </summary>
            public override AccessibleObject Parent
            {
                get { return this.ribbon.AccessibilityObject; }
            }

            #endregion //Parent

            #region Role

            /// <summary>
            /// Returns the accessibitlity role
            /// </summary>
            public override AccessibleRole Role
            {
                get { return AccessibleRole.PropertyPage; }
            }

            #endregion //Role

            #region State

            /// <summary>
            /// Returns the accessibitlity state
            /// </summary>
            public override AccessibleStates State
            {
                get
                {
                    AccessibleStates state = AccessibleStates.None;


                    if (this.RibbonTabPageUIElement == null)
                        state |= AccessibleStates.Invisible;

                    return state;
                }
            }

            #endregion // State

            #endregion //Base Class Overrides

            #region Private Properties

            private RibbonTabPageUIElement RibbonTabPageUIElement
            {
                get
                {
                    if (this.ribbon.IsMinimized == false)
                        return this.ribbon.GetRibbonElement(typeof(RibbonTabPageUIElement)) as RibbonTabPageUIElement;

                    if (this.ribbon.IsTabPageInView && this.ribbon.ToolbarsManager != null)
                        return this.ribbon.ToolbarsManager.GetUIElement(typeof(RibbonTabPageUIElement), this.ribbon.SelectedTab) as RibbonTabPageUIElement;

                    return null;
                }
            }

            #endregion Private Properties
        }

        #endregion //RibbonGroupAreaAccessibleObject

        #region Enum: RibbonTabOperation

        /// <summary>
        /// Specifies the operation that is supported by a ribbon tab.
        /// </summary>
        private enum RibbonTabOperation
        {
            /// <summary>
            /// Specifies that the ribbon tab supports the File or System menu.
            /// </summary>
            FileOrSystemMenu,

            /// <summary>
            /// Specifies that the ribbon tab supports the top Qat tool.
            /// </summary>
            TopQatTool,

            /// <summary>
            /// Specifies that the ribbon tab supports the selected tab.
            /// </summary>
            SelectedTab,

            /// <summary>
            /// Specifies that the ribbon tab supports the the group on the selected tab.
            /// </summary>
            GroupOnSelectedTab,

            /// <summary>
            /// Specifies that the ribbon tab supports the the ribbon group tool.
            /// </summary>
            RibbonGroupTool,

            /// <summary>
            /// Specifies that the ribbon tab supports the dialog box launcher in the group.
            /// </summary>
            DialogBoxLauncherInGroup,

            /// <summary>
            /// Specifies that the ribbon tab supports the bottom QAT tool.
            /// </summary>
            BottomQatTool,

            /// <summary>
            /// Specifies that the ribbon tab supports the ribbon tab item tool.
            /// </summary>
            TabItemTool,
        }

        #endregion // RibbonTabOperation

        #region RibbonAccessibleObjectContext

        /// <summary>
        /// Specifies the context of the ribbon accessible object.
        /// </summary>
        public enum RibbonAccessibleObjectContext
        {
            /// <summary>
            /// Specifies that the accessible object is the caption area.
            /// </summary>
            CaptionArea,

            /// <summary>
            /// Specifies that the accessible object is a caption button.
            /// </summary>
            CaptionButton,

            /// <summary>
            /// Specifies that the accessible object is the tab item area.
            /// </summary>
            TabItemArea,

            /// <summary>
            /// Specifies that the accessible object is the group area.
            /// </summary>
            GroupArea,

            /// <summary>
            /// Specifies that the accessible object is a pager button of the tab item area.
            /// </summary>
            TabItemAreaPagerButton,

            /// <summary>
            /// Specifies that the accessible object is a pager button of the group area.
            /// </summary>
            GroupAreaPagerButton,

            /// <summary>
            /// Specifies that the accessible object is the group dialog box launcher.
            /// </summary>
            DialogBoxLauncher,

            /// <summary>
            /// Specifies that the accessible object is a ribbon group.
            /// </summary>
            RibbonGroup,

            /// <summary>
            /// Specifies that the accessible object is a ribbon group button.
            /// </summary>
            RibbonGroupButton
        }

        #endregion // RibbonAccessibleObjectContext

        #region AppearanceIds [not public]
        private enum AppearanceIds
        {
            RibbonArea,
            TabArea,
            CaptionArea,
            CaptionAreaActive,
        }
        #endregion //AppearanceIds [not public]	

        #region RibbonMetricsFlags [not public]
        [Flags]
        internal enum RibbonMetricsFlags
        {
            AppStyling = 1,
            StyleChanged = 33554434,
            ImageSize = 4,
            ToolbarManagerAppearanceFont = 8,
            RibbonGroupToolAppearanceFont = 16,
            ApplicationMenuVisibility = 32,
            ApplicationMenuButtonSize = 64,
            TabFontChanged = 128,
            GroupBorderStyle = 33554691,
            TabStyleChanged = 33554946,
            GroupCaptionAppearance = 1024,
            RibbonContainerResized = 2048,
            RibbonMinimizedChanged = 4096,
            RibbonCaptionChanged = 1056768,
            QatLocationChanged = 16384,
            QatSizeChanged = 36177934,
            DockWithinContainer = 1048576,
            UserPreferenceChanged = 2097152,
            MdiChildMaximizedState = 4194304,
            ContextualTabGroupVisibility = 8388608,
            TabVisibility = 16777216,
            RibbonVisibility = 33554432,
            AllMetrics = -1,
            TabStyle = 33554434,
            MinTabWidth = 33554434,
            DefaultGroupCaptionSize = 35652623,
            TabItemAreaHeight = 132,
            DialogBoxLauncherStyle = 33554434,
            DialogBoxLauncherSize = 33554434,
            CaptionAreaHeight = 49834222,
            GroupToolAreaHeight = 2097180,
            MaxAvailableTabAreaSize = 23074848,
            TabAreaHeight = 52434847,
            RibbonHeight = 49836031,
            TabPageBorderStyle = 33554946,
            TabItemAreaHorizontalInset = 33554946,
            TabPageVerticalOverlap = 33554946,
            TabPageHeight = 35653407,
            FormCaptionButtonStyle = 33554434,
            DefaultGroupCaptionHeightWithBorders = 35652879,
            CollapsedRibbonGroupButtonStyle = 33554434,
            QatBottomAreaBorderStyle = 33554434,
            QatBottomAreaHeight = 36194318,
            QatBottomAreaWidthAvailable = 33556482,
            QatTopAreaWidthAvailable = 45615150,
            ContextualTabGroupCaptionVisibility = 23074848,
            QatCustomizeToolWidth = 33554434,
            MinimumTabItemExtent = 50331650,
            AutoCollapseState = 2048,
            TabItemToolbarAvailableWidth = 16779488,
        }
        #endregion //RibbonMetricsFlags [not public]

        #region TabManagerChangeType [not public]
        [Flags]
        internal enum TabManagerChangeType
        {
            None = 0,
            Collection = 1,
            AllMetrics = 2,
            Invalidate = 4,
            Font = 8,
        }
        #endregion //TabManagerChangeType [not public]
    }
}
