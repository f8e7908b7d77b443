using System;using System.Drawing;using Infragistics.Win;using System.Windows.Forms;using System.Diagnostics;using System.Collections;using System.ComponentModel;namespace Infragistics.Win.UltraWinToolbars{public class PopupToolUIElement:ToolUIElement,IPopupElement{private bool mouseDownSinceLastClick;private bool ignoreNextClick;private bool isMouseOver;private DateTime lastClickProcessedTime=DateTime.MinValue;internal PopupToolUIElement(UIElement parent,ToolBase popupTool)
: base(parent,popupTool)
{if(!popupTool.OwnerIsToolbarInternal&&popupTool.OwnerIsRibbonGroup){}}public override Border3DSide BorderSides
{get
{UltraToolbarsManager manager=this.ToolbarsManager;if(manager==null)
return 0;if(manager.CustomizingTool(this.Tool))
return Border3DSide.All;if(this.Tool is SystemMenuTool)
return 0;return base.BorderSides;}}public override UIElementBorderStyle BorderStyle
{get
{if(this.Tool is SystemMenuTool)
return UIElementBorderStyle.None;UltraToolbarsManager manager=this.ToolbarsManager;if(manager==null)
return UIElementBorderStyle.Default;if(this.ToolbarsManager.StyleResolved==ToolbarStyle.ScenicRibbon&&Utilities.IsHighContrast)
return UIElementBorderStyle.Solid;PopupToolBase popupTool=this.Tool.PopupTool;if(popupTool!=null&&popupTool.IsOpen){if(manager.IsNonOffice2000Style)
return UIElementBorderStyle.Solid;else
return UIElementBorderStyle.InsetSoft;}return base.BorderStyle;}}protected override bool ClipSelf
{get
{Corners corners=this.CalculateRoundCorners();if(corners!=Corners.None)
return true;return base.ClipSelf;}}protected override void DrawBackColor(ref UIElementDrawParams drawParams)
{base.DrawBackColor(ref drawParams);PopupToolBase popup=this.Tool.PopupTool;if(popup!=null&&popup.ButtonStyle==UIElementButtonStyle.WindowsVistaToolbarButton){UIElementButtonState state=ButtonState;bool popupActive=popup.IsOpen||popup.IsOpening;bool hasDown=(state&UIElementButtonState.MouseDown)==UIElementButtonState.MouseDown;bool segment=popup.DropDownArrowStyle==DropDownArrowStyle.SegmentedStateButton;bool segmentDown=segment&&popup.Checked;if(!popupActive)
DrawUtility.DrawWindowsVistaToolbarButtonOverlay(ref drawParams,this.Enabled,hasDown,segment,segmentDown,this.IsMouseOver);}if(drawParams.AppearanceData.BackColor.A==255){if(popup.ButtonStyle==UIElementButtonStyle.Office2007RibbonButton||popup.ButtonStyle==UIElementButtonStyle.ScenicRibbonButton){if(popup.EnabledResolved&&!this.IsInButtonGroup&&!Infragistics.Win.Utilities.IsHighContrast){Color color=Color.Empty;switch(popup.DropDownArrowStyleResolved){case DropDownArrowStyle.None:case DropDownArrowStyle.Standard:bool isDown=(this.ButtonState&UIElementButtonState.StateButtonDown)==UIElementButtonState.StateButtonDown;if(isDown)color=Infragistics.Win.Office2007ColorTable.Colors.ButtonCheckedGlow;else if(popup.DrawAsActive)color=Infragistics.Win.Office2007ColorTable.Colors.ButtonHighlightGlow;break;}if(color.IsEmpty)
return;DrawUtility.DrawGlowGradient(this.Rect,GlowOrientation.Bottom,drawParams.Graphics,color,ToolBase.OuterGlowColor,50,0,100);}}}if(popup!=null&&popup.ButtonStyle==UIElementButtonStyle.ScenicRibbonButton&&!popup.IsSegmentedDropDownArrowStyle&&popup.IsOpen)
ButtonToolUIElement.DrawScenicRibbonPressedShadow(ref drawParams,this.Rect);}protected override void DrawBorders(ref UIElementDrawParams drawParams)
{if(this.ToolbarsManager!=null&&this.ToolbarsManager.StyleResolved==ToolbarStyle.ScenicRibbon&&Infragistics.Win.Utilities.IsHighContrast){base.DrawBorders(ref drawParams);return;}UIElementButtonStyle style=this.Tool.ButtonStyle;if(style==UIElementButtonStyle.Office2007RibbonButton||style==UIElementButtonStyle.ScenicRibbonButton){if(this.ShouldDrawRoundedBorders(true)){Corners corners=this.CalculateRoundCorners();if(style==UIElementButtonStyle.ScenicRibbonButton)
DrawUtility.DrawScenicRibbonButtonBorders(ref drawParams,this.ButtonState,corners);else
DrawUtility.DrawOffice2007RibbonButtonBorders(ref drawParams,this.ButtonState,this.Tool.EnabledResolved,corners);}if(this.ShouldDrawGroupButtonSeparators){RibbonButtonGroupUIElement group=this.GetRibbonButtonGroupUIElement();if(group!=null){bool isFirst=this.Rect.Left==group.Rect.Left;bool isLast=this.Rect.Right==group.Rect.Right;Rectangle inside=this.RectInsideBorders;Graphics g=drawParams.Graphics;if(!isLast){Pen darkPen=drawParams.GetPen(DrawCache.PenType.Solid,Infragistics.Win.Office2007ColorTable.Colors.ButtonGroupSeparatorDark);Point darkFrom=new Point(inside.Right-1,inside.Top+1);Point darkTo=new Point(inside.Right-1,inside.Bottom-2);g.DrawLine(darkPen,darkFrom,darkTo);}const int LIGHT_LINE_OFFSET=1;bool set=group.HasOnlyButtons;int lightOffset=set?LIGHT_LINE_OFFSET:0;if(!isFirst){Pen lightPen=drawParams.GetPen(DrawCache.PenType.Solid,Infragistics.Win.Office2007ColorTable.Colors.ButtonGroupSeparatorLight);Point lightFrom=new Point(inside.Left+lightOffset,inside.Top+1);Point lightTo=new Point(inside.Left+lightOffset,inside.Bottom-2);g.DrawLine(lightPen,lightFrom,lightTo);}}}}else if(style==UIElementButtonStyle.WindowsVistaToolbarButton){if(this.ShouldDrawRoundedBorders(true)){Corners corners=this.CalculateRoundCorners();DrawUtility.DrawWindowsVistaToolbarButtonBorders(ref drawParams,corners);}}else{base.DrawBorders (ref drawParams);}}[EditorBrowsable(EditorBrowsableState.Never)]public override int GetNonClientHitTestCode(Point point)
{PopupToolBase popup=this.PopupTool;if(popup is SystemMenuTool&&popup.Owner is RibbonTabItemToolbar)
return 3;return (int)NonClientArea.Client;}protected override void InitAppearance(ref AppearanceData appearance,ref AppearancePropFlags requestedProps)
{UIElementButtonStyle style=this.Tool.ButtonStyle;if(style==UIElementButtonStyle.Office2007RibbonButton||style==UIElementButtonStyle.ScenicRibbonButton){object info=null;UIElementButtonType buttonType=UIElementButtonType.PushButton;UIElementButtonState state=this.ButtonState;switch(this.PopupTool.DropDownArrowStyleResolved){case DropDownArrowStyle.None:case DropDownArrowStyle.Standard:buttonType=UIElementButtonType.Toggle;if(style==UIElementButtonStyle.ScenicRibbonButton&&this.PopupTool.IsOpen)
state&=(~UIElementButtonState.MouseOver);break;case DropDownArrowStyle.Segmented:case DropDownArrowStyle.SegmentedStateButton:buttonType=UIElementButtonType.PushButton;break;}info=new ToolBase.ResolveAppearanceRibbonButtonInfo(buttonType,state);this.Tool.ResolveAppearance(false,ref appearance,ref requestedProps,this.Tool.DrawAsActive,false,info);}else if(this.PopupTool.DropDownArrowStyleResolved==DropDownArrowStyle.SegmentedStateButton)
{bool isOn=style==UIElementButtonStyle.WindowsVistaToolbarButton&&this.PopupTool.Checked;this.Tool.ResolveAppearance(ref appearance,ref requestedProps,this.Tool.DrawAsActive,isOn);}else{base.InitAppearance (ref appearance,ref requestedProps);}QuickAccessToolbar quickAccessTB=this.Tool.OwningToolbarBase as QuickAccessToolbar;if(quickAccessTB!=null&&quickAccessTB.Location==QuickAccessToolbarLocation.BelowRibbon)
{requestedProps&=~AppearancePropFlags.BackColor;}}protected override void OnAfterDraw(ref UIElementDrawParams drawParams)
{UltraToolbarsManager manager=this.ToolbarsManager;if(manager==null)
return;if(manager.CustomizingTool(this.Tool))
manager.DrawToolSelectionRect(this,ref drawParams,this.Tool);if(this.Tool!=null)
{this.Tool.DrawToolInsertionBar(this,ref drawParams);}}protected override void OnClick()
{this.DoClickProcessing();}protected override void OnDoubleClick(bool adjustableArea)
{base.OnDoubleClick (adjustableArea);this.DoClickProcessing();}protected override bool OnMouseDown(MouseEventArgs e,bool adjustableArea,ref UIElement captureMouseForElement)
{if(this.ToolbarsManager==null)
return true;this.ToolbarsManager.LeftButtonDownOnMenuItem=((e.Button&MouseButtons.Left)==MouseButtons.Left);this.mouseDownSinceLastClick=true;if(this.ToolbarsManager.Customizing)
return true;if((e.Button&MouseButtons.Left)==MouseButtons.Left&&this.PopupTool!=null){if(this.PopupTool.IsOpen){this.PopupTool.ClosePopup();if(this.ToolbarsManager.ActiveTool==this.Tool&&(this.Tool.OwnerIsToolbarInternal||this.Tool.OwnerIsRibbonGroup)){((UltraToolbarsDockArea)this.Control).IgnoreNextMouseClick=true;this.ignoreNextClick=true;}}else{if(this.ToolbarsManager.ActiveTool!=this.Tool)
this.ToolbarsManager.InternalSetActiveTool(this.Tool,true,true,true);if(this.ToolbarsManager.ActiveTool==this.Tool){this.DropDownPopupMenu(false,true,true);if(this.Tool.OwnerIsToolbarInternal||this.Tool.OwnerIsRibbonGroup){((UltraToolbarsDockArea)this.Control).IgnoreNextMouseClick=true;this.ignoreNextClick=true;}}}}return (e.Button&MouseButtons.Right)==MouseButtons.Right&&base.OnMouseDown(e,adjustableArea,ref captureMouseForElement);}protected override void OnMouseHover()
{if(this.Tool!=null&&this.Tool.ShouldDisplayToolTip){this.ToolbarsManager.ImmediateToolTipDisplayMode=true;this.Tool.DisplayToolTip();}}protected override void OnMouseLeave()
{this.isMouseOver=false;if(this.ToolbarsManager==null||this.ToolbarsManager.Customizing)
return;this.Tool.HideToolTip();this.ToolbarsManager.ImmediateToolTipDisplayMode=false;base.OnMouseLeave ();}protected override void OnMouseEnter()
{this.isMouseOver=true;if(this.ToolbarsManager.Customizing)
return;if(this.ToolbarsManager.ToolBeingEdited!=null&&!this.ToolbarsManager.CanHotTrackWhileInEditMode)
return;if(this.Tool.OwnerIsToolbarInternal&&this.Tool.OwningToolbarInternal.Equals(this.ToolbarsManager.ToolbarWithCapture)){this.ToolbarsManager.AllowToolbarCaptureRelease=false;bool dropDown=false;try{this.Tool.OwningToolbarInternal.CancelPendingSubmenuDropDowns();if(this.Tool.OwningToolbarInternal.QuickCustomizeTool!=null&&this.Tool.OwningToolbarInternal.QuickCustomizeTool.IsOpen){this.Tool.OwningToolbarInternal.QuickCustomizeTool.MenuAgent.CloseDropDown(true);dropDown=true;}else
this.Tool.OwningToolbarInternal.CloseOpenSubmenuTools(this.Tool);}finally{this.ToolbarsManager.AllowToolbarCaptureRelease=true;}if(this.Tool.OwningToolbarInternal.AutoDropDownMode){if(this.PopupTool!=null&&this.PopupTool.IsMenuAgentCreated)
this.ToolbarsManager.DropdownCloseupManager.CancelPendingCloseup(this.PopupTool.MenuAgent);if(this.PopupTool==null||!this.PopupTool.IsOpen)
this.DropDownPopupMenu(dropDown,false,true);}}base.OnMouseEnter ();}protected override void OnMouseMove(MouseEventArgs e)
{UltraToolbarsManager manager=this.ToolbarsManager;if(manager==null)
return;if(manager.Customizing)
return;if(this.Tool!=null)
this.Tool.DisplayToolTip();base.OnMouseMove(e);}protected override bool OnMouseUp(MouseEventArgs e)
{if(this.Rect.Contains(new Point(e.X,e.Y)))
this.DoClickProcessing();return base.OnMouseUp(e);}public override Region Region
{get
{Corners corners=this.CalculateRoundCorners();if(corners!=Corners.None)
return DrawUtility.CreateBorderRegion(this.Rect,UIElementBorderStyle.Rounded1,corners);return base.Region;}}protected override bool WantsMouseHoverNotification
{get
{UltraToolbarsManager manager=this.ToolbarsManager;if(manager==null||manager.Customizing)
return false;return this.PopupTool!=null&&this.PopupTool.ShouldDisplayToolTip;}}void IPopupElement.ShowDropdown(bool delay)
{this.DropDownPopupMenu(delay,true,!this.ToolbarsManager.Customizing);}protected override void PositionChildElements()
{UltraToolbarsManager manager=this.ToolbarsManager;if(manager==null){this.ChildElements.Clear();return;}PopupToolBase popupTool=this.PopupTool;if(popupTool==null)
return;bool hasDropDown=popupTool.DisplayDropDownArrow;bool hasDropDownSegmented=hasDropDown&&popupTool.DisplayDropDownArrowSegmented;ToolBase tool=this.Tool;bool largeButton=tool.IsLargeRibbonTool;Rectangle contentRect=((tool.DrawAsActive||hasDropDownSegmented||tool.PopupTool.IsOpen)?this.Rect:this.RectInsideBorders);Rectangle textElementRect=Rectangle.Empty;Rectangle arrowRect=Rectangle.Empty;Rectangle buttonRect=Rectangle.Empty;Rectangle dropDownRect=Rectangle.Empty;Size arrowSize=Size.Empty;UIElementsCollection childElements=this.ChildElements;this.childElementsCollection=null;TextUIElement textElement=null;ArrowUIElement arrowElement=null;ButtonToolUIElement buttonElement=null;PopupToolDropDownButtonUIElement dropDownButtonElement=null;bool vertical=tool.IsVertical;if(!hasDropDownSegmented&&!tool.InstanceDisplaysImage&&tool.InstanceDisplaysText){textElement=(TextUIElement)UIElement.ExtractExistingElement(childElements,typeof(TextUIElement),true);if(textElement==null)
textElement=new TextUIElement(this,tool.CaptionResolved);else
textElement.Text=tool.CaptionResolved;textElement.HotkeyPrefix=tool.HotkeyPrefix;textElement.Vertical=vertical;textElement.MultiLine=true;if(hasDropDown){ArrowUIElement.ArrowOrientation orientation;if(vertical)
orientation=ArrowUIElement.ArrowOrientation.Left;else
orientation=ArrowUIElement.ArrowOrientation.Down;arrowElement=(ArrowUIElement)UIElement.ExtractExistingElement(childElements,typeof(ArrowUIElement),true);if(arrowElement==null)
arrowElement=new ArrowUIElement(this,this.ToolbarsManager,orientation,popupTool.ArrowSize);else
arrowElement.Initialize(orientation,popupTool.ArrowSize);arrowSize=arrowElement.Image.Size;if(vertical){textElementRect=contentRect;textElementRect.Height-=arrowSize.Width;arrowRect=contentRect;arrowRect.Width=arrowSize.Width;arrowRect.Height=arrowSize.Height;arrowRect.Y+=textElementRect.Height-4-1;arrowRect.X+=(contentRect.Width-arrowRect.Width)/2;}else{textElementRect=contentRect;textElementRect.Width-=arrowSize.Width;arrowRect=contentRect;arrowRect.Height=arrowSize.Height;arrowRect.Width=arrowSize.Width;arrowRect.X+=textElementRect.Width-4-1;arrowRect.Y+=(contentRect.Height-arrowRect.Height)/2;}}else{textElementRect=contentRect;}}else{bool isPressed=tool.IsPressed;buttonElement=(ButtonToolUIElement)UIElement.ExtractExistingElement(childElements,typeof(ButtonToolUIElement),true);if(buttonElement==null)
buttonElement=new ButtonToolUIElement(this,tool,UIElementButtonType.PushButton);else if(buttonElement.IsMouseDownAndOver){isPressed=true;buttonElement.InitializeElement(tool);buttonElement.ButtonType=UIElementButtonType.PushButton;}else{buttonElement.InitializeElement(tool);buttonElement.ButtonType=UIElementButtonType.PushButton;}if(tool is SystemMenuTool)
buttonElement.Style=UIElementButtonStyle.Flat;if(popupTool.DropDownArrowStyleResolved==DropDownArrowStyle.SegmentedStateButton){buttonElement.InitializeCheckState(popupTool.Checked);buttonElement.ButtonType=UIElementButtonType.Toggle;}else{buttonElement.InitializeCheckState(false);buttonElement.ButtonType=UIElementButtonType.PushButton;}buttonElement.MultiLine=true;buttonRect=contentRect;if(hasDropDown){dropDownButtonElement=(PopupToolDropDownButtonUIElement)UIElement.ExtractExistingElement(childElements,typeof(PopupToolDropDownButtonUIElement),true);if(dropDownButtonElement==null)
dropDownButtonElement=new PopupToolDropDownButtonUIElement(this,tool);else
dropDownButtonElement.InitializeElement(tool);arrowSize=manager.GetArrowBitmap(ArrowUIElement.ArrowOrientation.Down,popupTool.ArrowSize).Size;dropDownRect=contentRect;if(!largeButton){dropDownRect.Width=arrowSize.Width+4;dropDownRect.X=contentRect.Right-dropDownRect.Width;buttonRect.Width-=dropDownRect.Width;}else{UIElementBorderWidths borders=DrawUtility.CalculateButtonBorderWidths(tool.ButtonStyle,UIElementButtonState.Normal,this.BorderSides,this,true);Size buttonImageSize=tool.ImageSizeResolved;int heightForImageAndPadding=buttonImageSize.Height+4+borders.Top+borders.Bottom;int heightForButtonText=tool.LargeRibbonButtonTextInfo.TotalTextSize.Height+2+borders.Left+borders.Right;int difference=contentRect.Height-(heightForImageAndPadding+heightForButtonText);dropDownRect.Height=contentRect.Height-(heightForImageAndPadding);if(difference>0)
dropDownRect.Height-=(difference/2);dropDownRect.Y=contentRect.Bottom-dropDownRect.Height;buttonRect.Height-=dropDownRect.Height;}if(manager.IsNonOffice2000Style){if(tool.IsLargeRibbonTool)
buttonRect.Height+=1;else
buttonRect.Width+=1;}}bool displayText=tool.InstanceDisplaysText&&!(largeButton&&hasDropDown);buttonElement.UseTextPlacement=displayText;if(displayText){buttonElement.Text=tool.CaptionResolved;buttonElement.TextPlacement=tool.CaptionPlacement;buttonElement.HotkeyPrefix=tool.HotkeyPrefix;buttonElement.Vertical=vertical;buttonElement.ImageAndTextElement.TranslateAlignments=buttonElement.Vertical;}else{buttonElement.Text=null;}buttonElement.Image=null;if(tool.InstanceDisplaysImage){AppearanceData dummyImageData=new AppearanceData();AppearancePropFlags dummyAlphaFlags=AppearancePropFlags.BackColorAlpha | AppearancePropFlags.AlphaLevel;Image image=null;tool.ResolveAppearance(ref dummyImageData,ref dummyAlphaFlags,tool.DrawAsActive,isPressed);if(dummyImageData.Image!=null)
image=dummyImageData.GetImage(tool.ImageList);if(image==null&&!tool.InstanceDisplaysText)image=tool.DefaultImage;if(image!=null){buttonElement.Image=image;if(tool is SystemMenuTool)
buttonElement.ImagePadding=Size.Empty;else if(tool.OwnerIsRibbonGroup)buttonElement.ImagePadding=new Size(1,2);else buttonElement.ImagePadding=new Size(2,2);if(tool is SystemMenuTool)
buttonElement.ScaleImage=ScaleImage.Never;else{buttonElement.ScaledImageSize=tool.ImageSizeResolved;buttonElement.ScaleImage=(manager.ShouldScaleImage(image.Size,buttonElement.ScaledImageSize)?ScaleImage.OnlyWhenNeeded:ScaleImage.Never);}if(tool.EnabledResolved){buttonElement.ReserveShadowSpace=(manager.ShouldToolImagesReserveShadowSpace && !(tool is SystemMenuTool));buttonElement.ShadowImage=(buttonElement.ReserveShadowSpace&&(popupTool.IsOpen||popupTool.DrawAsActive));}else{buttonElement.ReserveShadowSpace=false;buttonElement.ShadowImage=false;}buttonElement.ImageAndTextElement.ImageElement.ColorMaps=tool.GetColorRemapTable(dummyImageData.Image,true,false);}}}if(textElement!=null)textElement.Rect=textElementRect;if(arrowElement!=null)arrowElement.Rect=arrowRect;if(buttonElement!=null)buttonElement.Rect=buttonRect;if(dropDownButtonElement!=null)dropDownButtonElement.Rect=dropDownRect;if(textElement!=null)this.ChildElements.Add(textElement);if(arrowElement!=null)this.ChildElements.Add(arrowElement);if(buttonElement!=null)this.ChildElements.Add(buttonElement);if(dropDownButtonElement!=null)this.ChildElements.Add(dropDownButtonElement);if(popupTool.IsOpen){Control control=this.Control;if(control==null||control.IsDisposed||control.Disposing)
return;Rectangle menuExclusionRect=control.RectangleToScreen(this.Rect);if(popupTool.OverlapMenuBorders)
menuExclusionRect=GetMenuDropDownExclusionRect(menuExclusionRect,this.GetMenuDropDownPosition());popupTool.RepositionDropDown(this.GetMenuDropDownPoint(),menuExclusionRect);}}public PopupToolBase PopupTool
{get{return this.Tool.PopupTool;}}private UIElementButtonState ButtonState
{get
{UIElementButtonState state=UIElementButtonState.Normal;PopupToolBase popup=this.PopupTool;if(popup!=null){switch(popup.DropDownArrowStyleResolved){case DropDownArrowStyle.None:case DropDownArrowStyle.Standard:if(popup.IsOpen||popup.IsOpening)
state|=UIElementButtonState.StateButtonDown;break;case DropDownArrowStyle.Segmented:case DropDownArrowStyle.SegmentedStateButton:break;}if(popup.DrawAsActive||popup.IsOpen||popup.IsOpening)
state|=UIElementButtonState.MouseOver;}return state;}}internal bool IsMouseOver
{get{return this.isMouseOver;}}private bool IsInButtonGroup
{get
{RibbonButtonGroupUIElement group=this.GetRibbonButtonGroupUIElement();return group!=null;}}private bool ShouldDrawRoundedBorders(bool checkSegmentedStyle)
{ToolBase tool=this.Tool;if(tool==null)
return false;bool isVistaButton=this.Tool.ButtonStyle==UIElementButtonStyle.WindowsVistaToolbarButton;bool isOffice2007Button=this.Tool.ButtonStyle==UIElementButtonStyle.Office2007RibbonButton;bool isScenic=this.Tool.ButtonStyle==UIElementButtonStyle.ScenicRibbonButton;if(!isOffice2007Button&&!isScenic&&!isVistaButton)return false;if(isScenic&&Infragistics.Win.Utilities.IsHighContrast)
return false;if(isVistaButton&&this.Tool.IsOnMainMenuBar)
return false;PopupToolBase popup=this.Tool.PopupTool;if(popup==null)
return false;if(!checkSegmentedStyle||!this.PopupTool.IsSegmentedDropDownArrowStyle){UIElementButtonState state=this.ButtonState;if((popup.DrawAsActive&&(state&UIElementButtonState.StateButtonDown)==UIElementButtonState.StateButtonDown) || (state&UIElementButtonState.MouseOver)==UIElementButtonState.MouseOver)
return true;}if(popup is PopupRibbonGroupTool)
return true;return false;}internal bool ShouldDrawGroupButtonSeparators
{get
{PopupToolBase popup=this.PopupTool;if(popup==null)
return false;switch(popup.ButtonStyle){case UIElementButtonStyle.Office2007RibbonButton:case UIElementButtonStyle.ScenicRibbonButton:if(!this.IsInButtonGroup)
return false;UIElementButtonState state=(this.ButtonState&(~UIElementButtonState.Indeterminate));if(state!=UIElementButtonState.Normal)
return false;return true;}return false;}}internal bool ForwardOnMouseDown(MouseEventArgs e,bool adjustableArea,ref UIElement captureMouseForElement)
{return this.OnMouseDown(e,adjustableArea,ref captureMouseForElement);}private Corners CalculateRoundCorners()
{if(!this.ShouldDrawRoundedBorders(false))return Corners.None;PopupToolBase popup=this.PopupTool;Corners roundCorners=Corners.None;bool isFirst=false;bool isLast=false;RibbonButtonGroupUIElement group=this.GetRibbonButtonGroupUIElement();if(group==null){if(popup.ButtonStyle==UIElementButtonStyle.ScenicRibbonButton&&popup.IsSegmentedDropDownArrowStyle)
roundCorners=Corners.TopLeft | Corners.BottomLeft;else
roundCorners=Corners.All;}else{roundCorners=Corners.None;Rectangle rect=this.Rect;isFirst=rect.Left==group.Rect.Left;if(isFirst)
roundCorners|=Corners.TopLeft | Corners.BottomLeft;rect=this.Rect;isLast=rect.Right==group.Rect.Right;if(isLast&&popup==null)
roundCorners|=Corners.TopRight | Corners.BottomRight;}return roundCorners;}private void DropDownPopupMenu(bool delay,bool closeIfAlreadyOpen,bool autocloseDropdown)
{PopupToolBase popup=this.PopupTool;if(popup==null)
return;if(this.ToolbarsManager==null)
return;if(this.ToolbarsManager.Customizing){if(!(this.Tool is PopupMenuTool))
return;}else{if(this.ToolbarsManager.ActiveTool!=this.Tool)
{this.ToolbarsManager.InternalSetActiveTool(this.Tool,true,false);}if(this.ToolbarsManager.ActiveTool!=this.Tool)
return;}Control dropDownOwner=null;dropDownOwner=popup.GetDropDownOwner(this);Control ownerControl=this.Control;if(ownerControl==null||ownerControl.IsDisposed||ownerControl.Disposing)
return;if(dropDownOwner==null||dropDownOwner.IsDisposed||dropDownOwner.Disposing)
return;Rectangle menuExclusionRect=ownerControl.RectangleToScreen(this.Rect);if(this.PopupTool.OverlapMenuBorders)
menuExclusionRect=GetMenuDropDownExclusionRect(menuExclusionRect,this.GetMenuDropDownPosition());popup.DropDown(dropDownOwner,GetMenuDropDownPoint(),menuExclusionRect,GetMenuDropDownPosition(),delay,closeIfAlreadyOpen,ToolbarsManager.RightAlignedMenusResolved,autocloseDropdown,null);}internal static Rectangle GetMenuDropDownExclusionRect(Rectangle rect,DropDownPosition dropdownPosition)
{if(dropdownPosition==DropDownPosition.BelowExclusionRect)
{return Rectangle.Inflate(rect,0,-1);}else
{return Rectangle.Inflate(rect,-1,0);}}private Point GetMenuDropDownPoint()
{Control control=this.Control;if(control!=null&&!control.IsDisposed&&!control.Disposing)
{bool overlap=this.PopupTool.OverlapMenuBorders;if(this.PopupTool is TaskPaneToolbarMenuTool)
{if(!overlap)
return control.PointToScreen(new Point(this.Rect.Right-this.PopupTool.MenuAgent.CalculateRequiredDropDownSize().Width,this.Rect.Bottom));else
return control.PointToScreen(new Point(this.Rect.Right-this.PopupTool.MenuAgent.CalculateRequiredDropDownSize().Width,this.Rect.Bottom-1));}else{Point displayPoint=this.PopupTool.GetDropDownPoint(this.Rect);return control.PointToScreen(displayPoint);}}return Point.Empty;}private DropDownPosition GetMenuDropDownPosition()
{if(this.Tool.IsArrangedVertically)
{bool rightAligned=this.ToolbarsManager.RightAlignedMenusResolved;if(rightAligned)
return DropDownPosition.RightOfExclusionRect;else
return DropDownPosition.LeftOfExclusionRect;}return DropDownPosition.BelowExclusionRect;}private RibbonButtonGroupUIElement GetRibbonButtonGroupUIElement()
{UIElement parent=this.Parent;RibbonButtonGroupUIElement group=(parent as RibbonButtonGroupUIElement);if(group!=null)
return group;if(parent==null)
return null;parent=parent.Parent;return (parent as RibbonButtonGroupUIElement);}void DoClickProcessing(){if(this.PopupTool==null)
return;DateTime curTime=DateTime.Now;DateTime dtLastClick=this.lastClickProcessedTime;if(this.ToolbarsManager==null)
return;if(!this.ToolbarsManager.LeftButtonDownOnMenuItem)
return;this.ToolbarsManager.LeftButtonDownOnMenuItem=false;try{if(!this.mouseDownSinceLastClick){if(curTime.Subtract(dtLastClick).TotalMilliseconds<SystemInformation.DoubleClickTime)return;}if(this.Tool.OwnerIsToolbarInternal){if(!this.ignoreNextClick&&this.PopupTool.IsOpen&&(this.Tool.OwningToolbarInternal.Equals(this.ToolbarsManager.ToolbarWithCapture)||this.Tool.OwningToolbarInternal.ToolbarType == ToolbarType.Popup)){this.PopupTool.MenuAgent.CloseDropDown(false);}}else if(this.Tool.OwnerIsRibbonGroup&&!this.ignoreNextClick&&this.PopupTool.IsOpen&&this.Tool.OwningRibbonGroup.Equals(this.ToolbarsManager.RibbonGroupWithCapture)){this.PopupTool.MenuAgent.CloseDropDown(false);}}finally{this.lastClickProcessedTime=DateTime.Now;this.mouseDownSinceLastClick=false;}this.ignoreNextClick=false;}}}
