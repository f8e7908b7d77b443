using System;
using System.ComponentModel;
using System.Drawing;

namespace Infragistics.Win {
    public class UIElement : Shared.DisposableObject {
        private const AppearancePropFlags NON_INHERITABLE_FLAGS = AppearancePropFlags.ImageBackground
                                                     | AppearancePropFlags.BackColor2
                                                     | AppearancePropFlags.BackColorDisabled2
                                                     | AppearancePropFlags.BackGradientStyle
                                                     | AppearancePropFlags.BackHatchStyle
                                                     | AppearancePropFlags.BackGradientAlignment
                                                     | AppearancePropFlags.ImageBackgroundStretchMargins
                                                     | AppearancePropFlags.ImageBackgroundDisabled;

        protected UIElementsCollection childElementsCollection = null;

        private object context = null;

        protected System.Drawing.Rectangle rectValue = new System.Drawing.Rectangle();
        protected UIElement parentElement = null;
        private bool drawing = false;
        private IToolTipItem toolTipItem = null;

        protected bool childElementsCollectionDirty = true;

        private bool enabled = true;        

        protected UIElement() {
            parentElement = null;
            context = null;
            childElementsCollection = null;

            this.enabled = true;
        }

        public UIElement(UIElement parent) {
            if (null == parent && !(this is ControlUIElementBase)) {
                throw new ArgumentNullException();
            }
            parentElement = parent;
            context = null;
            childElementsCollection = null;

            this.enabled = true;
        }

        protected virtual bool WantsMouseHoverNotification 
        {
            get { return this.ToolTipItem != null; }
        }

        internal UIElement ElementToReceiveMouseHover 
        {
            get 
            {
                if (this.WantsMouseHoverNotification)
                    return this;

                if (null != this.parentElement)
                    return this.parentElement.ElementToReceiveMouseHover;

                return null;
            }
        }

        public bool IsDrawing { 
            get {
                if (drawing) {
                    return true;
                }
                if( null == parentElement ) {
                    return false;
                }
                return parentElement.IsDrawing;
            }
        }

        protected override void OnDispose() {
            if (MousePanning.panningElement == this)
                StopPanning();

            if (null != childElementsCollection) {
                for (int i = 0; i < childElementsCollection.Count; i++) {
                    UIElement elem = childElementsCollection[i];
                    if (null != elem)
                        elem.Dispose();
                }
                childElementsCollection = null;
            }
        }

        protected virtual void PositionChildElements() {}

        public void VerifyChildElements() {
            VerifyChildElements(true);
        }

        public void VerifyChildElements(bool recursive) {
            DrawUtility.BeginGraphicsCaching();

            try {
                VerifyChildElements(this.ControlElement, recursive);
            } finally {
                DrawUtility.EndGraphicsCaching();
            }
        }

        protected virtual void VerifyChildElements(ControlUIElementBase controlElement, bool recursive) {
            controlElement.BeginVerifyChildElements();

            try {
                if (childElementsCollectionDirty) {
                    childElementsCollectionDirty = false;

                    IUIElementCreationFilter creationFilter = controlElement.UltraControl != null ? controlElement.UltraControl.CreationFilter : null;
                    if (creationFilter != null && creationFilter.BeforeCreateChildElements(this))
                        return;

                    this.PositionChildElements();

                    if (creationFilter != null)
                        creationFilter.AfterCreateChildElements(this);
                }

                if (recursive && this.childElementsCollection != null) {
                    for (int i = 0; i < childElementsCollection.Count; i++) {
                        childElementsCollection[i].VerifyChildElements(controlElement, recursive);
                    }
                }
            } finally {
                controlElement.EndVerifyChildElements(this, recursive);
            }
        }

        protected virtual int ChildElementArrayCapacity { get { return 3; } }

        public virtual System.Drawing.Rectangle Rect {
            get {
                return rectValue;
            }

            set {
                rectValue = value;
                childElementsCollectionDirty = true;
            }
        }

        public void Offset(int deltaX, int deltaY) {
			this.Offset(deltaX, deltaY, true);
        }

		
		/// <summary>
		/// Moves the UIElement by the specified amounts.
		/// </summary>
		/// <param name="deltaX">Horizontal distance to move the UIElement. Positive values move it to the right.</param>
		/// <param name="deltaY">Vertical distance to move the UIElement. Positive values move it downwards.</param>
		/// <param name="recursive">If set to <b>true</b>, child element rects are offset as well.</param>
        public virtual void Offset(int deltaX, int deltaY, bool recursive) {
			if ( 0 == deltaX && 0 == deltaY )
				return; 
            
            rectValue.Offset(deltaX, deltaY);

            if (recursive && childElementsCollection != null) {
                for (int i = 0; i < childElementsCollection.Count; i++) {
                    childElementsCollection[i].Offset(deltaX, deltaY, recursive);
                }
            }
        }

        public UIElement Parent {
            get {
                return parentElement;
            }
        }

		/// <summary>
		/// Allows for changing element's parent.
		/// </summary>
		/// <param name="parent">The new parent.</param>
		protected void SetParent( UIElement parent )
		{
			this.parentElement = parent;
		}

        protected virtual void InternalSetElementsChanged() {
            if (null != parentElement) {
                parentElement.InternalSetElementsChanged(); 
            }
        }

        public void DirtyChildElements() {
            DirtyChildElements(true);
        }

        public void DirtyChildElements(bool invalidate) {
            childElementsCollectionDirty = true;
            if (invalidate)
                Invalidate();

            InternalSetElementsChanged();
        }

		#region UWG1682 do not delete
        protected System.Windows.Forms.Cursor InternalCursorFromAppearance( AppearanceData appData ) {
            return null;
        }
		#endregion //UWG1682


        public virtual System.Windows.Forms.Control Control {
            get {
                if (null != parentElement) {
                    return parentElement.Control;
                }
                return null;
            }
        }

        protected virtual bool ContinueDescendantSearch(Type type, object[] contexts) {
            if (context == null || contexts == null) {
                return true;
            }

            Type contextType = context.GetType();

            // for searches for DateTime objects you also need to go to the child objects
            // since the controls inherit from DateTime, so the controls will treat as
            // a DateTime even though its type is an element type
            //
            if (contextType == typeof(System.DateTime)) {
                return true;
            }

            for (int i = 0; i < contexts.Length; ++i) {
                if (contextType == contexts[i].GetType()) {
                    return context == contexts[i];
                }
            }
            return true;
        }

        public virtual UIElement GetDescendant(Type type) {
            return this.GetDescendant(type, (object[])null);
        }

        public virtual UIElement GetDescendant(Type type, object context) {
            object[] contexts = null;
            if (context != null) {
                contexts = new object[1];
                contexts[0] = context;
            }
            return this.GetDescendant(type, contexts);
        }

        public virtual UIElement GetDescendant(Type type, params object[] contexts) {
            if (IsContextOfType(this, type)) {
                bool wantedElement = true;
                if (contexts != null) {
                    for (int i = 0; i < contexts.Length; ++i) {
                        if (!HasContext(contexts[i])) {
                            wantedElement = false;
                            break;
                        }
                    }
                }
                if (!wantedElement) {
                    return null;
                }
                return this;
            }

            if (HasChildElements) {
                if (!ContinueDescendantSearch(type, contexts)) { // so we can stop searching 
                    return null;                                 // when we know no matching elements will exist
                }
                for (int i = 0; i < childElementsCollection.Count; ++i) {
                    UIElement result = childElementsCollection[i].GetDescendant(type, contexts);
                    if (result != null) {
                        return result;
                    }
                }
            }
            return null;
        }

        public bool HasContext(object context) {
            return this.HasContext(context, true);
        }


        public virtual Shared.ISelectableItem SelectableItem {
            get {
                if (null != context && context is Shared.ISelectableItem) {
                    return (Shared.ISelectableItem)this.context;
                } else if (null != parentElement) {
                    return parentElement.SelectableItem;
                }

                return null;
            }
        }



        public bool HasContext(object context, bool checkParentElementContexts) {
            return Object.Equals(context, this.GetContext(context.GetType(), checkParentElementContexts));
        }

        public object GetContext() {
            return this.GetContext(null);
        }

        public object GetContext(Type type) {
            return this.GetContext(type, true);
        }

        public virtual object GetContext(Type type, bool checkParentElementContexts) {
            if (null != context) {
                if (null == type || IsContextOfType(context, type)) {
                    return context;
                }                
            }

            if (null != parentElement && checkParentElementContexts) {
                return parentElement.GetContext(type);
            }

            return null;
        }

		/// <summary>
		/// Returns true if this element has child elements.
		/// </summary>
        public bool HasChildElements {
            get { 
                return (null != childElementsCollection)
                    ? childElementsCollection.Count > 0
                    : false;
            }
        }


		internal bool HasChildElementsCollection
		{
			get
			{
				return null != this.childElementsCollection;
			}
		}


        public virtual System.Windows.Forms.Cursor Cursor {
            get {
                AppearanceData defaultAppData = new AppearanceData();
                AppearancePropFlags flags = AppearancePropFlags.Cursor;
                InitAppearance(ref defaultAppData, ref flags);
                if (defaultAppData.Cursor != null) {
                    return defaultAppData.Cursor;
                }
                if (parentElement != null) {
                    return parentElement.Cursor;
                }
                return null;
            }
        }

        protected internal virtual bool OnMouseDown(System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement) {
            
            // store the last cursor
            MousePanning.oldCursor = System.Windows.Forms.Cursor.Current;

            bool supportsVerticalPanning = this.SupportsVerticalMousePanning;
            bool supportsHorizontalPanning = this.SupportsHorizontalMousePanning;

            // checked for middle button control mouse panning
            if (supportsHorizontalPanning || supportsVerticalPanning)
            {
                if (e.Button == System.Windows.Forms.MouseButtons.Middle)
                {
                    // create a new origin marker
                    MousePanning.originMarker = new OriginMarker(this.Control as UltraControlBase, supportsVerticalPanning, supportsHorizontalPanning);
                    
                    // capture the mouse for this element
                    captureMouseForElement = this;

                    // store the current element
                    MousePanning.panningElement = this;

                    // store the mouse point
                    MousePanning.origin = System.Windows.Forms.Cursor.Position;

                    // show the marker
                    MousePanning.originMarker.ShowMarker(MousePanning.origin);

                    // change the cursor
                    System.Windows.Forms.Cursor.Current = GetPanCursor(supportsVerticalPanning, supportsHorizontalPanning);

                    if (supportsVerticalPanning)
                    {
                        // create the vertical timer
                        MousePanning.vertTimer = Utilities.CreateTimer();
                        
                        // set the handler reference
                        MousePanning.vertTimerTickHandler = new System.EventHandler(this.OnVertTimerTick);
                        
                        // attached the handler
                        MousePanning.vertTimer.Tick += MousePanning.vertTimerTickHandler;

                        // set the default interval to 1 ms to prevent any flicker
                        MousePanning.vertTimer.Interval = 1;

                        MousePanning.vertTimer.Start();
                    }

                    if (supportsHorizontalPanning)
                    {
                        // create the horizontal timer
                        MousePanning.horzTimer = Utilities.CreateTimer();

                        // set the handler reference
                        MousePanning.horzTimerTickHandler = new System.EventHandler(this.OnHorzTimerTick);

                        // attached the handler
                        MousePanning.horzTimer.Tick += MousePanning.horzTimerTickHandler;

                        // set the default interval to 1 ms to prevent any flicker
                        MousePanning.horzTimer.Interval = 1;

                        MousePanning.horzTimer.Start();
                    }

                    return true;
                }
            }

            if (null != parentElement)
                return parentElement.OnMouseDown(e, adjustableArea, ref captureMouseForElement);

            return false;
        }

        protected internal virtual void OnMouseMove(System.Windows.Forms.MouseEventArgs e) {
            if (null != parentElement)
                parentElement.OnMouseMove(e);
        }

        protected internal virtual bool OnMouseUp(System.Windows.Forms.MouseEventArgs e) {
            StopPanning();

            if (null != parentElement)
                return parentElement.OnMouseUp(e);

            return false;
        }

        protected internal virtual void OnMouseHover() {
            if (null != parentElement && !ControlUIElementBase.WillDisplayTooltipViaToolTipItem(this))
                parentElement.OnMouseHover();
        }

        protected internal virtual void OnMouseEnter() {
        }

        protected internal virtual void OnMouseLeave() {
        }
        
        protected internal virtual void OnClick() {
            if (null != parentElement)
                parentElement.OnClick();
        }

        protected internal virtual void OnDoubleClick(bool adjustableArea) {
            if (null != parentElement)
                parentElement.OnDoubleClick(false);
        }

        protected internal virtual void OnCaptureAborted() {
            UIElement.StopPanning();

            if (null != parentElement)
                parentElement.OnCaptureAborted();
        }

        public virtual void Invalidate() {
            this.Invalidate(false);
        }

        // The update parameter allows the area to be updated immediately as opposed to 
        // going through the message q.
        //
        public virtual void Invalidate(bool update) {
            System.Drawing.Rectangle r = Rect;

            // Don't do anything if rectangle has no area.
            if (r.Width <= 0 || r.Height <= 0)
                return;

            ControlUIElementBase controlElement = this.ControlElement;
            System.Windows.Forms.Control ctl = controlElement != null ? controlElement.Control : null;

            // If we are printing, don't do this
            if (controlElement != null && controlElement.IsPrint == false)
            {
                // Don't do anything if the control is being updated.
                //
                UltraControlBase ultraControl = ctl as UltraControlBase;
                if (null != ultraControl && ultraControl.IsUpdating)
                    return;

                if (ctl != null) {
                    ctl.Invalidate(r);
                    if (update) {
                        ctl.Update();
                    }
                }
            }
        }

        public static UIElement GetCommonAncestor(UIElement element1, UIElement element2) {
            if (element1 == null || element2 == null) {
                return null;
            }
            int nest1 = element1.NestDepth;
            int nest2 = element2.NestDepth;
            while (nest1 != nest2) {
                if (nest1 > nest2) {
                    element1 = element1.parentElement;
                    --nest1;
                } else {
                    element2 = element2.parentElement;
                    --nest2;
                }
            }
            if (element1 == element2) {
                return element1;
            }
            while (nest1 > 0) {
                element1 = element1.parentElement;
                element2 = element2.parentElement;
                if (element1 == element2) {
                    return element1;
                }
                --nest1; --nest2;
            }
            return null;
        }

        public int NestDepth {
            get {
                return parentElement == null ? 0 : parentElement.NestDepth + 1;
            }
        }

        public UIElement GetAncestor(Type type) {
            if (IsContextOfType(this, type)) {
                return this;
            }
            if (parentElement == null) {
                return null;
            }
            return parentElement.GetAncestor(type);
        }

        public bool HasAncestor(UIElement ancestor) {
            if (ancestor == parentElement) {
                return true;
            }
            if (parentElement == null) {
                return false;
            }
            return parentElement.HasAncestor(ancestor);
        }

		/// <summary>
		/// Returns the left and right mouse position boundaries for initiation of an adjustment mode.
		/// </summary>
		/// <param name="point">Mouse coordinates</param>
		/// <param name="range">Outgoing adjustable range data</param>
		public virtual void GetAdjustmentRange(System.Drawing.Point point, out UIElementAdjustmentRangeParams range) {
			range = new UIElementAdjustmentRangeParams();
		}

		/// <summary>
		/// Returns the cursor for the adjustable area at the specified point.
		/// </summary>
		/// <param name="point">Mouse coordinates</param>
		/// <returns>The cursor for the specified point, or null.</returns>
        public virtual System.Windows.Forms.Cursor GetAdjustableCursor(System.Drawing.Point point) {
            return null;
        }

        public UIElementsCollection ChildElements {
            get {
            	if (null == childElementsCollection) 
                    childElementsCollection = new UIElementsCollection( ChildElementArrayCapacity );

                return childElementsCollection;
            }
        }

        protected object PrimaryContext {
            get {
                return context;
            }
            set {
                context = value;
            }

        }

        public ControlUIElementBase ControlElement {
            get {
                if (this is ControlUIElementBase) {
                    return (ControlUIElementBase)this;
                } else if (parentElement != null) {
                    return parentElement.ControlElement;
                }
                return null;
            }
        }

        public virtual void Print(System.Drawing.Graphics graphics, bool clipText) {
            this.DrawHelper(graphics, this.Rect, false, AlphaBlendMode.Disabled, clipText, false, false);
        }

        [Obsolete("This method has been deprecated. Additional overloads that accept an 'AlphaBlendMode' have been added and should be used instead.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void Draw(System.Drawing.Graphics graphics, System.Drawing.Rectangle invalidRectangle, bool doubleBuffer, bool isAlphaBlendingSupported, bool forceDrawAsFocused) {
            this.DrawHelper(graphics, invalidRectangle, doubleBuffer, isAlphaBlendingSupported ? AlphaBlendMode.Optimized : AlphaBlendMode.Disabled, false, forceDrawAsFocused, false);
        }

        [Obsolete("This method has been deprecated. Additional overloads that accept an 'AlphaBlendMode' have been added and should be used instead.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void Draw(System.Drawing.Graphics graphics, System.Drawing.Rectangle invalidRectangle, bool doubleBuffer, bool isAlphaBlendingSupported) {
            this.DrawHelper(graphics, invalidRectangle, doubleBuffer, isAlphaBlendingSupported ? AlphaBlendMode.Optimized : AlphaBlendMode.Disabled, false, false, false);
        }

        public virtual void Draw(System.Drawing.Graphics graphics, System.Drawing.Rectangle invalidRectangle, bool doubleBuffer, AlphaBlendMode alphaBlendMode, bool forceDrawAsFocused) {
            this.DrawHelper(graphics, invalidRectangle, doubleBuffer, alphaBlendMode, false, forceDrawAsFocused, false);
        }

        public virtual void Draw(System.Drawing.Graphics graphics, System.Drawing.Rectangle invalidRectangle, bool doubleBuffer, AlphaBlendMode alphaBlendMode) {
            this.DrawHelper(graphics, invalidRectangle, doubleBuffer, alphaBlendMode, false, false, false);
        }

        internal void Draw(System.Drawing.Graphics graphics, System.Drawing.Rectangle invalidRectangle, bool doubleBuffer, AlphaBlendMode alphaBlendMode, bool forceDrawAsFocused, bool preventAlphaBlendGraphics) {
            this.DrawHelper(graphics, invalidRectangle, doubleBuffer, alphaBlendMode, false, forceDrawAsFocused, preventAlphaBlendGraphics);
        }

        private void DrawHelper(System.Drawing.Graphics graphics, System.Drawing.Rectangle invalidRectangle, bool doubleBuffer, AlphaBlendMode alphaBlendMode, bool clipText, bool forceDrawAsFocused, bool preventAlphaBlendGraphics) {
            AppearanceData defaultAppearance = new AppearanceData();

            DrawCache drawCache = new DrawCache(graphics, this, alphaBlendMode, doubleBuffer);
            drawCache.PreventAlphaBlendGraphics = preventAlphaBlendGraphics;

            ControlUIElementBase controlElement = this.ControlElement;

            bool usesThemes = !controlElement.IsPrint && controlElement.UltraControl.SupportThemes && XPThemes.ThemesSupported && XPThemes.IsThemeActive
                ? XPThemes.AppControlsThemeThemed
                : false;

            UIElementDrawParams defaultDrawParams = new UIElementDrawParams(this, drawCache, invalidRectangle, ref defaultAppearance, clipText, usesThemes, forceDrawAsFocused);

            if (null != this.Parent)
                defaultDrawParams.AppearanceData = this.Parent.ResolveParentAppearance();

            // reset last focus rect
            defaultDrawParams.ControlElement.LastElementWithFocus = null;

            // set the drawing flag to true
            bool wasDrawing = drawing;
            drawing = true;

            // bump the drawing version
            defaultDrawParams.ControlElement.BumpDrawingVersion();

            defaultDrawParams.ControlElement.BeginVerifyChildElements();

            try {
                this.VerifyChildElements(defaultDrawParams.ControlElement, true);
            } finally {
                drawing = wasDrawing;
            }

            DrawCache cache = drawCache;

            try {
                this.DrawElement(ref defaultDrawParams);
            } finally {
                if (cache != null)
                    ((IDisposable)cache).Dispose();
            }

            defaultDrawParams.ControlElement.EndVerifyChildElements(this, true);

            // bump the drawing version
            defaultDrawParams.ControlElement.BumpDrawingVersion();
        }

        internal void ResolveParentAppearance(ref AppearanceData appData, ref AppearancePropFlags flags) {
            this.InitAppearance(ref appData, ref flags);

            flags = flags & ~NON_INHERITABLE_FLAGS;

            if (AppearancePropFlags.None != flags) {
                UIElement parent = this.Parent;

                if (null != parent)
                    parent.ResolveParentAppearance(ref appData, ref flags);
            } // else resolved all properties
        }

        private AppearanceData ResolveParentAppearance() {
            AppearanceData parent = (null != this.Parent) ? this.Parent.ResolveParentAppearance() : new AppearanceData();

            AppearanceData result;

            this.InitializeDrawAppearance(ref parent, out result);

            return result;
        }

        protected virtual bool ClipSelf { get { return false; } }

        protected virtual bool ClipChildren { get { return false; } }

        protected virtual System.Drawing.Rectangle ClipRectChildren {
            get {
                return RectInsideBorders;
            }
        }

        public bool IsFullyVisible {
            get {
                System.Drawing.Rectangle clippingRect = ClipRect;
                return clippingRect.Equals(Rect);
            }
        }

        /// <summary>
        /// By default returns true.
        /// </summary>
        public virtual bool Enabled {
            get {
                if (this.enabled && null != this.parentElement)
                    return this.parentElement.Enabled;

                return this.enabled;
            }
            set { this.enabled = value; }
        }        

        private void IntersectClipRectWithParents(ref System.Drawing.Rectangle intersectRect) {
            intersectRect.Intersect(Rect);
            if (intersectRect.IsEmpty) {
                return;
            }
            if (parentElement != null) {
                parentElement.IntersectClipRectWithParents(ref intersectRect);
            }
        }

        public System.Drawing.Rectangle ClipRect {
            get {
                System.Drawing.Rectangle invalidRect = Rect;
                IntersectClipRectWithParents(ref invalidRect);
                return invalidRect;
            }
        }

        public virtual System.Drawing.Region Region {
            get {
                return new System.Drawing.Region(Rect);
            }
        }

        public virtual bool IsElementDrawn {
            get {
                return true;
            }
        }

        private static bool FilterPhaseHelper(DrawPhase currentPhase, IUIElementDrawFilter drawFilter, DrawPhase phasesToFilter, ref UIElementDrawParams drawParams) {
            // set the current phase
            drawParams.SetDrawPhase(currentPhase);

            short alphaLevel;

            // check phase for alpha overrides
            Alpha alpha = Alpha.Opaque;

            switch (currentPhase) {
                case DrawPhase.BeforeDrawTheme: // theme phases use the themed element alpha
                case DrawPhase.AfterDrawTheme:
                    alpha = drawParams.AppearanceData.ThemedElementAlpha;
                    break;

                case DrawPhase.BeforeDrawBackColor: // background phases
                case DrawPhase.AfterDrawBackColor:
                    alpha = drawParams.AppearanceData.BackColorAlpha;
                    break;

                case DrawPhase.BeforeDrawImageBackground:
                case DrawPhase.AfterDrawImageBackground:
                    alpha = drawParams.draw.PreventBackgroundRendering ? Alpha.Transparent : drawParams.AppearanceData.ImageBackgroundAlpha;
                    break;

                case DrawPhase.BeforeDrawBorders: // borders phase
                case DrawPhase.AfterDrawBorders:
                    alpha = drawParams.AppearanceData.BorderAlpha;
                    break;

                case DrawPhase.BeforeDrawImage: // image phase
                case DrawPhase.AfterDrawImage:
                    alpha = drawParams.AppearanceData.ImageAlpha;
                    break;

                case DrawPhase.BeforeDrawForeground: // foreground phase
                case DrawPhase.AfterDrawForeground:
                    alpha = drawParams.AppearanceData.ForegroundAlpha;
                    break;
            }

            // get the alpha level
            switch (alpha) {
                default: // default to opaque
                    alphaLevel = drawParams.AppearanceData.AlphaLevel;
                    if (alphaLevel <= 0)
                        alphaLevel = 255;
                    break;
                case Alpha.Transparent: // fully transprent
                    alphaLevel = 0;
                    break;
                case Alpha.Opaque:// opaque
                    alphaLevel = 255;
                    break;
            }

            // the phase is invisible, so just return true;
            if (alphaLevel <= 0)
                return true;

            if (drawFilter == null)
                return false;

            return (phasesToFilter & currentPhase) != DrawPhase.None
                ? drawFilter.DrawElement(currentPhase, ref drawParams)
                : false;
        }

        protected virtual void OnBeforeDraw() {
        }

        protected virtual void OnAfterDraw(ref UIElementDrawParams defaultDrawParams) {
        }

        private void InitializeDrawAppearance(ref AppearanceData defaultAppearance, out AppearanceData appearance) {
            appearance = new AppearanceData();

            AppearancePropFlags flags = AppearancePropFlags.AllRender;

            InitAppearance(ref appearance, ref flags);

            flags = flags & ~NON_INHERITABLE_FLAGS;

            // Only merge appearances if there are inheritable properties left to resolve
            if (flags != AppearancePropFlags.None) {
                AppearanceData.Merge(ref appearance, ref defaultAppearance, ref flags);
            }
        }

        public void DrawElement(ref UIElementDrawParams defaultDrawParams)
        {
            // If the element is not drawn, it means that this is a virtual element or something that is not rendered on the UI.
            // Don't draw it and don't call the draw filter, since these things are not considered as rendered controls on the screen.
            if (this.IsElementDrawn == false)
                return;

            defaultDrawParams.ControlElement.BeginVerifyChildElements();

            // set the drawing flag to true
            this.drawing = true;

            try
            {
                // pre-verify elements
                this.OnBeforeDraw();

                // if dirty re-calculate
                this.VerifyChildElements(defaultDrawParams.ControlElement, false);

                // intersect the clip rectangle with the invalid rectangle
                System.Drawing.Rectangle clipRect = IntersectInvalidRect(defaultDrawParams.InvalidRect);

                // determine if this element has no clipping rectangle and therefore doesn't need to be drawn
                if (clipRect.Height <= 0 || clipRect.Width <= 0)
                    return;

                // create child draw params
                UIElementDrawParams drawParams = defaultDrawParams;
                drawParams.SetDrawPhase(DrawPhase.BeforeDrawElement);
                drawParams.InitUIElement(this, clipRect);

                // determine if the element should be drawn using OnDrawElement
                bool drawingTransition = drawParams.DrawingTransition;
                TransitionInfo transition = defaultDrawParams.ControlElement.GetTransitionInfo(this);

                if (null != transition && transition.Draw(defaultDrawParams.Graphics,
                                                          defaultDrawParams.InvalidRect,
                                                          defaultDrawParams.AlphaBlendMode))
                {
                    // set the local flag indicating that this is interupting a transition
                    drawingTransition = drawParams.DrawingTransition = true;

                    // last transition -- don't draw the element
                    if (defaultDrawParams.ControlElement.ElementTransitionCount == 1)
                        return;
                }

                DrawPhase filteredPhases = DrawPhase.None;

                // save a reference to the draw filter for reuse
                IUIElementDrawFilter drawFilter = drawParams.ControlElement.UltraControl.DrawFilter;

                if (!drawingTransition)
                {
                    // initialize the draw params appearance
                    this.InitializeDrawAppearance(ref defaultDrawParams.AppearanceData, out drawParams.AppearanceData);

                    // allow the draw filter to filter out some of the phases
                    if (drawFilter != null)
                        filteredPhases = drawFilter.GetPhasesToFilter(ref drawParams);

                    // check the BeforeDrawElement phase
                    if (FilterPhaseHelper(DrawPhase.BeforeDrawElement, drawFilter, filteredPhases, ref drawParams))
                        return;
                }

                System.Drawing.Region origClipping = null;

                if (this.ClipSelf)
                {
                    System.Drawing.Graphics graphics = drawParams.Graphics;
                    origClipping = graphics.Clip;

                    // Clip to regions intersection
                    System.Drawing.Region newRegion = this.Region;
                    graphics.IntersectClip(newRegion);
                    newRegion.Dispose();
                }

                bool themeDrawn = false;
                if (drawingTransition)
                {
                    themeDrawn = true;
                }
                // Check to see if the element is currently drawing a transition
                // If so,don't draw the background colors and borders since they would get clobbered by the transition
                else if (drawParams.UsesThemes)
                {
                    // check the BeforeDrawTheme phase
                    if (!FilterPhaseHelper(DrawPhase.BeforeDrawTheme, drawFilter, filteredPhases, ref drawParams))
                        themeDrawn = this.DrawTheme(ref drawParams);

                    // check the AfterDrawTheme phase
                    FilterPhaseHelper(DrawPhase.AfterDrawTheme, drawFilter, filteredPhases, ref drawParams);
                }

                if (themeDrawn == false)
                {
                    // check the BeforeDrawBackColor phase
                    if (!FilterPhaseHelper(DrawPhase.BeforeDrawBackColor, drawFilter, filteredPhases, ref drawParams))
                        this.DrawBackColor(ref drawParams);

                    // Added phases after drawing back color, image background, 
                    // borders, images and foreground
                    FilterPhaseHelper(DrawPhase.AfterDrawBackColor, drawFilter, filteredPhases, ref drawParams);

                    // check the BeforeDrawImageBackground phase
                    if (!FilterPhaseHelper(DrawPhase.BeforeDrawImageBackground, drawFilter, filteredPhases, ref drawParams))
                        this.DrawImageBackground(ref drawParams);

                    // check the AfterDrawImageBackground phase
                    FilterPhaseHelper(DrawPhase.AfterDrawImageBackground, drawFilter, filteredPhases, ref drawParams);

                    // BeforeDrawBorders phase
                    if (!FilterPhaseHelper(DrawPhase.BeforeDrawBorders, drawFilter, filteredPhases, ref drawParams))
                        this.DrawBorders(ref drawParams);

                    // check the AfterDrawBorders phase
                    FilterPhaseHelper(DrawPhase.AfterDrawBorders, drawFilter, filteredPhases, ref drawParams);

                    // BeforeDrawImage phase
                    if (!FilterPhaseHelper(DrawPhase.BeforeDrawImage, drawFilter, filteredPhases, ref drawParams))
                        this.DrawImage(ref drawParams);

                    // check the AfterDrawImage phase
                    FilterPhaseHelper(DrawPhase.AfterDrawImage, drawFilter, filteredPhases, ref drawParams);

                    // BeforeDrawForeground phase
                    if (!FilterPhaseHelper(DrawPhase.BeforeDrawForeground, drawFilter, filteredPhases, ref drawParams))
                        this.DrawForeground(ref drawParams);

                    // check the AfterDrawForeground phase
                    FilterPhaseHelper(DrawPhase.AfterDrawForeground, drawFilter, filteredPhases, ref drawParams);
                }

                // BeforeDrawChildElements phase
                if ( drawingTransition == true || !FilterPhaseHelper(DrawPhase.BeforeDrawChildElements, drawFilter, filteredPhases, ref drawParams))
                {
                    if (this.HasChildElements)
                    {
                        if (this.ClipChildren)
                        {
                            System.Drawing.Graphics graphics = drawParams.Graphics;
                            if (origClipping == null)
                                origClipping = graphics.Clip;
                            graphics.IntersectClip(this.ClipRectChildren);
                        }
                        this.DrawChildElements(ref drawParams);
                    }
                }

                // Conditionalize all of below with !drawingTransition because don't want to do that
                // when drawing a transition.
                if (!drawingTransition)
                {
                    // AfterDrawChildElements phase
                    FilterPhaseHelper(DrawPhase.AfterDrawChildElements, drawFilter, filteredPhases, ref drawParams);

                    if (DrawsFocusRect)
                    {
                        // The rect of the last focused element is kept on the control element so it can be 
                        // reset when a new element is printed or a new snapshot taken
                        //
                        drawParams.ControlElement.LastElementWithFocus = this;

                        if (drawParams.ControlElement.Control.Focused || drawParams.ForceDrawAsFocused)
                        {
                            // BeforeDrawFocus phase
                            if (!FilterPhaseHelper(DrawPhase.BeforeDrawFocus, drawFilter, filteredPhases, ref drawParams))
                                this.DrawFocus(ref drawParams);
                        }
                    }

                    // AfterDrawElement phase
                    FilterPhaseHelper(DrawPhase.AfterDrawElement, drawFilter, filteredPhases, ref drawParams);

                    // call the after draw method
                    this.OnAfterDraw(ref drawParams);
                }

                // if the clip rect changed restore the orig clipping region
                if (null != origClipping)
                {
                    drawParams.Graphics.Clip = origClipping;

                    origClipping.Dispose();
                }

                // Dispose of the temp theme element region, if any
                if (drawParams.themedElementRegion != null && defaultDrawParams.themedElementRegion != drawParams.themedElementRegion)
                {
                    drawParams.themedElementRegion.Dispose();
                    drawParams.themedElementRegion = null;
                }
            }
            finally
            {
                // can no longer be drawing
                this.drawing = false;

                defaultDrawParams.ControlElement.EndVerifyChildElements(this, true);
            }
        }

        protected virtual bool DrawsFocusRect {
            get {
                return false;
            }
        }
		
		/// <summary>
		/// Provides a virtual function to allow a UIElement derived class have a method
		/// to identify which properties are being resolved.
		/// </summary>
		/// <param name="appearance">destination</param>
		/// <param name="requestedProps">has been initialized to what is being resolved. The function can
		/// change the flags to indicate nothing more is to be resolved for that property</param>
        protected virtual void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps) {
        }

		/// <summary>
		/// Virtual function to allow a UIElement derived class to override the drawing of the background.
		/// </summary>
		/// <param name="drawParams">The draw parameters</param>
        protected virtual void DrawBackColor(ref UIElementDrawParams drawParams) {
            drawParams.DrawBackColor(drawParams.InvalidRect);
        }

		/// <summary>
		/// Virtual function to allow a UIElement derived class to override the drawing of the background image.
		/// </summary>
		/// <param name="drawParams">The draw parameters</param>
        protected virtual void DrawImageBackground(ref UIElementDrawParams drawParams) {
            drawParams.DrawImageBackground();
        }

        public virtual UIElementBorderStyle BorderStyle {
            get {
                return UIElementBorderStyle.None;
            }
            set {
                throw new System.NotSupportedException();
            }
        }

        public virtual System.Windows.Forms.Border3DSide BorderSides {
            get {
                return System.Windows.Forms.Border3DSide.All;
            }
            set {
                throw new System.NotSupportedException();
            }
        }

        public virtual UIElementBorderWidths GetBorderWidths(UIElementBorderStyle style, System.Windows.Forms.Border3DSide sides) {
            return DrawUtility.CalculateBorderWidths(style, sides, this);
        }

        public virtual System.Drawing.Rectangle RectInsideBorders {
            get {
                System.Drawing.Rectangle result = Rect;

                System.Windows.Forms.Border3DSide border3DSides = BorderSides;
                if (border3DSides != 0) {
                    UIElementBorderStyle borderStyle = BorderStyle;

                    if (UIElementBorderStyle.None != borderStyle) {
                        UIElementBorderWidths borderWidths = GetBorderWidths(borderStyle, border3DSides);

                    	if (borderWidths.Left == borderWidths.Right && borderWidths.Top == borderWidths.Bottom)
                    		result.Inflate(new System.Drawing.Size(-borderWidths.Left, -borderWidths.Top));
                    	else
                    	{
              
                    		if (borderWidths.Left > 0) 
                    		{
                    			result.Width -= borderWidths.Left;
                    			result.Offset(borderWidths.Left, 0);
                    		}
                    		if (borderWidths.Top > 0) 
                    		{
                    			result.Height -= borderWidths.Top;
                    			result.Offset(0, borderWidths.Top);
                    		}
                    		if (borderWidths.Right > 0) 
                    		{
                    			result.Width -= borderWidths.Right;
                    		}
                    		if (borderWidths.Bottom > 0) 
                    		{
                    			result.Height -= borderWidths.Bottom;
                    		}
                    	}
                    }
                }
                return result;
            }
        }

        public bool PointInElement(System.Drawing.Point point) {
            return this.PointInElement(point, true);
        }

        public bool PointInElement(System.Drawing.Point point, bool excludeOverlappingSiblings) {
            return this.PointInElement(point, excludeOverlappingSiblings, false);
        }

        public bool PointInElement(System.Drawing.Point point, bool excludeOverlappingSiblings, bool ignoreClipping) {
            return this.PointInElement(point, excludeOverlappingSiblings, ignoreClipping, false, UIElementInputType.Unknown);
        }

        private bool PointInElement(System.Drawing.Point point, bool excludeOverlappingSiblings, bool ignoreClipping, bool honorInputType, UIElementInputType inputType) {
            // Use Contains so it can be overridden by derived classes.
            if (!this.Contains(point, ignoreClipping) || (honorInputType && !WantsInputNotification(inputType, point)))
                return false;

            if (!excludeOverlappingSiblings || this.parentElement == null) {
                return true;
            }

            if (parentElement.HasChildElements) {
                for (int i = parentElement.childElementsCollection.Count - 1; i >= 0; i--) {
                    UIElement child = parentElement.childElementsCollection[i];
                    if (child == this) {
                        break;
                    }
                    if (child != null && child.Contains(point)) {
                        if (!honorInputType || child.WantsInputNotification(inputType, point))
                            return false;
                    }
                }
            }

            return true;
        }

        public virtual bool Contains(System.Drawing.Point point) {
            return this.Contains(point, false);
        }

        public virtual bool Contains(System.Drawing.Point point, bool ignoreClipping) {
            if (ignoreClipping) {
                System.Drawing.Rectangle rc = this.Rect;
                return rc.Contains(point);
            }

            // Use the clipping rect to see if the point is in the element
            System.Drawing.Rectangle clipRect = this.ClipRect;
            return clipRect.Contains(point);
        }

        public virtual bool Adjustable {
            get {
                return false;
            }
        }

		/// <summary>
		/// Determines if the point is in the UIElement's adjustable area.  Override this
		/// to allow for UIEleent's that are adjustable (e.g. column headers can be resized by
		/// dragging a border).
		/// </summary>
		/// <param name="point">Mouse position</param>
		/// <returns>Returns true if the point is in the adjustable area.</returns>
        public virtual bool PointInAdjustableArea(System.Drawing.Point point) {
            return false;
        }

        public UIElement AdjustableElementFromPoint(System.Drawing.Point point) {
            return this.AdjustableElementFromPoint(point, UIElementInputType.Unknown);
        }

        public UIElement AdjustableElementFromPoint(System.Drawing.Point point, UIElementInputType inputType) {
            // Check first to see if the point is within the specified input type.
            if (!WantsInputNotification(inputType, point))
                return null;

            if (this.Adjustable && this.PointInAdjustableArea(point)) {
                return this;
            }
            System.Drawing.Rectangle clipRect = Rect;
            clipRect.Width += 3;
            clipRect.Height += 3;
            if (clipRect.Contains(point)) {
                if (HasChildElements) {
                    for (int i = childElementsCollection.Count - 1; i >= 0; --i) {
                        UIElement element = childElementsCollection[i] as UIElement;
                        element = element.AdjustableElementFromPoint(point, inputType);
                        if (element != null) {
                            return element;
                        }
                    }
                }
            }

            return null;
        }

        public UIElement ElementFromPoint(System.Drawing.Point point) {
            return this.ElementFromPoint(point, false);
        }

        public UIElement ElementFromPoint(System.Drawing.Point point, bool ignoreClipping) {
            return this.ElementFromPoint(point, ignoreClipping, UIElementInputType.Unknown);
        }

        public UIElement ElementFromPoint(System.Drawing.Point point, UIElementInputType inputType) {
            return this.ElementFromPoint(point, false, inputType);
        }

        public UIElement ElementFromPoint(System.Drawing.Point point, bool ignoreClipping, UIElementInputType inputType) {
            return ElementFromPoint(point, ignoreClipping, inputType, true, true);
        }

        internal UIElement ElementFromPoint(System.Drawing.Point point, bool ignoreClipping, UIElementInputType inputType, bool honorInputType, bool excludeOverlappingSiblings) {
            if (!this.PointInElement(point, excludeOverlappingSiblings, ignoreClipping, honorInputType, inputType))
                return null;

            if (HasChildElements) {
                for (int i = childElementsCollection.Count - 1; i >= 0; --i) {
                    UIElement element = childElementsCollection[i] as UIElement;

                    element = element.ElementFromPoint(point, true, inputType, honorInputType, false);
                    if (element != null) {
                        return element;
                    }
                }
            }

            return this;
        }

        /// <summary>
        /// Called by UIElement.ElementFromPoint and UIElement.AdjustableElementFromPoint to see if the
        /// element wants input of a specified type.
        /// </summary>
        /// <param name="inputType">The type of input</param>
        /// <param name="point">The point being tested</param>
        /// <returns>True if the element wants the input</returns>
        protected virtual bool WantsInputNotification(UIElementInputType inputType, System.Drawing.Point point) {
            return true;
        }

        protected virtual void DrawBorders(ref UIElementDrawParams drawParams) {
            drawParams.DrawBorders();
        }

        protected virtual void DrawForeground(ref UIElementDrawParams drawParams) {
        }

        protected virtual void DrawImage(ref UIElementDrawParams drawParams) {
        }

        protected virtual void DrawFocus(ref UIElementDrawParams drawParams) {
            drawParams.DrawFocusRectangle();
        }

        public bool ChildElementsDirty {
            get {
                return this.childElementsCollectionDirty;
            }
        }

        protected static object ExtractExistingElement(System.Collections.ArrayList existingElements, Type type, bool removeExtractedElement) {
            return ExtractExistingElement(existingElements, type, removeExtractedElement, null);
        }

        // Overload to allow for specifying a context so we can find elements of the specified type
        // that have the same context.
        protected static object ExtractExistingElement(System.Collections.ArrayList existingElements, Type type, bool removeExtractedElement, object context) {
            if (existingElements == null) {
                return null;
            }

            for (int i = 0; i < existingElements.Count; ++i) {
                object element = existingElements[i];

                if (element == null) {
                    continue;
                }

                Shared.DisposableObject disposableElement = element as Shared.DisposableObject;
                if (disposableElement != null && disposableElement.Disposed) {
                    continue;
                }

                if (element.GetType() == type) {
                    // If a context was specified, check if it also matches.
                    if (context != null && element is UIElement && !((UIElement)element).HasContext(context))
                        continue;

                    if (removeExtractedElement) {
                        existingElements[i] = null;
                    }

                    return element;
                }
            }

            return null;
        }

        public static System.Drawing.Rectangle GetDeskTopWorkArea(System.Drawing.Rectangle rect) {
            return Utilities.ScreenFromRectangle(rect).WorkingArea;
        }

        #region Middle button panning support...

        private static MousePanningParams MousePanning = new MousePanningParams();

        private struct MousePanningParams
        {
            public const int panThreshold = 4;
            public const int maxPanTime = 500;
            public const int minPanTime = 5;

            public System.Windows.Forms.Timer horzTimer;
            public System.Windows.Forms.Timer vertTimer;
            public System.EventHandler horzTimerTickHandler;
            public System.EventHandler vertTimerTickHandler;
            public System.Drawing.Point origin;
            public System.Windows.Forms.Cursor oldCursor;
            public OriginMarker originMarker;
            public UIElement panningElement;
        }

        protected virtual bool SupportsVerticalMousePanning
        {
            get { return false; }
        }

        protected virtual bool SupportsHorizontalMousePanning
        {
            get { return false; }
        }

        protected virtual void OnMousePanHorizontal(int delta)
        {
        }

        protected virtual void OnMousePanVertical(int delta)
        {
        }

        private System.Windows.Forms.Cursor GetPanCursor(bool supportsVerticalPanning, bool supportsHorizontalPanning)
        {
            if (!supportsVerticalPanning && !supportsHorizontalPanning)
                return this.Cursor;

            // if we're on origin, then use the correct type of move cursor
            if (supportsVerticalPanning && supportsHorizontalPanning && UIElement.GetHorizontalDelta() == 0 && UIElement.GetVerticalDelta() == 0)
                return System.Windows.Forms.Cursors.NoMove2D;
            else if (supportsVerticalPanning && !supportsHorizontalPanning && UIElement.GetVerticalDelta() == 0)
                return System.Windows.Forms.Cursors.NoMoveVert;
            else if (supportsHorizontalPanning && !supportsVerticalPanning && UIElement.GetHorizontalDelta() == 0)
                return System.Windows.Forms.Cursors.NoMoveHoriz;

            // figure out the closest pan cursor
            int horzDelta = System.Math.Abs(UIElement.GetHorizontalDelta());
            int vertDelta = System.Math.Abs(UIElement.GetVerticalDelta());

            // make sure we are checking the correct panning directions
            if (!supportsVerticalPanning)
                vertDelta = 0;

            if (!supportsHorizontalPanning)
                horzDelta = 0;

            if (vertDelta >= horzDelta)
                return UIElement.GetVerticalDelta() < 0 ? System.Windows.Forms.Cursors.PanNorth : System.Windows.Forms.Cursors.PanSouth;
            else
                return UIElement.GetHorizontalDelta() < 0 ? System.Windows.Forms.Cursors.PanWest : System.Windows.Forms.Cursors.PanEast;
        }

        // gets the current horizontal delta
        private static int GetHorizontalDelta()
        {
            System.Drawing.Point point = System.Windows.Forms.Cursor.Position;

            // in the same spot
            if (point.X == MousePanning.origin.X)
                return 0;

            // get the delta from origin to current
            int delta = System.Math.Abs(MousePanning.origin.X - point.X);

            // make sure the delta is above the panning threshold
            if (delta < UIElement.MousePanningParams.panThreshold)
                return 0;

            if (point.X < MousePanning.origin.X)
                return delta * -1;
            
            return delta;
        }

        // gets the current vertical delta
        private static int GetVerticalDelta()
        {
            System.Drawing.Point point = System.Windows.Forms.Cursor.Position;

            // in the same spot
            if (point.Y == MousePanning.origin.Y)
                return 0;

            // get the delta from origin to current
            int delta = System.Math.Abs(MousePanning.origin.Y - point.Y);

            // make sure the delta is above the panning threshold
            if (delta < UIElement.MousePanningParams.panThreshold)
                return 0;

            if (point.Y < MousePanning.origin.Y)
                return delta * -1;

            return delta;
        }

        // gets the current vertical timer interval
        private static int GetVertTimerInterval()
        {
            // the object is to translate the vertical delta into a timer interval
            // will use an exponential decay
            int maxTime = UIElement.MousePanningParams.maxPanTime;
            int minTime = UIElement.MousePanningParams.minPanTime;

            // calculate the decay constant
            double lambda = System.Math.Log(maxTime / minTime);

            // get the fractional scroll factor between -1 and 1
            double scrollFactor = (double)UIElement.GetVerticalDelta() / ((double)GetPanningScreenHeight());

            // adjust the scroll factor by the decay constant
            scrollFactor = System.Math.Abs(scrollFactor * lambda);

            // calculate the next interval
            int timeInterval = (int)((float)maxTime / System.Math.Pow(System.Math.E, scrollFactor));

            // never less than one 
            if (timeInterval < 1)
                timeInterval = 1;

            return timeInterval;
        }

        // gets the current horizontal timer interval
        private static int GetHorzTimerInterval()
        {
            // the object is to translate the horizontal delta into a timer interval
            // will use an exponential decay
            int maxTime = UIElement.MousePanningParams.maxPanTime;
            int minTime = UIElement.MousePanningParams.minPanTime;

            // calculate the decay constant
            double lambda = System.Math.Log(maxTime / minTime);

            // get the fractional scroll factor between -1 and 1
            double scrollFactor = (double)UIElement.GetHorizontalDelta() / ((double)GetPanningScreenWidth());

            // adjust the scroll factor by the decay constant
            scrollFactor = System.Math.Abs(scrollFactor * lambda);

            // calculate the next interval
            int timeInterval = (int)((float)maxTime / System.Math.Pow(System.Math.E, scrollFactor));

            // never less than one 
            if (timeInterval < 1)
                timeInterval = 1;

            return timeInterval;
        }

        private static int GetPanningScreenWidth()
        {
            // get the working rect of the screen
            System.Drawing.Rectangle rect = Utilities.GetPrimaryScreen().WorkingArea;
            
            return (int)(((float)(rect.Width)) * 0.4f);
        }

        private static int GetPanningScreenHeight()
        {
            // get the working rect of the screen
            System.Drawing.Rectangle rect = Utilities.GetPrimaryScreen().WorkingArea;
            
            return (int)(((float)(rect.Height)) * 0.4f);
        }

        internal static void StopPanning()
        {
            // disconnect the tick handler if required
            if (MousePanning.horzTimer != null)
            {
                MousePanning.horzTimer.Tick -= MousePanning.horzTimerTickHandler;
                MousePanning.horzTimer.Stop();
                MousePanning.horzTimerTickHandler = null;
                MousePanning.horzTimer = null;
            }

            // cleanup the vertical timer
            if (MousePanning.vertTimer != null)
            {
                MousePanning.vertTimer.Tick -= MousePanning.vertTimerTickHandler;
                MousePanning.vertTimer.Stop();
                MousePanning.vertTimerTickHandler = null;
                MousePanning.vertTimer = null;
            }

            // restore the cursor
            if (MousePanning.oldCursor != null)
                System.Windows.Forms.Cursor.Current = MousePanning.oldCursor;

            if (null != MousePanning.originMarker)
            {
                MousePanning.originMarker.Hide();

                // cleanup the origin marker
                if (null != MousePanning.originMarker)
                    MousePanning.originMarker.Dispose();

                MousePanning.originMarker = null;
            }

            MousePanning.panningElement = null;
        }

        private void OnVertTimerTick(object sender, System.EventArgs args)
        {
            if (MousePanning.vertTimer == null)
                return;

            bool supportsHorizontalPanning = this.SupportsHorizontalMousePanning;

            // update cursor
            System.Windows.Forms.Cursor.Current = GetPanCursor(true, supportsHorizontalPanning);

            // if going horizontal faster, switch timers
            if (supportsHorizontalPanning && System.Math.Abs(UIElement.GetHorizontalDelta()) > System.Math.Abs(UIElement.GetVerticalDelta()))
            {
                MousePanning.vertTimer.Stop();
                
                if (MousePanning.horzTimer != null)
                {
                    MousePanning.horzTimer.Interval = UIElement.GetHorzTimerInterval();
                    MousePanning.horzTimer.Start();
                }

                return;
            }

            if (MousePanning.vertTimer == null)
                return;

            // update the interval
            MousePanning.vertTimer.Interval = UIElement.GetVertTimerInterval();

            // scroll the element
            if (UIElement.GetVerticalDelta() != 0)
                this.OnMousePanVertical(UIElement.GetVerticalDelta());
        }

        private void OnHorzTimerTick(object sender, System.EventArgs args)
        {
            if (MousePanning.horzTimer == null)
                return;

            bool supportsVerticalPanning = this.SupportsVerticalMousePanning;

            // update cursor
            System.Windows.Forms.Cursor.Current = GetPanCursor(supportsVerticalPanning, true);

            // if going vertical faster, switch timers
            if (supportsVerticalPanning && System.Math.Abs(UIElement.GetVerticalDelta()) > System.Math.Abs(UIElement.GetHorizontalDelta()))
            {
                MousePanning.horzTimer.Stop();
                
                if (MousePanning.vertTimer != null)
                {
                    MousePanning.vertTimer.Interval = UIElement.GetVertTimerInterval();
                    MousePanning.vertTimer.Start();
                }

                return;
            }

            if (MousePanning.horzTimer == null)
                return;

            // update the interval
            MousePanning.horzTimer.Interval = UIElement.GetHorzTimerInterval();

            // scroll the element
            if (UIElement.GetHorizontalDelta() != 0)
                this.OnMousePanHorizontal(UIElement.GetHorizontalDelta());
        }

        #endregion // Middle button panning support...
        
        protected bool HasCapture
        {
            get
            {
                ControlUIElementBase controlElement = this.ControlElement;

                return null != controlElement && controlElement.ElementWithMouseCapture ==  this;
            }
        }

        public virtual bool CancelCaptureOnEscape 
        {
            get { return true; }
        }

        /// <summary>
        /// Allows uielements to be drawn with Xp themes.
        /// </summary>
        /// <param name="drawParams">The draw parameters</param>
        /// <returns>True if the element was drawn by the theme</returns>
        protected virtual bool DrawTheme(ref UIElementDrawParams drawParams) {
            return false;
        }

        protected virtual void DrawChildElements(ref UIElementDrawParams drawParams) {
            for (int i = 0; i < childElementsCollection.Count; i++) {
                UIElement child = childElementsCollection[i] as UIElement;
                child.DrawElement(ref drawParams);
            }
        }

        protected virtual System.Drawing.Rectangle IntersectInvalidRect(System.Drawing.Rectangle invalidRect) {
            return System.Drawing.Rectangle.Intersect(invalidRect, Rect);
        }

        public static bool IsContextOfType(object context, Type typeToCheck) {
            if (null == context || null == typeToCheck) {
                return false;
            }

            Type contextType = context.GetType();

            if (contextType == typeToCheck || typeToCheck.IsAssignableFrom(contextType)) {
                return true;
            }

            return false;
        }


        public virtual IToolTipItem ToolTipItem
        {
            get { return this.toolTipItem; }
            set { this.toolTipItem = value; }
        }

        /// <summary>
        /// Gets the IInkProvider object for the this element
        /// </summary>
        protected virtual IInkProvider InkProvider 
        {
            get 
            {
                UIElement element = this;

                while (null != element.parentElement)
                    element = element.parentElement;

                ControlUIElementBase ctrlElement = element as ControlUIElementBase;

                return null != ctrlElement ? ctrlElement.GetInkProvider() : null;
            }
        }

        #region Embeddable Editor Element Accessibility Changes

        /// <summary>
        /// Returns true if this element has an AccessibilityInstance 
        /// otherwise returns false.
        /// </summary>
        public virtual bool IsAccessibleElement 
        {
            get { return false; }
        }

        /// <summary>
        /// Returns the accessible object for this element
        /// </summary>
        public virtual System.Windows.Forms.AccessibleObject AccessibilityInstance
        {
            get { return null; }
        }

        public System.Windows.Forms.AccessibleObject AccessibilityInstanceResolved 
        {
            get 
            {
                System.Windows.Forms.AccessibleObject accessibleObject = this.AccessibilityInstance;

                return null != accessibleObject ? accessibleObject : (null != this.parentElement ? this.parentElement.AccessibilityInstanceResolved : null); 
            }
        }

        /// <summary>
        /// Returns the <see cref="System.Windows.Forms.AccessibleObject"/> for the next element.
        /// </summary>
        /// <param name="navdir">Indicates which direction to navigate</param>
        /// <returns><see cref="System.Windows.Forms.AccessibleObject"/> of next element if one is found otherwise null.</returns>
        public virtual System.Windows.Forms.AccessibleObject Navigate (System.Windows.Forms.AccessibleNavigation navdir) {
            return this.Navigate(navdir, null);
        }

        /// <summary>
        /// Returns the <see cref="System.Windows.Forms.AccessibleObject"/> for the next element.
        /// </summary>
        /// <param name="navdir">Indicates which direction to navigate</param>
        /// <param name="includedTypes">Indicates which types of elements to navidate to or null to skip elements not of the specified types</param>
        /// <returns><see cref="System.Windows.Forms.AccessibleObject"/> of next element if one is found otherwise null.</returns>
        public virtual System.Windows.Forms.AccessibleObject Navigate (System.Windows.Forms.AccessibleNavigation navdir, Type[] includedTypes) {
            switch (navdir) {
                case System.Windows.Forms.AccessibleNavigation.Left:
                case System.Windows.Forms.AccessibleNavigation.Up:
                case System.Windows.Forms.AccessibleNavigation.Right:
                case System.Windows.Forms.AccessibleNavigation.Down:
                    System.Windows.Forms.AccessibleObject returnObj = this.DirectionNavigateHelper(navdir, true, includedTypes);
                    if ( returnObj == null )
                        returnObj = this.DirectionNavigateHelper(navdir, false, includedTypes);

                    return returnObj;

                case System.Windows.Forms.AccessibleNavigation.Previous:
                case System.Windows.Forms.AccessibleNavigation.Next:
                {
                    // need the parent and the index of this element within the parent
                    // if no parent then return null (for this or a child)
                    if (this.Parent == null)
                        return null;

                    int indexInParent = this.Parent.ChildElements.IndexOf(this);

                    int dir;
                    int position;
                    if (navdir == System.Windows.Forms.AccessibleNavigation.Previous) 
                    {
                        dir = -1;
                        position = -1;
                    }
                    else
                    {
                        dir = 1;
                        position = this.Parent.ChildElements.Count;
                    }

                    int index = indexInParent + dir;

                    while (index != position)
                    {
                        UIElement tmpElement = this.Parent.ChildElements[index];

                        if (null != tmpElement && tmpElement.IsAccessibleElement && IsObjectInTypeList(tmpElement, includedTypes))
                            return tmpElement.AccessibilityInstance;
                    
                        index += dir;
                    }

                    return null;
                }

                case System.Windows.Forms.AccessibleNavigation.FirstChild:
                {
                    System.Windows.Forms.AccessibleObject ctlAccChild = this.AccessibilityInstance;

                    return ctlAccChild != null && ctlAccChild.GetChildCount() > 0
                        ? ctlAccChild.GetChild(0)
                        : null;
                }

                case System.Windows.Forms.AccessibleNavigation.LastChild:
                {
                    System.Windows.Forms.AccessibleObject ctlAccParent = this.AccessibilityInstance;

                    if (ctlAccParent != null) {
                        int childCount = ctlAccParent.GetChildCount();
                        return (childCount <= 0) 
                            ? null 
                            : ctlAccParent.GetChild(childCount - 1);
                    }

                    return null;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns accessibility object based on placement on the screen
        /// </summary>
        /// <param name="navdir">Direction of navigation</param>
        /// <param name="withinOppositeBounds">True to only consider elements that overlap this element in the opposite axis</param>
        /// <param name="includedTypes">Types of elements to consider, or null for all</param>
        /// <returns>The accessible object of the element found, or null</returns>
        private System.Windows.Forms.AccessibleObject DirectionNavigateHelper (System.Windows.Forms.AccessibleNavigation navdir, bool withinOppositeBounds, Type[] includedTypes) {
            if (this.Parent == null)
                return null;

            System.Drawing.Rectangle thisRect = this.Rect;
            UIElement useElement = null;

            // go through all of the elements in the parent
            foreach (UIElement element in this.Parent.ChildElements) 
            {
                // skip ourselves
                if (element == this || element == null || !element.IsAccessibleElement || !IsObjectInTypeList(element, includedTypes))
                    continue;

                System.Drawing.Rectangle elementRect = element.Rect;

                switch (navdir) {
                    case System.Windows.Forms.AccessibleNavigation.Up:
                        {
                            // don't check current if not located vertically above us
                            if (withinOppositeBounds && (elementRect.Right <= thisRect.Left || elementRect.Left >= thisRect.Right) || elementRect.Top >= thisRect.Top)
                                continue;

                            if (useElement == null)
                            {
                                useElement = element;
                                continue;
                            }

                            System.Drawing.Rectangle newUseElementRect = useElement.Rect;
                            if (newUseElementRect.Top >= elementRect.Top)
                                continue;

                            useElement = element;
                            continue;
                        }

                    case System.Windows.Forms.AccessibleNavigation.Down:
                        {
                            // don't check current if not located vertically below us
                            if (withinOppositeBounds && (elementRect.Right < thisRect.Left || elementRect.Left >= thisRect.Right) || elementRect.Top <= thisRect.Top)
                                continue;

                            if (useElement == null)
                            {
                                useElement = element;
                                continue;
                            }

                            System.Drawing.Rectangle newUseElementRect = useElement.Rect;
                            if (newUseElementRect.Top <= elementRect.Top)
                                continue;

                            useElement = element;
                            continue;
                        }

                    case System.Windows.Forms.AccessibleNavigation.Left:
                        {
                            // don't check current if not located horizontally left of us
                            if (withinOppositeBounds && (elementRect.Bottom < thisRect.Top || elementRect.Top >= thisRect.Bottom) || elementRect.Left >= thisRect.Left)
                                continue;

                            if (useElement == null)
                            {
                                useElement = element;
                                continue;
                            }

                            System.Drawing.Rectangle newUseElementRect = useElement.Rect;
                            if (newUseElementRect.Left >= elementRect.Left)
                                continue;

                            useElement = element;
                            continue;
                        }

                    case System.Windows.Forms.AccessibleNavigation.Right:
                        {
                            // don't check current if not located horizontally right of us
                            if (withinOppositeBounds && (elementRect.Bottom < thisRect.Top || elementRect.Top >= thisRect.Bottom) || elementRect.Left <= thisRect.Left)
                                continue;

                            if (useElement == null)
                            {
                                useElement = element;
                                continue;
                            }

                            System.Drawing.Rectangle newUseElementRect = useElement.Rect;
                            if (newUseElementRect.Left <= elementRect.Left)
                                continue;

                            useElement = element;
                            continue;
                        }
                }
            }

            if (null != useElement && useElement.IsAccessibleElement)
                return useElement.AccessibilityInstance;

            return null;
        }

        /// <summary>
        /// Returns the <see cref="System.Windows.Forms.AccessibleObject"/> for the specified screen coordinates.
        /// </summary>
        /// <param name="x">Screen x coordinate</param>
        /// <param name="y">Screen y coordinate</param>
        /// <returns><see cref="System.Windows.Forms.AccessibleObject"/> for specified coordinates or null if no associated element was found</returns>
        public virtual System.Windows.Forms.AccessibleObject HitTest (int x, int y) {
            System.Windows.Forms.Control parentControl = this.Control;

            // if we dont' have a control return null;
            if (null == parentControl || parentControl.IsDisposed || !parentControl.IsHandleCreated)
                return null;

            System.Drawing.Point point = new System.Drawing.Point(x, y);

            System.Drawing.Point clientPoint = parentControl.PointToClient(point);

            UIElement element = this.ElementFromPoint(clientPoint);

            if (null == element)
                return null;

            while (null != element)
            {
                if (element.IsAccessibleElement)
                {
                    System.Windows.Forms.AccessibleObject ao = element.AccessibilityInstance;

                    if (null != ao)
                        return ao;
                }

                if (element == this)
                    break;

                element = element.Parent;
            }

            return null;
        }

        #endregion // Embeddable Editor Element Accessibility Changes
        
        /// <summary>
        /// Returns the region containing the focus and/or selection rect(s).
        /// </summary>
        public virtual System.Drawing.Region ThemedElementRegion {
            get {
                return null;
            }
        }

        /// <summary>
        /// Used by DirectionNavigateHelper and Navigate
        /// </summary>
        /// <param name="obj">Object</param>
        /// <param name="typeList">Array of types to that obj may or may not match</param>
        /// <returns><b>True</b> if obj matches one of the types in the array or typeList parameter is null</returns>
        private static bool IsObjectInTypeList (object obj, System.Type[] typeList) {
            if (null == typeList) return true;

            bool result = false;
            foreach (System.Type type in typeList) {

                if (type.IsAssignableFrom(obj.GetType())) {
                    result = true;
                    break;
                }
            }

            return result;
        }

        public bool IsDescendantOf( UIElement element ) 
        {
            UIElement testelement = this;
            while ( testelement != null && testelement != element )
                testelement = testelement.Parent;

            return null != testelement;
        }

        #region ComponentRole

        /// <summary>
        /// Returns the <b>UIRole</b>.
        /// </summary>
        public virtual Infragistics.Win.AppStyling.UIRole UIRole
        {
            get { return null; }
        }

        /// <summary>
        /// Returns the resolved <b>UIRole</b>.
        /// </summary>
        public Infragistics.Win.AppStyling.UIRole UIRoleResolved
        {
            get 
            {
                Infragistics.Win.AppStyling.UIRole role = this.UIRole;

                return (null == role && null != this.parentElement) ? this.parentElement.UIRoleResolved : role;
            }
        }

        /// <summary>
        /// Returns <b>ComponentRole</b> of the container control (or embeddable editor owner) containing this ui element.
        /// </summary>
        /// <returns>Returns <b>ComponentRole</b> or null.</returns>
        protected internal Infragistics.Win.AppStyling.ComponentRole GetComponentRole( )
        { 
            UIElement elem = this;
            while ( null != elem && ! ( elem is ControlUIElementBase ) &&  ! ( elem is EmbeddableUIElementBase ) )
            {
                elem = elem.parentElement;
            }

            Infragistics.Win.AppStyling.ComponentRole role = null;
            
            if ( elem is EmbeddableUIElementBase )
            {
                EmbeddableUIElementBase elemBase = (EmbeddableUIElementBase)elem;
                role = elemBase.Owner.GetComponentRole( elemBase.OwnerContext );
            }
            else if ( null != elem )
            {
                role = elem.ControlElement.ComponentRole;
            }

            return role;
        }

        /// <summary>
        /// Returns <b>UIRole</b> with the specified name.
        /// </summary>
        /// <param name="roleName">The name of the role</param>
        /// <returns>The role, or null if there is no component role.</returns>
        protected Infragistics.Win.AppStyling.UIRole GetUIRole( string roleName )
        {
            Infragistics.Win.AppStyling.ComponentRole role = this.GetComponentRole( );

            return null != role ? role.GetRole( roleName ) : null;
        }

        #endregion //ComponentRole

        #region ElementDump

        [System.Diagnostics.Conditional("DEBUG")]
        internal void DumpElementTree( )
        {
            UIElement.DumpElementTree( this );
        }

        private static void DumpElementTree( UIElement parentElement )
        {
            if ( parentElement.HasChildElements )
            {
                foreach ( UIElement element in parentElement.ChildElements )
                {
                    UIElement.DumpElementTree( element );
                }
            }
        }

        #endregion //ElementDump

        /// <summary>
        /// Returns the non-client hit test code for the given point. By default the parent element is asked, and the top element returns HTCLIENT.
        /// </summary>
        /// <param name="point">Point to be considered for being inside or outside the element rect</param>
        /// <returns>Integer hit test code</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual int GetNonClientHitTestCode( Point point )
        {
            const int HTCLIENT = 1;

            return this.parentElement != null ? this.parentElement.GetNonClientHitTestCode(point) : HTCLIENT;
        }

        /// <summary>
        /// Starts the element transition operation.
        /// </summary>
        /// <param name="settings">The settings object associated with this operation</param>
        /// <param name="transitionType">the type of transition</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void InitiateTransition(TransitionSettings settings, UIElementTransitionType transitionType)
        {
            Transition transition = null;

            switch (transitionType)
            {
                case UIElementTransitionType.Fade: transition = FadeTransition.Instance; break;
                default: transition = FadeTransition.Instance; break;
            }

            this.ControlElement.InitiateTransition(settings, transition, this); 
        }
        

        #region FindElementInDirection

        #region Static Methods

        /// <summary>
        /// Returns the first element found in the specified direction from the given starting element.
        /// </summary>
        /// <param name="direction">The direction to search for a UIElement</param>
        /// <param name="startingElement">The starting UIElement</param>
        /// <returns>The first UIElement found in the specified direction.</returns>
        public static UIElement FindElementInDirection(FindDirection direction, UIElement startingElement)
        {
            return FindElementInDirection(direction, new FindElementEvaluator(startingElement));
        }


        /// <summary>
        /// Returns the first element found in the specified direction using the given evaluator.
        /// </summary>
        /// <param name="direction">The direction to search for a UIElement</param>
        /// <param name="evaluator">The FindElementEvaluator object that serves as the initial evaluator</param>
        /// <returns>The first UIElement found in the specified direction.</returns>
        public static UIElement FindElementInDirection(FindDirection direction, FindElementEvaluator evaluator)
        {
            if (evaluator == null)
                throw new ArgumentNullException("evaluator");

            // Search for a UIElement in the specified direction
            UIElement foundElement = FindClosestElementInDirection(direction, evaluator);

            // If we did find a UIElement or we aren't wrapping around, return the result.
            if (foundElement != null || !evaluator.WrapAround)
                return foundElement;

            // If didn't find an element, select a wrap-around element
            // To do so, search the opposite direction from the furthest point in the specified direction. 
            // This will select the item on the opposite edge.
            return FindFarthestElementInDirection(GetOppositeDirection(direction), evaluator);
        }


        /// <summary>
        /// Searches ancestor element hierarchy from the starting element specified by the <see cref="FindElementEvaluator"/> parameter, 
        /// looking for elements that best match the search criteria, filters, and exclusions.
        /// </summary>
        /// <param name="direction">The direction to search for a UIElement</param>
        /// <param name="evaluator">The <see cref="FindElementEvaluator"/> object that serves as the initial evaluator</param>
        /// <returns>Returns the UIElement that best matches the given direction and search options</returns>
        static private UIElement FindClosestElementInDirection(FindDirection direction, FindElementEvaluator evaluator)
        {
            UIElement previousParent = evaluator.StartingElement;
            UIElement parent = evaluator.StartingElement.parentElement;

            UIElement closestElement = null;

            // Walk the ancestors of our starting element, and search their children
            while (parent != null && evaluator.SearchParent(previousParent))
            {
                UIElement closestElementInParent = parent.FindClosestChildElementInDirection(direction, evaluator, previousParent);

                // If the parent's children contained a UIElement that we found, but options say not to search ancestors
                // after finding a UIElement, just return that element
                if (closestElementInParent != null && !evaluator.SearchAncestorsWhenElementFound)
                    return closestElementInParent;

                // Compare the candidate from our parent to the previously found candidate (if any) and find the best one.
                closestElement = evaluator.StartingElement.GetCloserElementInDirection(direction, closestElement, closestElementInParent);

                previousParent = parent;
                parent = parent.parentElement;
            }

            return closestElement;
        }


        /// <summary>
        /// Searches the children of the current element for a descendant in the specified direction that is the closest to 
        /// the starting element, using the given evaluator object.
        /// </summary>
        /// <param name="direction">The direction to search for a UIElement</param>
        /// <param name="evaluator">The FindElementEvaluator object that serves as the initial evaluator</param>
        /// <param name="childToExclude">The child element to exclude from the search operation</param>
        /// <returns>Returns UIElement object or null</returns>
        private UIElement FindClosestChildElementInDirection(FindDirection direction, FindElementEvaluator evaluator, UIElement childToExclude)
        {
            // Return ourself if we can be found in the specified direction
            if (childToExclude == null && this.CanFindInDirection(direction, evaluator))
            {
                // If this element meets the criteria established in the specified evaluator, use it
                if (evaluator.IsFindCandidate(this))
                    return this;
            }

            // Skip this candidate if:
            //  - No part of it can contain a UIElement in the specified direction
            //  - our evaluator says not to search our descendants, 
            if (!this.CanContainFindableElementInDirection(direction, evaluator.StartingElement.Rect) || !evaluator.SearchDescendants(this))
                return null;

            UIElement closestElement = null;

            // Our children count does not impact find operations, so just iterate.
            foreach (UIElement child in this.ChildElements)
            {
                // Ignore just the child we are excluded in case this object
                // checks the same element over and over (e.g. sibling elements only)
                if (object.ReferenceEquals(child, childToExclude))
                    continue;

                // Find the best matching candidate in the child element's descendants
                UIElement closestDescendant = child.FindClosestChildElementInDirection(direction, evaluator, null);

                // Compare the best candidate from the child object to the previously found candidate (if any)
                // and find the best one.
                closestElement = evaluator.StartingElement.GetCloserElementInDirection(direction, closestElement, closestDescendant);
            }

            	return closestElement;
        }


        /// <summary>
        /// Searches descendants of the current element for an element that is the farthest from the StartingElement in the specified direction
        /// using the given evaluator, ignoring children that exist in the childToExclude collection.
        /// </summary>
        /// <param name="direction">The direction to search for a UIElement</param>
        /// <param name="evaluator">The FindElementEvaluator object that serves as the initial evaluator</param>
        /// <param name="childToExclude">The child element to exclude from the search operation</param>
        /// <returns>Returns UIElement object or null</returns>
        private UIElement FindFarthestChildElementInDirection(FindDirection direction, FindElementEvaluator evaluator, UIElement childToExclude)
        {
            if (this.CanContainFindableElementInDirection(direction, evaluator.StartingElement.Rect) && evaluator.SearchDescendants(this))
            {
                UIElement farthestElement = null;

                // If the current element was found and our children should be excluded, iterate our children.
                foreach (UIElement child in this.ChildElements)
                {
                    // Ignore our excluded child if this child is an immediate sibling to it 
                    // (this helps us know when to stop in a "find next" search
                    if (object.ReferenceEquals(child, childToExclude))
                        continue;

                    // Find the best matching candidate in the child element element and its descendants
                    UIElement farthestDescendant = child.FindFarthestChildElementInDirection(direction, evaluator, null);

                    // Compare the best candidate from the child object to the previously found candidate (if any)
                    // and find the best one.
                    farthestElement = evaluator.StartingElement.GetFartherElementInDirection(direction, farthestElement, farthestDescendant);
                }

                // If a candidate was found, return it.
                if (farthestElement != null)
                    return farthestElement;
            }

            // Return ourself if we can be found in the specified direction
            if (childToExclude == null && this.CanFindInDirection(direction, evaluator))
            {
                // If this element meets the criteria established in the specified evaluator, use it
                if (evaluator.IsFindCandidate(this))
                    return this;
            }

            // No elements suitable were found, return null
            return null;
        }


        /// <summary>
        /// Searches the hierarchy for the element that is the farthest from the StartingElement in the specified direction
        /// using the given evaluator.
        /// </summary>
        /// <param name="direction">The direction to search for a UIElement</param>
        /// <param name="evaluator">The FindElementEvaluator object that serves as an initial evaluator</param>
        /// <returns>Returns UIElement object or null</returns>
        static private UIElement FindFarthestElementInDirection(FindDirection direction, FindElementEvaluator evaluator)
        {
            UIElement previousParent = evaluator.StartingElement;
            UIElement parent = evaluator.StartingElement.parentElement;

            UIElement farthestElement = null;

            // Walk up the ancestors of our element, finding the farthest element from each of them
            while (parent != null && evaluator.SearchParent(previousParent))
            {
                UIElement farthestChild = parent.FindFarthestChildElementInDirection(direction, evaluator, previousParent);

                // Compare the farthest element of each parent
                farthestElement = evaluator.StartingElement.GetFartherElementInDirection(direction, farthestElement, farthestChild);

                previousParent = parent;
                parent = parent.parentElement;
            }
            return farthestElement;
        }


        /// <summary>
        /// Returns the distance between this element and the other element, in the given direction.
        /// Caller is responsible for ensuring that the two elements should be examined for proximity. 
        /// </summary>
        /// <param name="direction">The direction to search for a UIElement</param>
        /// <param name="destinationElement">The UIElement that is being evaluated for proximity to this element</param>
        /// <returns>Returns an integer that represents the distance between this</returns>
        private int CalculateDirectionalDistance(FindDirection direction, UIElement destinationElement)
        {
            Rectangle thisElementRect = this.Rect;
            Rectangle destinationElementRect = destinationElement.Rect;

            int distance;

            switch (direction)
            {
                case FindDirection.Above:
                    distance = thisElementRect.Top - destinationElementRect.Bottom;
                    break;

                case FindDirection.Below:
                    distance = destinationElementRect.Top - thisElementRect.Bottom;
                    break;

                case FindDirection.Left:
                    distance = thisElementRect.Left - destinationElementRect.Right;
                    break;

                case FindDirection.Right:
                    distance = destinationElementRect.Left - thisElementRect.Right;
                    break;

                default:
                    return Int32.MaxValue;
            }

            // If the distance is negative, they are overlapping, so return 0
            if (distance < 0)
                return 0;

            return distance;
        }


        /// <summary>
        /// Returns the distance between the center line of this element and the other element, in the given direction.
        /// Caller is responsible for ensuring that the two elements should be examined for proximity. 
        /// </summary>
        /// <param name="direction">The direction to search for a UIElement</param>
        /// <param name="destinationElement">The UIElement that is being evaluated for proximity to this element</param>
        /// <returns>Returns an integer that represents the distance between this</returns>
        private int CalculateDirectionalDistanceFromCenterLine(FindDirection direction, UIElement destinationElement)
        {
            Rectangle destinationRect = destinationElement.Rect;
            Rectangle thisElementRect = this.Rect;

            int thisCenterLine;
            int closestEdgeDelta1;
            int closestEdgeDelta2;

            int thisTopEdge;
            int thisBottomEdge;

            int closestCenterLineDistance;

            switch (direction)
            {
                case FindDirection.Above:
                case FindDirection.Below:
                    // This is the horizontal centerline of our candidate
                    thisCenterLine = (thisElementRect.Left + thisElementRect.Right) / 2;

                    if (destinationRect.Left <= thisCenterLine && thisCenterLine <= destinationRect.Right)
                        return 0;

                    // Get the distance between the start of our destination line and the starting element's center 
                    closestEdgeDelta1 = Math.Abs(thisCenterLine - destinationRect.Left);

                    // Get the distance between the end of our destination line and the starting element's center 
                    closestEdgeDelta2 = Math.Abs(thisCenterLine - destinationRect.Right);

                    // The best edge to the center of our candidate is the closest of the two edges
                    return Math.Min(closestEdgeDelta1, closestEdgeDelta2);

                case FindDirection.Left:
                case FindDirection.Right:
                    // This is the vertical centerline of our candidate
                    thisTopEdge = (thisElementRect.Top + thisElementRect.Bottom) / 2; ;

                    if (destinationRect.Top <= thisTopEdge && thisTopEdge <= destinationRect.Bottom)
                        return 0;

                    // Get the distance between the start of our destination line and the starting element's center 
                    thisBottomEdge = Math.Abs(thisTopEdge - destinationRect.Top); ;

                    // Get the distance between the end of our destination line and the starting element's center 
                    closestCenterLineDistance = Math.Abs(thisTopEdge - destinationRect.Bottom);

                    // The best edge to the center of our candidate is the closest of the two edges
                    return Math.Min(thisBottomEdge, closestCenterLineDistance);

                default:
                    return Int32.MaxValue;
            }
        }


        /// <summary>
        /// Returns a value indicating whether the current element is the source of the search, 
        /// or is capable of containing an element in the specified direction.
        /// </summary>
        /// <param name="direction">The direction to search for a UIElement</param>
        /// <param name="findSourceRect">The rectangle around the source of the find operation</param>
        /// <returns>Returns whether the current element can possibly contain a findable element</returns>
        private bool CanContainFindableElementInDirection(FindDirection direction, Rectangle findSourceRect)
        {
            if (!this.IsPartiallyInDirection(direction, findSourceRect))
                return false;

            return this.HasOverlapInDirection(direction, findSourceRect);
        }
        

        /// <summary>
        /// Returns a value indicating whether the current element is not the source of the search, 
        /// and is capable of being found in the specified direction.
        /// </summary>
        /// <param name="direction">The direction to search for a UIElement</param>
        /// <param name="evaluator">The FindElementEvaluator evaluator serving as the initial evaluator</param>
        /// <returns>Returns whether the current element can possibly be found in the specified direction</returns>
        private bool CanFindInDirection(FindDirection direction, FindElementEvaluator evaluator)
        {
            Rectangle findSourceRect = evaluator.StartingElement.Rect;

            if (!evaluator.ExcludeOverlappedElements)
            {
                if (!this.IsPartiallyInDirection(direction, findSourceRect))
                    return false;
            }
            else
            {
                if (!this.IsFullyInDirection(direction, findSourceRect))
                    return false;
            }

            return this.HasOverlapInDirection(direction, findSourceRect);
        }


        /// <summary>
        /// Compares two element candidates and determines which is closest to the this
        /// in terms of the shortest distance between the two in the specified direction,
        /// and does not overlap this.
        /// </summary>
        /// <param name="direction">The direction to search for a UIElement</param>
        /// <param name="candidate1">The first candidate element to compare</param>
        /// <param name="candidate2">The second candidate element to compare</param>
        /// <returns>Returns the element that is closest to this element</returns>
        private UIElement GetCloserElementInDirection(FindDirection direction, UIElement candidate1, UIElement candidate2)
        {
            if (candidate1 == null)
                return candidate2;

            if (candidate2 == null)
                return candidate1;

            int candidate1Distance = this.CalculateDirectionalDistance(direction, candidate1);
            int candidate2Distance = this.CalculateDirectionalDistance(direction, candidate2);

            if (candidate1Distance < candidate2Distance)
                return candidate1;

            if (candidate2Distance < candidate1Distance)
                return candidate2;

            // The elements are the same distance from the surrounding element, check for the one that is close to the center line
            int candidate1DistanceFromCenterLine = this.CalculateDirectionalDistanceFromCenterLine(direction, candidate1);
            int candidate2DistanceFromCenterLine = this.CalculateDirectionalDistanceFromCenterLine(direction, candidate2);

            return candidate1DistanceFromCenterLine <= candidate2DistanceFromCenterLine ? candidate1 : candidate2;
        }


        /// <summary>
        /// Compares two element candidates and determines which is farthest to this 
        /// in terms of the longest distance between the two in the specified direction,
        /// and does not overlap this.
        /// </summary>
        /// <param name="direction">The direction to search for a UIElement</param>
        /// <param name="candidate1">The first candidate element to compare</param>
        /// <param name="candidate2">The second candidate element to compare</param>
        /// <returns>Returns the element that is farthest to this element</returns>
        private UIElement GetFartherElementInDirection(FindDirection direction, UIElement candidate1, UIElement candidate2)
        {
            if (candidate1 == null)
                return candidate2;

            if (candidate2 == null)
                return candidate1;

            int candidate1Distance = this.CalculateDirectionalDistance(direction, candidate1);
            int candidate2Distance = this.CalculateDirectionalDistance(direction, candidate2);

            if (candidate1Distance < candidate2Distance)
                return candidate2;

            if (candidate2Distance < candidate1Distance)
                return candidate1;

            // The elements are the same distance from our element, check for the one that is close to the center line
            int candidate1DistanceFromCenterLine = this.CalculateDirectionalDistanceFromCenterLine(direction, candidate1);
            int candidate2DistanceFromCenterLine = this.CalculateDirectionalDistanceFromCenterLine(direction, candidate2);

            return candidate1DistanceFromCenterLine <= candidate2DistanceFromCenterLine ? candidate1 : candidate2;
        }


        /// <summary>
        /// Returns the opposite direction of the specified direction.  For example, "Above" will return "Below".
        /// </summary>
        /// <param name="direction">The direction to search for a UIElement</param>
        /// <returns>The opposite of the specified direction</returns>
        static private FindDirection GetOppositeDirection(FindDirection direction)
        {
            switch (direction)
            {
                case FindDirection.Above:
                    return FindDirection.Below;

                case FindDirection.Below:
                    return FindDirection.Above;

                case FindDirection.Left:
                    return FindDirection.Right;

                case FindDirection.Right:
                    return FindDirection.Left;

                default:
                    return FindDirection.Below;
            }
        }


        /// <summary>
        /// Returns whether there is an overlap between the current element and the find source rect across the specified direction.
        /// </summary>
        /// <param name="direction">The direction to search for a UIElement</param>
        /// <param name="findSourceRect">The rectangle around the source of the find operation</param>
        /// <returns>Returns a value indicating whether the elements overlap</returns>
        private bool HasOverlapInDirection(FindDirection direction, Rectangle findSourceRect)
        {
            Rectangle thisElementRect = this.Rect;

            switch (direction)
            {
                case FindDirection.Above:
                case FindDirection.Below:
                    if ((findSourceRect.Left <= thisElementRect.Left && thisElementRect.Left <= findSourceRect.Right) ||
                            (findSourceRect.Left <= thisElementRect.Right && thisElementRect.Right <= findSourceRect.Right) ||
                            (thisElementRect.Left <= findSourceRect.Left && findSourceRect.Right <= thisElementRect.Right))
                        return true;
                    break;

                case FindDirection.Left:
                case FindDirection.Right:
                    if ((findSourceRect.Top <= thisElementRect.Top && thisElementRect.Top <= findSourceRect.Bottom) ||
                        (findSourceRect.Top <= thisElementRect.Bottom && thisElementRect.Bottom <= findSourceRect.Bottom) ||
                        (thisElementRect.Top <= findSourceRect.Top && findSourceRect.Bottom <= thisElementRect.Bottom))
                        return true;
                    break;
            }

            return false;
        }


        /// <summary>
        /// Return whether the current element is fully in the specified direction from the specified rect.
        /// </summary>
        /// <param name="direction">The direction to search for a UIElement</param>
        /// <param name="findSourceRect">The rectangle around the source of the find operation</param>
        /// <returns>Returns whether the rect is fully in the specified direction.</returns>
        private bool IsFullyInDirection(FindDirection direction, Rectangle findSourceRect)
        {
            switch (direction)
            {
                case FindDirection.Above:
                    Rectangle thisElementRect = this.Rect;
                    return thisElementRect.Bottom <= findSourceRect.Top;

                case FindDirection.Below:
                    Rectangle thisElementRect1 = this.Rect;
                    return thisElementRect1.Top >= findSourceRect.Bottom;

                case FindDirection.Left:
                    Rectangle thisElementRect2 = this.Rect;
                    return thisElementRect2.Right <= findSourceRect.Left;

                case FindDirection.Right:
                    Rectangle thisElementRect3 = this.Rect;
                    return thisElementRect3.Left >= findSourceRect.Right;

                default:
                    return false;
            }
        }


        /// <summary>
        /// Return whether the current element is partially in the specified direction from the specified rect.
        /// </summary>
        /// <param name="direction">The direction to search for a UIElement</param>
        /// <param name="findSourceRect">The rectangle around the source of the find operation</param>
        /// <returns>Returns whether the rect is partially in the specified direction.</returns>
        private bool IsPartiallyInDirection(FindDirection direction, Rectangle findSourceRect)
        {
            switch (direction)
            {
                case FindDirection.Above:
                    Rectangle thisElementRect = this.Rect;
                    return thisElementRect.Top < findSourceRect.Top;

                case FindDirection.Below:
                    Rectangle thisElementRect1 = this.Rect;
                    return thisElementRect1.Bottom > findSourceRect.Bottom;

                case FindDirection.Left:
                    Rectangle thisElementRect2 = this.Rect;
                    return thisElementRect2.Left < findSourceRect.Left;

                case FindDirection.Right:
                    Rectangle thisElementRect3 = this.Rect;
                    return thisElementRect3.Right > findSourceRect.Right;

                default:
                    return false;
            }
        }

        #endregion // Static Methods

        #endregion // FindElementInDirection
    }
}
