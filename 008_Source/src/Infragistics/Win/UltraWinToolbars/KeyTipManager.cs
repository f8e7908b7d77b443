/*
 * Drives keyboard key tips for a toolbars manager and its ribbon. Showing starts at a starting
 * container, either at once or after a 500 ms timer. Each container's providers are wrapped in
 * KeyTip objects whose values come from parent values, explicit values, mnemonics, captions or a
 * fallback letter, and conflicting values are then made distinct. Typed characters build up until
 * one value matches, which activates that provider. A provider with its own container is entered
 * by pushing the current level onto parallel stacks, and Esc or hiding pops them back. A private
 * provider class reserves main menu bar mnemonics while that bar is hidden.
 */
namespace Infragistics.Win.UltraWinToolbars
{
    #region Using directives.

    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;
    using Infragistics.Win;
    using Infragistics.Win.UltraWinToolbars;
    using System.Globalization;

    #endregion // Using directives.

    internal class KeyTipManager
    {
        #region Member Variables

        /// <summary>
        /// Interval in milliseconds for the show timer, so key tips appear half a second after
        /// ShowKeyTipsAfterDelay starts it.
        /// </summary>
        private const int ShowDelay = 500;
        /// <summary>
        /// Set when the timer shows key tips. The next TryHideKeyTips call clears it and returns
        /// false instead of hiding, so the first hide request after a delayed show is swallowed.
        /// </summary>
        private bool ignoreNextHiding;
        /// <summary>
        /// Non-null exactly while key tips are active (IsActive); null means no level is open.
        /// </summary>
        private IKeyTipContainer currentKeyTipContainer;
        private KeyTipCollection currentKeyTips;
        /// <summary>
        /// Tips for main menu bar mnemonics. IsReserved checks these, so generated values avoid
        /// their characters.
        /// </summary>
        private KeyTipCollection reservedKeyTips;

        /// <summary>
        /// Characters typed so far at the current level, upper-cased. Reset to empty each time a
        /// level's tips are shown.
        /// </summary>
        private string currentKeyTipValue = string.Empty;
        /// <summary>
        /// Value of the key tip matched last. It is pushed when a child level opens and ends the
        /// reserved tooltip title.
        /// </summary>
        private string currentActivateKeyTip;
        private bool displayingToolTip;
        private bool isHiding;
        private KeyTipForm keyTipForm;
        /// <summary>
        /// This stack, parentKeyTips and parentReservedKeyTips are pushed in ShowKeyTipsInContainer
        /// and popped in BackUpToParentContainer together, so their tops describe the same parent
        /// level.
        /// </summary>
        private Stack parentContainers;
        private Stack parentKeyTips;

        private Stack parentReservedKeyTips;
        /// <summary>
        /// Values of the key tips typed to open each child level, most recent on top;
        /// GetReservedKeyTipToolTipTitle reads them.
        /// </summary>
        private Stack activatedKeyTips;

        /// <summary>
        /// Root container that every full show begins from, after ShowKeyTips clears the stacks.
        /// </summary>
        private IKeyTipContainer startingKeyTipContainer;
        private UltraToolbarsManager toolbarsManager;
        /// <summary>
        /// Provider chosen by a typed match. It is cleared once ActivateKeyTipProvider has
        /// activated that same instance.
        /// </summary>
        private IKeyTipProvider providerPendingActivation;
        private System.Windows.Forms.Timer showKeyTipsTimer;

        #endregion //Member Variables

        #region Constructors

        public KeyTipManager(IKeyTipContainer startingKeyTipContainer, UltraToolbarsManager toolbarsManager)
        {
            this.startingKeyTipContainer = startingKeyTipContainer;
            this.toolbarsManager = toolbarsManager;
        }

        #endregion //Constructors

        #region Public Methods

        /// <summary>
        /// Activates the provider only if one of the current key tips belongs to it.
        /// </summary>
        public void ActivateKeyTipProvider(IKeyTipProvider provider)
        {
            this.ActivateKeyTipProvider(provider, true);
        }

        /// <summary>
        /// Hides without deactivating parent containers.
        /// </summary>
        public void HideKeyTips()
        {
            this.HideKeyTips(false);
        }

        /// <summary>
        /// Backs out one level. If no parent level remains the form closes; otherwise the parent's
        /// tips are shown again with the typed text reset.
        /// </summary>
        public void HideKeyTipsOfCurrentKeyTipContainer(bool deactivateCurrentContainer)
        {
            this.BackUpToParentContainer(deactivateCurrentContainer);
            if (this.currentKeyTipContainer == null)
                this.CloseKeyTipForm();
            else
                this.ShowKeyTipsInCurrentContainer();
        }

        /// <summary>
        /// Compares the single character against each reserved value, ignoring case under the
        /// current culture. Returns false when this level has no reserved tips.
        /// </summary>
        public bool IsReserved(char c)
        {
            if (this.reservedKeyTips != null)
            {
                foreach (KeyTip reservedKeyTip in this.reservedKeyTips)
                {
                    if (string.Compare(c.ToString(), reservedKeyTip.Value, true, CultureInfo.CurrentCulture) == 0)
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Does nothing when no level is open. Inside a reserved mnemonic menu level the whole
        /// session ends and ribbon focus is cleared; otherwise Esc backs out a single level and
        /// deactivates it.
        /// </summary>
        public void ProcessEscKey()
        {
            if (this.IsActive == false)
                return;

            if (this.currentKeyTipContainer is ReservedMnemonicKeyTipProvider)
            {
                this.HideReservedMnemonicToolTip();
                this.HideKeyTips();
                this.toolbarsManager.Ribbon.ClearItemWithFocus();
                return;
            }

            this.HideKeyTipsOfCurrentKeyTipContainer(true);
        }

        public void ProcessKey(char charCode)
        {
            this.ProcessKey(charCode, true);
        }

        /// <summary>
        /// Appends the character to the typed text and matches it against enabled current tips.
        /// Example: with tips H, N, P1 and P2, typing P finds no exact match, but P1 starts with P,
        /// so the typed text becomes P and the visible tips are refreshed. Typing 1 then matches P1
        /// exactly and activates its provider. Ctrl held, a character that is not a letter or
        /// digit, or no match fails, with a beep only when beepOnFail is set.
        /// </summary>
        private bool ProcessKey(char charCode, bool beepOnFail)
        {
            if ((Control.ModifierKeys & Keys.Control) != 0)
            {
                if (beepOnFail)
                    Beep();

                return false;
            }

            if (IsValidKeyTipChar(charCode) == false)
            {
                if (beepOnFail)
                    Beep();

                return false;
            }

            // Upper-cased with the current culture before the ordinal comparisons below, so a
            // lowercase press can match an upper-case value such as those built from captions.
            string newKeyTipValue = currentKeyTipValue + charCode;

            newKeyTipValue = newKeyTipValue.ToUpper(CultureInfo.CurrentCulture);

            bool partialMatch = false;

            foreach (KeyTip keyTip in this.CurrentKeyTips)
            {
                // Disabled providers can neither be activated nor keep a partial match alive.
                if (keyTip.Provider.IsEnabled == false)
                    continue;

                if (keyTip.Value == newKeyTipValue)
                {
                    this.currentActivateKeyTip = newKeyTipValue;

                    // Recorded before activating so ActivateKeyTipProvider can recognise this
                    // instance and clear it afterwards.
                    this.providerPendingActivation = keyTip.Provider;
                    this.ActivateKeyTipProvider(this.providerPendingActivation, false);

                    // Return true, so it does not beep.
                    return true;
                }

                if (keyTip.Value.StartsWith(newKeyTipValue))
                {
                    partialMatch = true;
                    break;
                }
            }

            // The typed text is left unchanged on failure, so typing can go on from the last valid
            // prefix.
            if (partialMatch == false)
            {
                if (beepOnFail)
                    Beep();

                return false;
            }

            currentKeyTipValue = newKeyTipValue;

            this.UpdateVisibleKeyTips();

            return true;
        }

        /// <summary>
        /// Used while a delayed show is still pending. A null character ends the session. Otherwise
        /// tips are built without opening the window, the character is tried without a beep, and
        /// the window appears only on success; a failed character hides everything.
        /// </summary>
        public bool ProcessKeyDuringPendingShow(char charCode)
        {
            if (charCode == '\0')
            {
                this.HideKeyTips();
                return false;
            }

            this.ShowKeyTips(false);

            if (this.ProcessKey(charCode, false))
            {
                this.ShowKeyTipsInCurrentContainer();
                return true;
            }

            this.HideKeyTips();
            return false;
        }

        public void ShowKeyTips()
        {
            this.ShowKeyTips(true);
        }

        /// <summary>
        /// Restarts from the starting container. It cancels a pending timer show, drops the current
        /// tips and empties all four stacks before entering that container.
        /// </summary>
        private void ShowKeyTips(bool showKeyTipWindow)
        {
            this.CancelPendingShow();
            this.currentKeyTips = null;

            // The four stacks are first created together by the pushes in ShowKeyTipsInContainer,
            // so a non-null parentContainers means the others exist too.
            if (this.parentContainers != null)
            {
                this.parentContainers.Clear();
                this.parentKeyTips.Clear();
                this.parentReservedKeyTips.Clear();
                this.activatedKeyTips.Clear();
            }

            this.ShowKeyTipsInContainer(this.startingKeyTipContainer, showKeyTipWindow);
        }

        internal void ShowKeyTipsAfterDelay()
        {
            // Don't start the show timer if it is already enabled because it will 
            // restart the timer each time the mouse moves.
            if (this.ShowKeyTipsTimer.Enabled)
                return;

            // The ShowKeyTipsTimer property creates the timer on first use, with the 500 ms
            // interval and the tick handler.
            this.ShowKeyTipsTimer.Start();
        }

        /// <summary>
        /// Returns false when the hide was skipped because the timer had just shown the tips.
        /// </summary>
        internal bool TryHideKeyTips()
        {
            if (this.ignoreNextHiding)
            {
                this.ignoreNextHiding = false;
                return false;
            }

            this.HideKeyTips();
            return true;
        }

        /// <summary>
        /// Does nothing while no form exists, for example after tips were built with the window
        /// suppressed.
        /// </summary>
        internal void UpdateVisibleKeyTips()
        {
            if (this.keyTipForm == null)
                return;

            // Reset the visible property so the form's position and size will be 
            // recalculated for the new key tips.
            this.keyTipForm.Visible = false;

            this.keyTipForm.RefreshVisibleKeyTips();

            // Recalculate the position for the new key tips.
            this.keyTipForm.Show();
        }

        #endregion //Public Methods

        #region Private Methods

        public void ActivateKeyTipProvider(IKeyTipProvider provider, bool verifyProviderExists)
        {
            // If the specifed key tip provider does not exist in the current context
            // and we were asked to verify it, do nothing.
            if (verifyProviderExists)
            {
                KeyTip exitsingKeyTip = this.CurrentKeyTips.Search(provider);
                if (exitsingKeyTip == null)
                    return;
            }

            // See if this item has key tips itself.
            IKeyTipContainer container = provider.GetContainer();

            // Hidden before activation so stale tips are not shown while the provider runs or a
            // child level's tips are built.
            if (this.keyTipForm != null)
                this.keyTipForm.Hide();

            // A provider without its own container ends the session before it runs. Every open
            // level is backed out, and parent containers are deactivated only when the provider
            // asks for it.
            if (container == null)
                this.HideKeyTips(provider.DeactivateParentContainersOnActivate);

            // When Activate returns false the method stops here, and levels that were open stay
            // open.
            bool providerActivated = provider.Activate();
            // Clearing only when the same instance was activated leaves any other pending provider
            // in place for the check below.
            if (provider == this.providerPendingActivation)
                this.providerPendingActivation = null;

            if (providerActivated == false)
                return;

            if (container != null)
            {               
                this.ShowKeyTipsInContainer(container);

                // If a pending provider survives this activation, the new level's tips are
                // searched for its counterpart. A different instance found there is activated in
                // turn, without verification.
                if (this.providerPendingActivation != null)
                {
                    IKeyTipProvider newProvider = this.CurrentKeyTips.Search(this.providerPendingActivation).Provider;
                    if (newProvider != null && newProvider != this.providerPendingActivation)
                    {
                        this.providerPendingActivation = newProvider;
                        this.ActivateKeyTipProvider(this.providerPendingActivation, false);
                    }
                }

            }         
            
        }

        /// <summary>
        /// Reserved tips join the current collection only after conflict resolution, so
        /// ResolveConflicts never renames them. The merged collection is then sorted.
        /// </summary>
        private void AddInReservedKeyTips()
        {
            if (this.reservedKeyTips != null && this.reservedKeyTips.Count > 0)
            {
                foreach (KeyTip keyTip in this.reservedKeyTips)
                    this.CurrentKeyTips.Add(keyTip);

                this.CurrentKeyTips.Sort();
            }
        }

        /// <summary>
        /// Requires a current container when deactivateCurrentContainer is true. Disposes the
        /// current tips and restores the parent level from the three stacks. With no parent level
        /// every current field becomes null, which makes IsActive false.
        /// </summary>
        private void BackUpToParentContainer(bool deactivateCurrentContainer)
        {
            if (deactivateCurrentContainer)
            {
                // Deactivate the current container because we are backing out of it.
                this.currentKeyTipContainer.Deactivate();
            }

            this.DisposeCurrentKeyTips();

            if (this.parentContainers == null || this.parentContainers.Count == 0)
            {
                this.currentKeyTips = null;
                this.currentKeyTipContainer = null;
                this.reservedKeyTips = null;
                return;
            }

            this.currentKeyTipContainer = (IKeyTipContainer)this.ParentContainers.Pop();
            this.currentKeyTips = (KeyTipCollection)this.ParentKeyTips.Pop();
            this.reservedKeyTips = (KeyTipCollection)this.ParentReservedKeyTips.Pop();
        }

        private static void Beep()
        {
            NativeWindowMethods.MessageBeepApi(0);
        }

        /// <summary>
        /// Disabling the timer before it ticks keeps OnShowKeyTipsTimerTick from opening tips after
        /// they were shown or hidden directly.
        /// </summary>
        private void CancelPendingShow()
        {
            if (this.showKeyTipsTimer != null && this.showKeyTipsTimer.Enabled)
                this.showKeyTipsTimer.Enabled = false;
        }

        /// <summary>
        /// The form is closed, disposed and the field nulled, so the next
        /// ShowKeyTipsInCurrentContainer creates a new one.
        /// </summary>
        private void CloseKeyTipForm()
        {
            if (this.keyTipForm != null)
            {
                this.keyTipForm.Close();
                this.keyTipForm.Dispose();
                this.keyTipForm = null;
            }
        }

        /// <summary>
        /// Reserved tips for a ribbon are generated first, so every IsReserved check during value
        /// assignment sees them. Values are then assigned in passes, each touching only tips still
        /// null: parent values when reused, or else explicit values followed, when auto-generation
        /// is on, by mnemonics, captions and a fallback. Tips left null are dropped before
        /// conflicts are resolved.
        /// </summary>
        private void CreateKeyTipsForContainer(IKeyTipContainer container)
        {
            Ribbon ribbon = container as Ribbon;
            if (ribbon != null)
            {
                this.GenerateReservedKeyTips(ribbon);
            }

            foreach (IKeyTipProvider provider in container.GetKeyTipProviders())
            {
                this.CurrentKeyTips.Add(new KeyTip(this, provider));
            }

            if (container.ReuseParentKeyTips)
                this.ReuseKeyTipsInParent();
            else
            {
                this.InitializeKeyTipsUsingKeyTips();

                if (this.ToolbarsManager.AutoGenerateKeyTipsResolved)
                {
                    this.InitializeKeyTipsUsingMnemonics();
                    this.InitializeKeyTipsUsingCaptions();
                    this.InitializeRemainingKeyTips();
                }
            }

            this.RemoveInvalidKeyTips();
            this.ResolveConflicts();
            this.AddInReservedKeyTips();
        }

        // Made this a helper method so it is easier to see what is going on.
        private void DisplayReservedMnemonicToolTip()
        {
            // A tooltip already shown is hidden before the tooltip gets its new text and title.
            this.HideReservedMnemonicToolTip();
            this.toolbarsManager.InitializeToolTip(this.toolbarsManager.Ribbon.ReservedKeyTipToolTipTextResolved, this.GetReservedKeyTipToolTipTitle(), true);
            this.toolbarsManager.ToolTip.DisplayShadow = true;

            RibbonAreaUIElement ribbonAreaUIElement = this.toolbarsManager.Ribbon.UIElement as RibbonAreaUIElement;

            if (ribbonAreaUIElement != null)
            {
                // Center the tool tip over the ribbon area.
                Rectangle parentRect = ribbonAreaUIElement.Control.RectangleToScreen(ribbonAreaUIElement.Rect);
                System.Drawing.Size toolTipSize = this.toolbarsManager.ToolTip.CalcRequiredSize();
                // Centering example: a ribbon area 800 wide at screen X 100 and a tooltip 200 wide
                // give X = 100 + (800 - 200) / 2 = 400. Y comes from the heights the same way.
                Rectangle rect = new Rectangle(parentRect.X + (parentRect.Width - toolTipSize.Width) / 2,
                    parentRect.Y + (parentRect.Height - toolTipSize.Height) / 2,
                    toolTipSize.Width, toolTipSize.Height);

                this.toolbarsManager.ToolTip.Show(rect);
                // Set only when the ribbon element is found, so DisplayingToolTip stays false if
                // no tooltip was positioned.
                this.displayingToolTip = true;
            }
        }

        /// <summary>
        /// Disposes the tips but keeps the collection reference; the caller replaces or nulls it
        /// afterwards.
        /// </summary>
        private void DisposeCurrentKeyTips()
        {
            if (this.currentKeyTips != null)
            {
                foreach (KeyTip currentKeyTip in this.currentKeyTips)
                    currentKeyTip.Dispose();
            }
        }

        #region GenerateReservedKeyTips

        private void GenerateReservedKeyTips(Ribbon ribbon)
        {
            // The mnemonics of the main menu bar are only reserved while the menu bar itself is hidden.
            if (this.toolbarsManager.MainMenuBar == null ||
                this.toolbarsManager.MainMenuBar.VisibleResolved ||
                this.toolbarsManager.HasRibbon == false ||
                ribbon != this.toolbarsManager.Ribbon ||
                ribbon.ReserveMenuBarKeyTips == false)
            {
                return;
            }

            // Each main menu bar tool whose resolved caption has a mnemonic gets a reserved tip
            // holding that single character. Tools without one are skipped, and the collection is
            // created only once a mnemonic is found.
            foreach (ToolBase tool in this.toolbarsManager.MainMenuBar.Tools)
            {
                char mnemonic = Utilities.GetFirstMnemonicChar(tool.CaptionResolved);
                if (mnemonic == '\0')
                    continue;

                if (this.reservedKeyTips == null)
                    this.reservedKeyTips = new KeyTipCollection(this);

                KeyTip keyTip = new KeyTip(this, new ReservedMnemonicKeyTipProvider(tool, mnemonic, this));
                keyTip.Value = mnemonic.ToString();

                this.reservedKeyTips.Add(keyTip);
            }

            if (this.reservedKeyTips != null)
                this.reservedKeyTips.Sort();
        }

        #endregion // GenerateReservedKeyTips

        #region GetReservedKeyTipToolTipTitle

        /// <summary>
        /// Builds the resolved title, then the prefix and separator, then one entry of a space,
        /// value and separator per typed level from outermost inward. It ends with the key tip just
        /// matched.
        /// </summary>
        private string GetReservedKeyTipToolTipTitle()
        {
            StringBuilder sb = new StringBuilder(this.toolbarsManager.Ribbon.ReservedKeyTipToolTipTitleResolved);
            string keyTipSeparator = Infragistics.Shared.SR.GetString("ReservedKeyTipSequenceSeparator");
            sb.Append(Infragistics.Shared.SR.GetString("ReservedKeyTipSequencePrefix") + keyTipSeparator);

            // The stack holds the most recent key tip first, so walk it backwards to list the sequence in order.
            object[] activatedKeyTipValues = this.ActivatedKeyTips.ToArray();
            for (int i = activatedKeyTipValues.Length - 1; i >= 0; i--)
                sb.AppendFormat(" {0}{1}", activatedKeyTipValues[i], keyTipSeparator);

            sb.AppendFormat(" {0}{1}", this.currentActivateKeyTip, keyTipSeparator);

            return sb.ToString();
        }

        #endregion // GetReservedKeyTipToolTipTitle

        /// <summary>
        /// Walks down from Z and returns the first letter that is not reserved. Stepping below A
        /// reaches a non-letter, so if every letter is reserved the result is the null character.
        /// </summary>
        private char GetNonReservedChar()
        {
            // The keytips should come from the bottom up
            for (char alpha = 'Z'; true; alpha--)
            {
                if (char.IsLetter(alpha) == false)
                    return '\0';

                if (this.IsReserved(alpha) == false)
                    return alpha;
            }
        }

        /// <summary>
        /// Keeps at most two letter-or-digit characters of the provider's prefix, and skips
        /// reserved characters only while nothing has been kept yet. Example: with F reserved, the
        /// prefix F-X9Z yields X9. F is skipped as a leading reserved character, the hyphen is not
        /// a letter or digit, X and 9 are kept, and the loop stops at Z. A null prefix gives an
        /// empty string.
        /// </summary>
        private string GetValidAutoGeneratePrefix(IKeyTipProvider provider)
        {
            string validAutoGeneratePrefix = provider.AutoGeneratePrefix;
            string autoGeneratePrefix = string.Empty;

            if (validAutoGeneratePrefix == null)
                return autoGeneratePrefix;

            foreach (char c in validAutoGeneratePrefix.ToCharArray())
            {
                if (autoGeneratePrefix.Length == 0 && this.IsReserved(c))
                    continue;

                if (autoGeneratePrefix.Length == 2)
                    break;

                if (IsValidKeyTipChar(c))
                    autoGeneratePrefix += c;
            }

            return autoGeneratePrefix;
        }

        /// <summary>
        /// isHiding stops a nested call made while levels are being backed out from re-entering the
        /// loop.
        /// </summary>
        private void HideKeyTips(bool deactivateParentContainers)
        {
            this.CancelPendingShow();

            if (this.isHiding)
                return;

            this.isHiding = true;

            // Each pass pops one level, so the loop ends once the starting container has been
            // backed out.
            while (this.currentKeyTipContainer != null)
                this.BackUpToParentContainer(deactivateParentContainers);

            this.CloseKeyTipForm();
            this.isHiding = false;
        }

        private void HideReservedMnemonicToolTip()
        {
            // The flag is cleared even when no tooltip is visible.
            this.displayingToolTip = false;
            if (this.toolbarsManager.ToolTip.IsVisible)
                this.toolbarsManager.ToolTip.Hide();
        }

        /// <summary>
        /// Runs in two passes, so the set of tips to fill is fixed before any value is assigned.
        /// For each tip, caption characters that are letters or digits and not reserved are tried
        /// in order as prefix plus character, upper-cased, and the first candidate that no assigned
        /// value starts with wins. Example: caption Paste with no prefix and an existing value P
        /// rejects P and takes A.
        /// </summary>
        private void InitializeKeyTipsUsingCaptions()
        {
            KeyTipCollection keyTipsNeedingInitialization = new KeyTipCollection(this);

            for (int i = 0; i < this.CurrentKeyTips.Count; i++)
            {
                KeyTip currentKeyTip = this.CurrentKeyTips[i];
                if (currentKeyTip.Value == null)
                {
                    string caption = currentKeyTip.Provider.Caption;
                    if (caption != null && caption.Length > 0)
                        keyTipsNeedingInitialization.Add(currentKeyTip);
                }
            }

            for (int i = 0; i < keyTipsNeedingInitialization.Count; i++)
            {
                KeyTip currentKeyTip = keyTipsNeedingInitialization[i];
                string validAutoGeneratePrefix = this.GetValidAutoGeneratePrefix(currentKeyTip.Provider);
                string firstUniqueKeyTip = string.Empty;
                string caption = currentKeyTip.Provider.Caption;

                int index = 0;
                while (index < caption.Length)
                {
                    char nextChar = caption[index++];

                    if (IsValidKeyTipChar(nextChar) == false || IsReserved(nextChar))
                        continue;

                    string potentialKeyTipValue = validAutoGeneratePrefix + nextChar;
                    potentialKeyTipValue = potentialKeyTipValue.ToUpper(CultureInfo.CurrentCulture);

                    if (firstUniqueKeyTip.Length == 0)
                        firstUniqueKeyTip = potentialKeyTipValue;

                    bool isKeyTipUnique = true;
                    foreach (KeyTip keyTip in this.CurrentKeyTips)
                    {
                        if (keyTip.Value == null)
                            continue;

                        // A candidate is rejected when any assigned value begins with it,
                        // including values assigned earlier in this same pass.
                        if (keyTip.Value.StartsWith(potentialKeyTipValue))
                        {
                            isKeyTipUnique = false;
                            break;
                        }
                    }

                    if (isKeyTipUnique)
                    {
                        currentKeyTip.Value = potentialKeyTipValue;
                        break;
                    }
                }

                // If no candidate was unique, the first candidate is used, or the prefix alone
                // when no caption character qualified.
                if (currentKeyTip.Value == null)
                {
                    if (firstUniqueKeyTip.Length == 0)
                        currentKeyTip.Value = validAutoGeneratePrefix;
                    else
                        currentKeyTip.Value = firstUniqueKeyTip;
                }
            }
        }

        /// <summary>
        /// Takes the provider's explicit value as given, unless it is empty or its first character
        /// is reserved.
        /// </summary>
        private void InitializeKeyTipsUsingKeyTips()
        {
            for (int i = 0; i < this.CurrentKeyTips.Count; i++)
            {
                KeyTip currentKeyTip = this.CurrentKeyTips[i];
                if ( currentKeyTip.Value == null)
                {
                    string keyTipValue = currentKeyTip.Provider.KeyTipValue;
                    if (keyTipValue != null && keyTipValue.Length > 0 && IsReserved(keyTipValue[0]) == false)
                        currentKeyTip.Value = keyTipValue;
                }
            }
        }

        private void InitializeKeyTipsUsingMnemonics()
        {
            for (int i = 0; i < this.CurrentKeyTips.Count; i++)
            {
                KeyTip currentKeyTip = this.CurrentKeyTips[i];
                if (currentKeyTip.Value == null)
                {
                    // This prefix doesn't depend on the mnemonic, so just get it outside of the if
                    string validAutoGeneratePrefix = this.GetValidAutoGeneratePrefix(currentKeyTip.Provider);

                    char mnemonic = currentKeyTip.Provider.Mnemonic;
                    // The mnemonic is appended to the prefix without being upper-cased.
                    if (IsValidKeyTipChar(mnemonic) && IsReserved(mnemonic) == false)
                    {
                        currentKeyTip.Value = validAutoGeneratePrefix + mnemonic;
                    }
                }
            }
        }

        /// <summary>
        /// Last pass. Each tip still null gets its valid prefix or, when that prefix is empty, the
        /// last unreserved letter. Several tips can end up with the same value, such as Z, which
        /// ResolveConflicts later turns into Z1, Z2 and so on. If every letter is reserved the
        /// value stays an empty string, which is non-null and so survives RemoveInvalidKeyTips.
        /// </summary>
        private void InitializeRemainingKeyTips()
        {
            for (int i = 0; i < this.CurrentKeyTips.Count; i++)
            {
                KeyTip currentKeyTip = this.CurrentKeyTips[i];
                if (currentKeyTip.Value == null)
                {
                    // Don't auto-generate keytips for items on the QAT
                    if (currentKeyTip.Provider is ToolBase && ((ToolBase)currentKeyTip.Provider).IsOnQat)
                        continue;

                    string validAutoGeneratePrefix = this.GetValidAutoGeneratePrefix(currentKeyTip.Provider);

                    if (validAutoGeneratePrefix.Length == 0)
                    {
                        char nonReservedChar = this.GetNonReservedChar();
                        if (nonReservedChar != '\0')
                            validAutoGeneratePrefix = nonReservedChar.ToString();
                    }

                    currentKeyTip.Value = validAutoGeneratePrefix;
                }
            }
        }

        /// <summary>
        /// Letters and digits of any script count, as judged by char.IsLetterOrDigit.
        /// </summary>
        private static bool IsValidKeyTipChar(char c)
        {
            return char.IsLetterOrDigit(c);
        }

        /// <summary>
        /// Stepping i back after RemoveAt makes the element that shifted into slot i get checked.
        /// </summary>
        private void RemoveInvalidKeyTips()
        {
            for (int i = 0; i < this.CurrentKeyTips.Count; i++)
            {
                KeyTip currentKeyTip = this.CurrentKeyTips[i];
                if (currentKeyTip.Value == null)
                {
                    this.CurrentKeyTips.RemoveAt(i);
                    i--;
                }
            }
        }

        /// <summary>
        /// Sorts a clone and compares neighbours. Equal neighbours and any further equal values
        /// after them get numbered suffixes, and a value that is a prefix of the next gets 1
        /// appended. Each change restarts the scan after a fresh sort, beginning at counter.
        /// </summary>
        private void ResolveConflicts()
        {
            KeyTipCollection sortedKeyTips = this.CurrentKeyTips.Clone();
            int counter = 0;
            bool retrySort;
            do
            {
                retrySort = false;
                sortedKeyTips.Sort();

                for (int i = counter; i < sortedKeyTips.Count - 1; i++)
                {
                    KeyTip keyToSadly = sortedKeyTips[i];
                    KeyTip keyTip = sortedKeyTips[i + 1];

                    if (keyToSadly.Value == keyTip.Value)
                    {
                        List<KeyTip> keyTipsWithSameID = new List<KeyTip>();
                        keyTipsWithSameID.Add(keyToSadly);
                        keyTipsWithSameID.Add(keyTip);

                        for (i += 2; i < sortedKeyTips.Count; i++)
                        {
                            KeyTip nextKeyTip = sortedKeyTips[i];
                            if (nextKeyTip.Value != keyToSadly.Value)
                                break;

                            keyTipsWithSameID.Add(nextKeyTip);
                        }

                        // The suffix width is the digit count of the group size minus one. Three
                        // copies of A: width 1, giving A1, A2, A3. Ten copies: the width is still
                        // 1, and the tenth suffix 10 is cut to its last digit, giving A1 to A9 and
                        // A0. Eleven copies: width 2, giving A01 to A11.
                        int digitCount = (keyTipsWithSameID.Count - 1).ToString(CultureInfo.CurrentCulture).Length;
                        string zeroStr = new string('0', digitCount);
                        for (int j = 0; j < keyTipsWithSameID.Count; j++)
                        {
                            KeyTip nextKeyTip = keyTipsWithSameID[j];
                            string suffix = (j + 1).ToString(zeroStr, CultureInfo.CurrentCulture);
                            if (suffix.Length > digitCount)
                                suffix = suffix.Substring(suffix.Length - digitCount);

                            nextKeyTip.Value += suffix;
                        }

                        retrySort = true;
                        break;
                    }
                    else if (keyTip.Value.StartsWith(keyToSadly.Value))
                    {
                        keyToSadly.Value += 1.ToString(CultureInfo.CurrentCulture);
                        retrySort = true;
                        break;
                    }

                    // Pairs already found clean are not rechecked after the next sort.
                    counter = i + 1;
                }

            } while (retrySort);
        }

        /// <summary>
        /// For each tip still null, copies the value of the tip with the same provider from the
        /// parent level on top of the stack, found with KeyTipCollection.Search. Tips with no
        /// counterpart stay null.
        /// </summary>
        private void ReuseKeyTipsInParent()
        {
            if (this.parentKeyTips == null || this.parentKeyTips.Count == 0)
                return;
            KeyTipCollection parentCollection = this.parentKeyTips.Peek() as KeyTipCollection;
            if (parentCollection == null)
                return;
            for (int i = 0; i < this.CurrentKeyTips.Count; i++)
            {
                KeyTip currentKeyTip = this.CurrentKeyTips[i];
                if (currentKeyTip.Value == null)
                {
                    KeyTip keyTip = parentCollection.Search(currentKeyTip.Provider);
                    if (keyTip != null)
                        currentKeyTip.Value = keyTip.Value;
                }
            }
        }

        private void ShowKeyTipsInContainer(IKeyTipContainer container)
        {
            this.ShowKeyTipsInContainer(container, true);
        }

        /// <summary>
        /// When a level is already open, its container, tips, reserved tips and matched value are
        /// pushed and the fields cleared. CreateKeyTipsForContainer then starts from an empty
        /// collection, and ReuseKeyTipsInParent can read the parent's tips from the top of the
        /// stack.
        /// </summary>
        private void ShowKeyTipsInContainer(IKeyTipContainer container, bool showKeyTipWindow)
        {
            if (this.currentKeyTipContainer != null)
            {
                this.ParentContainers.Push(this.currentKeyTipContainer);
                this.ParentKeyTips.Push(this.currentKeyTips);
                this.ParentReservedKeyTips.Push(this.reservedKeyTips);
                this.ActivatedKeyTips.Push(this.currentActivateKeyTip);
                this.currentKeyTips = null;
                this.reservedKeyTips = null;
                this.currentActivateKeyTip = null;
            }

            this.currentKeyTipContainer = container;
            this.CreateKeyTipsForContainer(this.currentKeyTipContainer);
            this.ShowKeyTipsInCurrentContainer(showKeyTipWindow);
        }

        private void ShowKeyTipsInCurrentContainer()
        {
            this.ShowKeyTipsInCurrentContainer(true);
        }

        /// <summary>
        /// The typed text is reset even when the window is suppressed. An existing form only
        /// refreshes its tips before Show.
        /// </summary>
        private void ShowKeyTipsInCurrentContainer(bool showKeyTipWindow)
        {
            currentKeyTipValue = string.Empty;

            if (showKeyTipWindow == false)
                return;

            if (this.keyTipForm == null)
                this.keyTipForm = new KeyTipForm(this);
            else
                this.keyTipForm.RefreshVisibleKeyTips();

            this.keyTipForm.Show();
        }

        #endregion //Private Methods

        #region Properties

        #region Public Properties

        /// <summary>
        /// Number of parent levels on the stack: 0 at the starting container or when nothing is
        /// open.
        /// </summary>
        public int CurrentContainerLevel
        {
            get
            {
                return (this.parentContainers == null) ? 0 : this.parentContainers.Count;
            }
        }

        public IKeyTipContainer CurrentKeyTipContainer
        {
            get
            {
                return this.currentKeyTipContainer;
            }
        }

        /// <summary>
        /// Created on demand, so reading it never returns null, even after BackUpToParentContainer
        /// nulls the field.
        /// </summary>
        public KeyTipCollection CurrentKeyTips
        {
            get
            {
                if (this.currentKeyTips == null)
                    this.currentKeyTips = new KeyTipCollection(this);

                return this.currentKeyTips;
            }
        }

        public string CurrentKeyTipValue
        {
            get { return this.currentKeyTipValue; }
        }

        public bool DisplayingToolTip
        {
            get { return this.displayingToolTip; }
            set { this.displayingToolTip = value; }
        }

        public bool IsActive
        {
            get { return this.currentKeyTipContainer != null; }
        }

        /// <summary>
        /// True only between ShowKeyTipsAfterDelay starting the timer and its tick or a cancel.
        /// </summary>
        public bool IsShowPending
        {
            get
            {
                return this.showKeyTipsTimer != null && this.showKeyTipsTimer.Enabled;
            }
        }

        public IKeyTipProvider ProviderPendingActivation
        {
            get { return this.providerPendingActivation; }
        }

        /// <summary>
        /// Created on first use. The tick handler disables it, so it fires once per start.
        /// </summary>
        private System.Windows.Forms.Timer ShowKeyTipsTimer
        {
            get
            {
                if (this.showKeyTipsTimer == null)
                {
                    this.showKeyTipsTimer = Utilities.CreateTimer();
                    this.showKeyTipsTimer.Interval = KeyTipManager.ShowDelay;
                    this.showKeyTipsTimer.Tick += this.OnShowKeyTipsTimerTick;
                }

                return this.showKeyTipsTimer;
            }
        }

        public UltraToolbarsManager ToolbarsManager
        {
            get { return this.toolbarsManager; }
        }

        #endregion //Public Properties

        #region Private Properties

        /// <summary>
        /// This and the following stack properties create their stack on first use.
        /// </summary>
        private Stack ActivatedKeyTips
        {
            get
            {
                if (this.activatedKeyTips == null)
                    this.activatedKeyTips = new Stack();

                return this.activatedKeyTips;
            }
        }

        private Stack ParentContainers
        {
            get
            {
                if (this.parentContainers == null)
                    this.parentContainers = new Stack();

                return this.parentContainers;
            }
        }

        private Stack ParentKeyTips
        {
            get
            {
                if (this.parentKeyTips == null)
                    this.parentKeyTips = new Stack();

                return this.parentKeyTips;
            }
        }

        private Stack ParentReservedKeyTips
        {
            get
            {
                if (this.parentReservedKeyTips == null)
                    this.parentReservedKeyTips = new Stack();

                return this.parentReservedKeyTips;
            }
        }

        #endregion //Private Properties

        #endregion //Properties

        #region Event Handlers

        /// <summary>
        /// Shows tips from the starting container only if Alt and Shift are not both held, no level
        /// is open and the form is active. ignoreNextHiding then swallows the next hide request.
        /// The timer is disabled in every case.
        /// </summary>
        private void OnShowKeyTipsTimerTick(object sender, EventArgs e)
        {
            bool altAndShiftDown = (Control.ModifierKeys & (Keys.Shift | Keys.Alt)) == (Keys.Shift | Keys.Alt);
            if (!altAndShiftDown && !this.IsActive)
            {
                // Don't show the key tips if the form is not active.
                if (this.ToolbarsManager.IsFormActiveInternal)
                {
                    this.ShowKeyTips();
                    this.ignoreNextHiding = true;
                }
            }
            this.ShowKeyTipsTimer.Enabled = false;
        }

        #endregion //Event Handlers

        #region ReservedMnemonicKeyTipProvider Private Class

        /// <summary>
        /// Represents a main menu bar tool whose mnemonic is reserved on the ribbon. A menu tool
        /// acts as its own container whose providers are its sub-tools that have mnemonics, and
        /// activating it shows the reserved tooltip. Any other tool is clicked and ends the
        /// session.
        /// </summary>
        private class ReservedMnemonicKeyTipProvider : IKeyTipProvider, IKeyTipContainer
        {
            #region Constructor

            public ReservedMnemonicKeyTipProvider(ToolBase tool, char mnemonic, KeyTipManager manager)
            {
                this.tool = tool;
                this.keyTipValue = mnemonic.ToString();
                this.manager = manager;
                // Decides whether this provider is a container, whether parents are deactivated on
                // activation, and what Activate does.
                this.isMenuTool = this.tool is PopupToolBase;
            }

            #endregion // Constructor

            #region Member Variables

            private ToolBase tool;
            private bool isMenuTool;
            private string keyTipValue;
            private KeyTipManager manager;

            #endregion // Member Variables

            #region IKeyTipProvider Members

            public bool Activate()
            {
                if (this.isMenuTool)
                {
                    this.manager.DisplayReservedMnemonicToolTip();
                }
                else
                {
                    this.tool.OnToolClick();
                }

                // Always reports success, so ActivateKeyTipProvider goes on to open the container
                // for menu tools.
                return true;
            }

            public System.Drawing.ContentAlignment Alignment
            {
                get { return System.Drawing.ContentAlignment.TopLeft; }
            }

            public string AutoGeneratePrefix
            {
                get { return null; }
            }

            public string Caption
            {
                get { return null; }
            }

            public bool DeactivateParentContainersOnActivate
            {
                get { return false == this.isMenuTool; }
            }

            public bool Equals(IKeyTipProvider provider)
            {
                // Reference equality, so two instances for the same tool are distinct providers.
                return provider == this;
            }

            public IKeyTipContainer GetContainer()
            {
                if (this.isMenuTool)
                    return this;

                return null;
            }

            public bool IsEnabled
            {
                get { return this.tool.EnabledResolved; }
            }

            public bool IsVisible
            {
                // Reports the provider as not visible; its value still takes part in matching in
                // ProcessKey.
                get { return false; }
            }           

            public string KeyTipValue
            {
                get { return this.keyTipValue; }
            }

            public System.Drawing.Point Location
            {
                get { return System.Drawing.Point.Empty; }
            }

            public char Mnemonic
            {
                get { return '\0'; }
            }           

            #endregion // IKeyTipProvider Members

            #region IKeyTipContainer Members

            /// <summary>
            /// Nothing to undo when backing out of this level.
            /// </summary>
            public void Deactivate()
            {
            }

            /// <summary>
            /// Sub-tools come from the tool viewed as a key tip container. Non-tool providers and
            /// sub-tools without a caption mnemonic are skipped, and each kept one is wrapped
            /// again, so deeper menus behave the same way.
            /// </summary>
            public IKeyTipProvider[] GetKeyTipProviders()
            {
                if(this.isMenuTool == false)
                    return new IKeyTipProvider[0];

                List<IKeyTipProvider> providerList = new List<IKeyTipProvider>();
                foreach (IKeyTipProvider provider in  ((IKeyTipContainer)this.tool).GetKeyTipProviders())
                {
                    ToolBase subTool = provider as ToolBase;
                    if (subTool == null)
                        continue;

                    char mnemonic = Utilities.GetFirstMnemonicChar(subTool.CaptionResolved);
                    if (mnemonic == '\0')
                        continue;

                    providerList.Add(new ReservedMnemonicKeyTipProvider(subTool, mnemonic, this.manager));
                }

                return providerList.ToArray();
            }

            /// <summary>
            /// False, so CreateKeyTipsForContainer assigns values from KeyTipValue, the mnemonic,
            /// instead of from parent values.
            /// </summary>
            public bool ReuseParentKeyTips
            {
                get { return false; }
            }

            #endregion // IKeyTipContainer Members
        }

        #endregion //ReservedMnemonicKeyTipProvider Private Class
    }
}
