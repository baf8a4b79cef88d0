/*
 * Drives keyboard key tips for a toolbars manager. It shows short letter-or-digit codes over the
 * providers of one container at a time, matches typed characters against them, and activates the
 * provider whose code is completed. When an activated provider returns a container, the current
 * container, its key tips, its reserved key tips and the matched code are pushed onto parallel
 * stacks, and Esc or hiding pops back through them. Key tip values for a container come from
 * ordered passes (explicit values, mnemonics, caption letters, generated fallbacks); entries left
 * without a value are dropped, and duplicates or prefix clashes get numeric suffixes. When the
 * main menu bar is hidden and the ribbon asks for it, menu-bar mnemonics become reserved key tips
 * that the other passes avoid, and a timer can delay the first show.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Text;
using Infragistics.Win.UltraWinToolbars;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// All fields describe the level currently shown; the Stack fields hold the levels above it and
    /// are pushed together in ShowKeyTipsInContainer.
    /// </summary>
    internal class KeyTipManager
    {
        #region Member Variables

        /// <summary>
        /// Null means no key tips are active (see IsActive); set to the starting container or a
        /// nested one in ShowKeyTipsInContainer.
        /// </summary>
        private IKeyTipContainer currentKeyTipContainer;
        /// <summary>
        /// Created lazily through CurrentKeyTips and set back to null whenever the level changes.
        /// </summary>
        private KeyTipCollection currentKeyTips;        
        /// <summary>
        /// Uppercased characters typed so far at this level; emptied each time a level is shown.
        /// </summary>
        private string currentKeyTipValue = string.Empty;
        /// <summary>
        /// Guards HideKeyTips against re-entry while it unwinds the container stack.
        /// </summary>
        private bool isHiding;        
        private KeyTipForm keyTipForm;        
        /// <summary>
        /// Outer containers; CurrentContainerLevel reports its count.
        /// </summary>
        private Stack parentContainers;
        /// <summary>
        /// Key tip collections of the outer levels, in step with parentContainers;
        /// ReuseKeyTipsInParent reads the top entry.
        /// </summary>
        private Stack parentKeyTips;
        private IKeyTipContainer startingKeyTipContainer;
        private UltraToolbarsManager toolbarsManager;
        /// <summary>
        /// Set in ProcessKey before activation and cleared when activation of that same provider
        /// returns; ShowKeyTipsAfterProviderActivate uses it to follow the provider into the next
        /// container.
        /// </summary>
        private IKeyTipProvider providerPendingActivation;
        private Timer showKeyTipsTimer;
        /// <summary>
        /// Set after the timer shows key tips so the next TryHideKeyTips call is ignored once.
        /// </summary>
        private bool ignoreNextHiding;
        /// <summary>
        /// Main menu bar mnemonics reserved at this level; stays null when there are none, which
        /// makes IsReserved return false.
        /// </summary>
        private KeyTipCollection reservedKeyTips;
        private Stack parentReservedKeyTips;
        /// <summary>
        /// Full key tip value matched at this level, pushed onto activatedKeyTips when a nested
        /// level opens.
        /// </summary>
        private string currentActivateKeyTip;
        /// <summary>
        /// Matched values of the outer levels, read when building the reserved tooltip title.
        /// </summary>
        private Stack activatedKeyTips;
        private bool displayingToolTip = false;

        /// <summary>
        /// Interval of the show timer, so key tips appear half a second after
        /// ShowKeyTipsAfterDelay.
        /// </summary>
        private const int ShowDelay = 500; // in ms

        #endregion //Member Variables

        #region Constructor
        
        /// <summary>
        /// Only stores its arguments; nothing is shown until ShowKeyTips or the delay timer runs.
        /// </summary>
        public KeyTipManager(IKeyTipContainer startingKeyTipContainer, UltraToolbarsManager toolbarsManager)
        {
            this.startingKeyTipContainer = startingKeyTipContainer;
            this.toolbarsManager = toolbarsManager;
        }

        #endregion //Constructor

        #region Private Methods

        #region ActivateKeyTipProvider Method

        /// <summary>
        /// Checks that the provider is among the current key tips before activating it.
        /// </summary>
        public void ActivateKeyTipProvider(IKeyTipProvider provider)
        {
            this.ActivateKeyTipProvider(provider, true);
        }

		#endregion //ActivateKeyTipProvider Method

        #region AddInReservedKeyTips

        /// <summary>
        /// Reserved key tips are merged only after conflict resolution, so the numbering in
        /// ResolveConflicts never renames them; the merged collection is then re-sorted.
        /// </summary>
        private void AddInReservedKeyTips()
        {
            if (null != this.reservedKeyTips && this.reservedKeyTips.Count > 0)
            {
                foreach (KeyTip keyTip in this.reservedKeyTips)
                    this.CurrentKeyTips.Add(keyTip);

                this.CurrentKeyTips.Sort();
            }
        }

        #endregion //AddInReservedKeyTips

		#region BackUpToParentContainer Method

		/// <summary>
		/// Disposes the current level's key tips, then either pops all three parent stacks in step
		/// or, at the root, nulls the level state so IsActive becomes false.
		/// </summary>
		private void BackUpToParentContainer(bool deactivateCurrentContainer)
        {
            // The container is deactivated before its key tips are disposed.
            if (deactivateCurrentContainer)
                this.currentKeyTipContainer.Deactivate();

            this.DisposeCurrentKeyTips();

            if (this.parentContainers == null || this.parentContainers.Count == 0)
            {
                this.currentKeyTips         = null;
                this.currentKeyTipContainer = null;
                this.reservedKeyTips        = null;
                return;
            }

            this.currentKeyTipContainer = (IKeyTipContainer)this.ParentContainers.Pop();
            this.currentKeyTips         = (KeyTipCollection)this.ParentKeyTips.Pop();
            this.reservedKeyTips        = (KeyTipCollection)this.ParentReservedKeyTips.Pop();
        }

        #endregion //BackUpToParentContainer Method

        #region Beep

        /// <summary>
        /// Signals a rejected or unmatched key.
        /// </summary>
        private static void Beep()
        {
            NativeWindowMethods.MessageBeepApi(0);
        }

		#endregion //Beep      
  
        #region CancelPendingShow

        /// <summary>
        /// Stops the timer but keeps it allocated for later use.
        /// </summary>
        private void CancelPendingShow()
        {
            if (null != this.showKeyTipsTimer && this.showKeyTipsTimer.Enabled)
                this.showKeyTipsTimer.Enabled = false;
        }

		#endregion //CancelPendingShow

		#region CloseKeyTipForm Method

		/// <summary>
		/// Nulling the field makes the next ShowKeyTipsInCurrentContainer create a new form instead
		/// of refreshing a disposed one.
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

		#endregion //CloseKeyTipForm Method

        #region CreateKeyTipsForContainer

        /// <summary>
        /// The order matters: reserved tips are generated first so that IsReserved already sees
        /// them during every later pass, and each pass only fills values that are still null, so
        /// earlier passes win.
        /// </summary>
        private void CreateKeyTipsForContainer(IKeyTipContainer container)
        {
            Ribbon ribbon = container as Ribbon;

            // Reserved menu-bar mnemonics are generated only when the container is a Ribbon.
            if (null != ribbon)
                this.GenerateReservedKeyTips(ribbon);

            foreach (IKeyTipProvider provider in container.GetKeyTipProviders())
                this.CurrentKeyTips.Add(new KeyTip(this, provider));

            // A reusing container copies its values from the parent level instead of running the
            // generation passes.
            if (container.ReuseParentKeyTips)
            {
                this.ReuseKeyTipsInParent();
            }
            else
            {
                this.InitializeKeyTipsUsingKeyTips();

                // Mnemonic, caption and fallback passes run only when auto-generation is enabled;
                // otherwise only explicit provider values are used.
                if (this.ToolbarsManager.AutoGenerateKeyTipsResolved)
                {
                    this.InitializeKeyTipsUsingMnemonics();
                    this.InitializeKeyTipsUsingCaptions();
                    this.InitializeRemainingKeyTips();
                }
            }

            // Drops tips still without a value, such as quick access toolbar tools skipped by
            // InitializeRemainingKeyTips.
            this.RemoveInvalidKeyTips();
            this.ResolveConflicts();

            // The reserved key tips were used to initialize so we need to add those after the remaining key tips were added and conflicts were resolved
            // as long as none of them were actually used.
            //
            this.AddInReservedKeyTips();
        }       

		#endregion //CreateKeyTipsForContainer
   
        #region DisplayReservedMnemonicToolTip

        /// <summary>
        /// Shows the reserved-mnemonic tooltip centred over the ribbon area. For example, an area
        /// at screen (100, 50) sized 800 by 150 and a tooltip of 200 by 60 gives the bounds (400,
        /// 95, 200, 60).
        /// </summary>
        private void DisplayReservedMnemonicToolTip()
        {
            this.HideReservedMnemonicToolTip();

            this.toolbarsManager.InitializeToolTip(this.toolbarsManager.Ribbon.ReservedKeyTipToolTipTextResolved, GetReservedKeyTipToolTipTitle(), true);
            this.toolbarsManager.ToolTip.DisplayShadow = true;

            RibbonAreaUIElement ribbonAreaElement = this.toolbarsManager.Ribbon.UIElement as RibbonAreaUIElement;

            if (null != ribbonAreaElement)
            {
                // The element rectangle is in control coordinates, so it is converted to screen
                // coordinates before centring.
                Rectangle referenceRect = ribbonAreaElement.Control.RectangleToScreen(ribbonAreaElement.Rect);
                Size size = this.toolbarsManager.ToolTip.CalcRequiredSize();
                Rectangle rect = new Rectangle(referenceRect.X + (referenceRect.Width - size.Width) / 2, referenceRect.Y + (referenceRect.Height - size.Height) / 2, size.Width, size.Height);

                this.toolbarsManager.ToolTip.Show(rect);
                // The flag is set only when the ribbon area element was found and the tooltip was
                // actually shown.
                this.displayingToolTip = true;
            }
        }

		#endregion //DisplayReservedMnemonicToolTip

		#region DisposeCurrentKeyTips Method

		/// <summary>
		/// Disposes each key tip but leaves the collection reference; callers replace or null it
		/// afterwards.
		/// </summary>
		private void DisposeCurrentKeyTips()
        {
            if (this.currentKeyTips != null)
            {
                foreach (KeyTip keyTip in this.currentKeyTips)
                {
                    keyTip.Dispose();
                }
            }
        }

		#endregion //DisposeCurrentKeyTips Method

        #region GenerateReservedKeyTips

        /// <summary>
        /// Reserves the first mnemonic of each main menu bar tool, but only while that bar exists
        /// yet is hidden and the given ribbon is the manager's ribbon with ReserveMnemonics
        /// enabled.
        /// </summary>
        private void GenerateReservedKeyTips(Ribbon ribbon)
        {
			if ( null != this.toolbarsManager.MainMenuBar &&
				!this.toolbarsManager.MainMenuBar.VisibleResolved &&
				 this.toolbarsManager.HasRibbon &&
				 this.toolbarsManager.Ribbon == ribbon &&
				 ribbon.ReserveMenuBarKeyTips )
            {
                foreach (ToolBase tool in this.toolbarsManager.MainMenuBar.Tools)
                {
                    // Tools whose caption has no mnemonic yield '\0' and get no reserved key tip.
                    char mnemonic = Utilities.GetFirstMnemonicChar(tool.CaptionResolved);

                    if (mnemonic != '\0')
                    {
                        // The collection is created on the first mnemonic found, so it stays null
                        // when no tool has one.
                        if (null == this.reservedKeyTips)
                            this.reservedKeyTips = new KeyTipCollection(this);

                        KeyTip newKeyTip = new KeyTip(this, new ReservedMnemonicKeyTipProvider(tool, mnemonic, this));
                        // The mnemonic is stored with its original case; IsReserved compares
                        // without regard to case.
                        newKeyTip.Value = mnemonic.ToString();
                        this.reservedKeyTips.Add(newKeyTip);
                    }
                }

                if (null != this.reservedKeyTips)
                    this.reservedKeyTips.Sort();
            }
        }

		#endregion //GenerateReservedKeyTips

		#region GetReservedKeyTipToolTipTitle
        
        /// <summary>
        /// Builds the tooltip title as the ribbon title, then the prefix and separator, then each
        /// outer matched value, then the current one, each followed by a space-led separator.
        /// Enumerating a Stack yields the most recently pushed value first.
        /// </summary>
        private string GetReservedKeyTipToolTipTitle()
        {
            StringBuilder sb = new StringBuilder(this.toolbarsManager.Ribbon.ReservedKeyTipToolTipTitleResolved);
			string separator = Infragistics.Shared.SR.GetString("ReservedKeyTipSequenceSeparator");
            sb.Append(Infragistics.Shared.SR.GetString("ReservedKeyTipSequencePrefix") + separator);

            foreach (string keyTipPart in this.ActivatedKeyTips)
                sb.AppendFormat(" {0}{1}", keyTipPart, separator);

            sb.AppendFormat(" {0}{1}", this.currentActivateKeyTip, separator);

            return sb.ToString();
        }

		#endregion //GetReservedKeyTipToolTipTitle

        #region GetNonReservedChar

        /// <summary>
        /// Counts down from 'Z' and returns the first letter that is not reserved. For example,
        /// with F and Z reserved it returns 'Y'; if every letter down to 'A' is reserved, it
        /// reaches '@', which is not a letter, and returns '\0'.
        /// </summary>
        private char GetNonReservedChar()
        {
            char c = 'Z';

            while (true)
            {
                if ( false == char.IsLetter(c))
                    return '\0';

                if (false == this.IsReserved(c))
                    return c;

                c--;
            }
        }

        #endregion //GetNonReservedChar

        #region GetValidAutoGeneratePrefix

        /// <summary>
        /// Keeps at most two letters or digits from the provider's prefix, skipping reserved
        /// characters only until one has been accepted. For example, "F-X9Q" with F reserved skips
        /// F, drops '-', keeps X and 9, then stops at Q, giving "X9". A null prefix gives an empty
        /// string.
        /// </summary>
        private string GetValidAutoGeneratePrefix(IKeyTipProvider provider)
        {
            string prefix = provider.AutoGeneratePrefix;
            string validPrefix = string.Empty;

            if (null == prefix)
                return validPrefix;

            foreach (char c in prefix.ToCharArray())
            {
                if (0 == validPrefix.Length && this.IsReserved(c))
                    continue;

                if (validPrefix.Length == 2)
                    break;

                if (IsValidKeyTipChar(c))
                    validPrefix += c.ToString();
            }

            return validPrefix;
        }

		#endregion //GetValidAutoGeneratePrefix

		#region HideKeyTips Method

        /// <summary>
        /// The pending show is cancelled even when a hide is already under way; then every level is
        /// unwound, deactivating each container only if requested, and the form is closed.
        /// </summary>
        private void HideKeyTips(bool deactivateParentContainers)
        {
            this.CancelPendingShow();

            if (this.isHiding)
                return;

            this.isHiding = true;

            while (null != this.currentKeyTipContainer)
                this.BackUpToParentContainer(deactivateParentContainers);

            this.CloseKeyTipForm();
            this.isHiding = false;
        }

		#endregion //HideKeyTips Method

		#region HideReservedMnemonicToolTip

		private void HideReservedMnemonicToolTip()
        {
            // The flag is cleared whether or not the tooltip was visible.
            this.displayingToolTip = false;

            if (this.toolbarsManager.ToolTip.IsVisible)
                this.toolbarsManager.ToolTip.Hide();
        }

		#endregion //HideReservedMnemonicToolTip

		#region InitializeKeyTipsUsingCaptions

		/// <summary>
		/// Two phases: first collect tips still without a value that have a caption, then assign
		/// each one in turn, so values set earlier in the second loop count as taken for later
		/// tips.
		/// </summary>
		private void InitializeKeyTipsUsingCaptions()
        {
            KeyTipCollection keyTipsToInitialize = new KeyTipCollection(this);

            for (int i = 0; i < this.CurrentKeyTips.Count; i++)
            {
                KeyTip keyTip = this.CurrentKeyTips[i];

                if (keyTip.Value != null)
                    continue;

                string caption = keyTip.Provider.Caption;

                if (null != caption && caption.Length != 0)
                    keyTipsToInitialize.Add(keyTip);
            }

            for (int i = 0; i < keyTipsToInitialize.Count; i++)
            {
                KeyTip keyTip = keyTipsToInitialize[i];

                string autoGeneratedkeyTipPrefix = this.GetValidAutoGeneratePrefix(keyTip.Provider);

                string firstSingleCharKeyTip = string.Empty;
                string caption = keyTip.Provider.Caption;
                int charPosition = 0;

                while (charPosition < caption.Length)
                {
                    char c = caption[charPosition++];

                    if (false == IsValidKeyTipChar(c))
                        continue;

                    if (this.IsReserved(c))
                        continue;

                    // The prefix is uppercased together with the caption character.
                    string newKeyTip = (autoGeneratedkeyTipPrefix + c.ToString()).ToUpper(System.Globalization.CultureInfo.CurrentCulture);

                    if (firstSingleCharKeyTip.Length == 0)
                        firstSingleCharKeyTip = newKeyTip;

                    bool tooManyConflicts = false;

                    // A candidate is rejected when any assigned value starts with it. For example,
                    // with "H" already taken, the caption "Home" rejects H and takes "O".
                    foreach (KeyTip existingKeyTip in this.CurrentKeyTips)
                    {
                        if (null != existingKeyTip.Value)
                        {
                            if (existingKeyTip.Value.StartsWith(newKeyTip))
                            {
                                tooManyConflicts = true;
                                break;
                            }
                        }
                    }

                    if (false == tooManyConflicts)
                    {
                        keyTip.Value = newKeyTip;
                        break;
                    }
                }

                // When every candidate clashed, the first candidate is used and ResolveConflicts
                // later numbers the duplicates; when no caption character qualified, the bare
                // prefix is used, which may be empty.
                if (null == keyTip.Value)
                {
                    if (0 == firstSingleCharKeyTip.Length)
                        keyTip.Value = autoGeneratedkeyTipPrefix;
                    else
                        keyTip.Value = firstSingleCharKeyTip;
                }
            }
        }

		#endregion //InitializeKeyTipsUsingCaptions

		#region InitializeKeyTipsUsingKeyTips

		/// <summary>
		/// Uses the provider's own key tip value as given, without uppercasing, unless its first
		/// character is reserved.
		/// </summary>
		private void InitializeKeyTipsUsingKeyTips()
        {
            for (int i = 0; i < this.CurrentKeyTips.Count; i++)
            {
                KeyTip keyTip = (KeyTip)this.CurrentKeyTips[i];

                if (keyTip.Value != null)
                    continue;

                string providerKeyTip = keyTip.Provider.KeyTipValue;

                if ( null != providerKeyTip && 
                     0 != providerKeyTip.Length &&
                     false == this.IsReserved(providerKeyTip[0]) )
                    keyTip.Value = providerKeyTip;
            }
        }

		#endregion //InitializeKeyTipsUsingKeyTips

		#region InitializeKeyTipsUsingMnemonics

		/// <summary>
		/// A '\0' mnemonic fails IsValidKeyTipChar, so providers without a mnemonic keep a null
		/// value for the later passes.
		/// </summary>
		private void InitializeKeyTipsUsingMnemonics()
        {
            for (int i = 0; i < this.CurrentKeyTips.Count; i++)
            {
                KeyTip keyTip = this.CurrentKeyTips[i];

                if (keyTip.Value != null)
                    continue;

                string autoGeneratedkeyTipPrefix = this.GetValidAutoGeneratePrefix(keyTip.Provider);
                char mnemonic = keyTip.Provider.Mnemonic;

                if ( IsValidKeyTipChar(mnemonic) && 
                    !this.IsReserved(mnemonic) )
                    keyTip.Value = autoGeneratedkeyTipPrefix + mnemonic.ToString();
            }
        }

		#endregion //InitializeKeyTipsUsingMnemonics

		#region InitializeRemainingKeyTips

		/// <summary>
		/// Last pass: every tip still without a value gets its prefix or, when that is empty, the
		/// highest free letter. Several tips can therefore get the same letter, and
		/// ResolveConflicts then numbers them.
		/// </summary>
		private void InitializeRemainingKeyTips()
        {
            for (int i = 0; i < this.CurrentKeyTips.Count; i++)
            {
                KeyTip keyTip = this.CurrentKeyTips[i];

                if (keyTip.Value != null)
                    continue;

                // We should not have a key tip for the quick access toolbar when using the
                // app menu so don't initialize a value here.
                //
                ToolBase tool = keyTip.Provider as ToolBase;
                if (null != tool && tool.IsOnQat)
                    continue;

                string autoGeneratedkeyTipPrefix = this.GetValidAutoGeneratePrefix(keyTip.Provider);

                if (0 == autoGeneratedkeyTipPrefix.Length)
                {
                    char c = this.GetNonReservedChar();

                    if (c != '\0')
                        autoGeneratedkeyTipPrefix = c.ToString();
                }

                // Can be an empty string when the prefix is empty and every letter is reserved.
                keyTip.Value = autoGeneratedkeyTipPrefix;
            }
        }

		#endregion //InitializeRemainingKeyTips

		#region IsValidKeyTipChar

		/// <summary>
		/// Uses Unicode letter and digit categories, so characters outside ASCII are accepted too.
		/// </summary>
		private static bool IsValidKeyTipChar(char c)
        {
            return Char.IsLetterOrDigit(c);
        }

		#endregion //IsValidKeyTipChar

		#region RemoveInvalidKeyTips

		private void RemoveInvalidKeyTips()
        {
            // Remove providers that do not have key tip values.
            for (int i = 0; i < this.CurrentKeyTips.Count; i++)
            {
                KeyTip keyTip = (KeyTip)this.CurrentKeyTips[i];

                if (keyTip.Value == null)
                {
                    this.CurrentKeyTips.RemoveAt(i);
                    // Stepping back makes the element that shifted into slot i get checked as
                    // well.
                    i--;
                }
            }
        }

		#endregion //RemoveInvalidKeyTips

		#region ResolveConflicts

		/// <summary>
		/// Repeats a sort-and-scan over a clone until a pass finds no equal or prefix-related
		/// neighbours; each pass fixes one clash and restarts, with i letting the next scan skip
		/// pairs already found clean.
		/// </summary>
		private void ResolveConflicts()
        {
            KeyTipCollection sortedKeyTips = this.CurrentKeyTips.Clone();
            int i = 0;
            bool conflictResolved;

            do
            {
                conflictResolved = false;

                sortedKeyTips.Sort();

                List<KeyTip> conflictingKeyTips = null;

                for (int index = i; index < sortedKeyTips.Count - 1; index++)
                {
                    KeyTip kt1 = sortedKeyTips[index];
                    KeyTip kt2 = sortedKeyTips[index + 1];

                    if (kt1.Value == kt2.Value)
                    {
                        // Resolve conflict.
                        if (null == conflictingKeyTips)
                            conflictingKeyTips = new List<KeyTip>();
                        else
                            conflictingKeyTips.Clear();

                        conflictingKeyTips.Add(kt1);
                        conflictingKeyTips.Add(kt2);

                        // Skips past the pair just added and collects the rest of the run of equal
                        // values.
                        index += 2;
                        for (; index < sortedKeyTips.Count; index++)
                        {
                            KeyTip kt = sortedKeyTips[index];

                            if (kt.Value != kt1.Value)
                                break;

                            conflictingKeyTips.Add(kt);
                        }

                        // The suffix width is the digit count of the run length minus one. Three
                        // "B" tips give width 1 and B1, B2, B3; eleven "C" tips give width 2 and
                        // C01 to C11; ten tips give width 1, so the tenth suffix "10" is cut to
                        // "0".
                        int digits = (conflictingKeyTips.Count - 1).ToString(System.Globalization.CultureInfo.CurrentCulture).Length;
                        string format = new string('0', digits);

                        for (int j = 0; j < conflictingKeyTips.Count; j++)
                        {
                            KeyTip keyTip = conflictingKeyTips[j];
                            string suffix = (j + 1).ToString(format, System.Globalization.CultureInfo.CurrentCulture);

                            if (suffix.Length > digits)
                                suffix = suffix.Substring(suffix.Length - digits);

                            keyTip.Value += suffix;
                        }

                        conflictResolved = true;
                        break;
                    }

                    // When one value is a prefix of the next, for example "H" and "HO", the
                    // shorter becomes "H1", so typing H no longer matches a value exactly before
                    // HO can be typed.
                    if (kt2.Value.StartsWith(kt1.Value))
                    {
                        kt1.Value += 1.ToString(System.Globalization.CultureInfo.CurrentCulture);
                        conflictResolved = true;
                        break;
                    }

                    i = index + 1;
                }
            }
            while (conflictResolved);
        }

		#endregion //ResolveConflicts

		#region ReuseKeyTipsInParent

		/// <summary>
		/// At this point the parent level's collection is on top of the stack, because
		/// ShowKeyTipsInContainer pushes it before building the child's tips. Child tips whose
		/// provider is not found keep a null value and are removed later. At the top level this
		/// does nothing.
		/// </summary>
		private void ReuseKeyTipsInParent()
        {
            if (this.parentKeyTips == null || this.parentKeyTips.Count == 0)
                return;

            KeyTipCollection parentKeyTips = this.parentKeyTips.Peek() as KeyTipCollection;

            if (null == parentKeyTips)
                return;

            for (int i = 0; i < this.CurrentKeyTips.Count; i++)
            {
                KeyTip childKeyTip = (KeyTip)this.CurrentKeyTips[i];

                if (childKeyTip.Value != null)
                    continue;

                KeyTip parentKeyTip = parentKeyTips.Search(childKeyTip.Provider);

                if (null != parentKeyTip)
                    childKeyTip.Value = parentKeyTip.Value;
            }
        }

		#endregion //ReuseKeyTipsInParent

		#region ShowKeyTipsAfterProviderActivate

		/// <summary>
		/// After entering the next container, looks up the pending provider among the new tips;
		/// when the entry found holds a different provider object, that object is activated without
		/// another existence check, which can recurse into this method.
		/// </summary>
		private void ShowKeyTipsAfterProviderActivate(IKeyTipContainer nextContainer)
        {
            if (nextContainer != null)
            {
                this.ShowKeyTipsInContainer(nextContainer);

                if (providerPendingActivation != null)
                {
                    IKeyTipProvider newProvider = this.CurrentKeyTips.Search(this.providerPendingActivation).Provider;

                    if (null != newProvider && newProvider != this.providerPendingActivation)
                    {
                        this.providerPendingActivation = newProvider;
                        this.ActivateKeyTipProvider(this.providerPendingActivation, false);
                    }
                }
            }
        }

		#endregion //ShowKeyTipsAfterProviderActivate

		#region ShowKeyTipsInContainer

		private void ShowKeyTipsInContainer(IKeyTipContainer container)
        {
            this.ShowKeyTipsInContainer(container, true);
        }

		#endregion //ShowKeyTipsInContainer

		#region ShowKeyTipsInContainer

		/// <summary>
		/// A different container pushes the current level onto all four stacks; showing the same
		/// container again rebuilds its level without pushing. Either way the level fields are
		/// reset before the new tips are created.
		/// </summary>
		private void ShowKeyTipsInContainer(IKeyTipContainer container, bool showKeyTipWindow)
        {
            if (this.currentKeyTipContainer != null)
            {
                if (this.currentKeyTipContainer != container)
                {
                    this.ParentContainers.Push(this.currentKeyTipContainer);
                    this.ParentKeyTips.Push(this.currentKeyTips);
                    this.ParentReservedKeyTips.Push(this.reservedKeyTips);
                    this.ActivatedKeyTips.Push(this.currentActivateKeyTip);
                }
                this.currentKeyTips = null;
                this.reservedKeyTips = null;
                this.currentActivateKeyTip = null;
            }

            this.currentKeyTipContainer = container;

            this.CreateKeyTipsForContainer(this.currentKeyTipContainer);

            this.ShowKeyTipsInCurrentContainer(showKeyTipWindow);
        }

		#endregion //ShowKeyTipsInContainer

		#region ShowKeyTipsInCurrentContainer

		private void ShowKeyTipsInCurrentContainer()
        {
            this.ShowKeyTipsInCurrentContainer(true);
        }

		#endregion //ShowKeyTipsInCurrentContainer

		#region ShowKeyTipsInCurrentContainer

		/// <summary>
		/// Resets the typed sequence. With showKeyTipWindow false, the level is built but no window
		/// is shown, as done during pending-show key handling. The form is created on first use and
		/// refreshed after that.
		/// </summary>
		private void ShowKeyTipsInCurrentContainer(bool showKeyTipWindow)
        {
            this.currentKeyTipValue = string.Empty;

            if (!showKeyTipWindow)
                return;

            if (this.keyTipForm == null)
                this.keyTipForm = new KeyTipForm(this);
            else
                this.keyTipForm.RefreshVisibleKeyTips();

            this.keyTipForm.Show();
        }

		#endregion //ShowKeyTipsInCurrentContainer

		#endregion //Private Methods

        #region Internal Methods

		#region ActivateKeyTipProvider Method

		/// <summary>
		/// The next container is read before activation. When there is none, all key tips are
		/// hidden before the provider runs; otherwise only the form is hidden and the next level is
		/// shown after a successful activation.
		/// </summary>
		public void ActivateKeyTipProvider(IKeyTipProvider provider, bool verifyProviderExists)
        {
            // Consider this method to be called as if the it originated from a function key and therefore
            // fail silently if no key tip value matches the key pressed. If called from code, don't perform
            // that check.
            //
            if (verifyProviderExists)
            {
                if (null == this.CurrentKeyTips.Search(provider))
                    return;
            }

            IKeyTipContainer nextContainer = provider.GetContainer();

            if (null != this.keyTipForm)
                this.keyTipForm.Hide();

            if (null == nextContainer)
                this.HideKeyTips(provider.DeactivateParentContainersOnActivate);

            KeyTipActivationResult result;

            // See if the provider requires a delay.
            //
            IKeyTipProviderWithDelay providerWithDelay = provider as IKeyTipProviderWithDelay;

            if (null != providerWithDelay)
                result = providerWithDelay.ActivateWithPotentialDelay();
            else
                result = provider.Activate() ? KeyTipActivationResult.Succeeded : KeyTipActivationResult.Failed;

            // Clears the pending provider only if this activation was for it, leaving a different
            // pending provider in place.
            if (provider == this.providerPendingActivation)
                this.providerPendingActivation = null;

            switch (result)
            {
                case KeyTipActivationResult.Failed:

                    // A failed activation ends the whole key tip session, not just the current
                    // level.
                    this.HideKeyTips(provider.DeactivateParentContainersOnActivate);

                    break;

                case KeyTipActivationResult.Succeeded:

                    this.ShowKeyTipsAfterProviderActivate(nextContainer);

                    break;

                // Only IKeyTipProviderWithDelay can return Delay, so providerWithDelay is set
                // here; the event handler continues once the delay ends.
                case KeyTipActivationResult.Delay:

                    providerWithDelay.ActivationDelayComplete += new EventHandler(keyTipProviderWithDelay_ActivationDelayComplete);
                    break;
            }
        }

		#endregion //ActivateKeyTipProvider Method

        #region HideKeyTips

		/// <summary>
        /// Clears all of the currently shown key tips.
        /// </summary>
        public void HideKeyTips()
        {
            this.HideKeyTips(false);
        }

		#endregion //HideKeyTips

        #region HideKeyTipsOfCurrentKeyTipContainer

        /// <summary>
        /// Steps back one level; at the root this closes the form, otherwise the parent's tips are
        /// shown again with an empty typed sequence.
        /// </summary>
        public void HideKeyTipsOfCurrentKeyTipContainer(bool deactivateCurrentContainer)
        {
            this.BackUpToParentContainer(deactivateCurrentContainer);

            if (this.currentKeyTipContainer == null)
                this.CloseKeyTipForm();
            else
                this.ShowKeyTipsInCurrentContainer();
        }

        #endregion //HideKeyTipsOfCurrentKeyTipContainer

        #region IsReserved

        /// <summary>
        /// Compares the character with each reserved value, ignoring case under the current
        /// culture. Reserved tips live only at the level that generated them, so other levels see
        /// no reservations.
        /// </summary>
        public bool IsReserved(char c)
        {
            if ( null != this.reservedKeyTips )
            {
                foreach ( KeyTip keyTip in this.reservedKeyTips )
                {
                    if ( 0 == string.Compare(c.ToString(), keyTip.Value, true, System.Globalization.CultureInfo.CurrentCulture) )
                        return true;
                }
            }

            return false;
        }

        #endregion //IsReserved

		#region ProcessEscKey Method

		/// <summary>
		/// Does nothing while inactive.
		/// </summary>
		public void ProcessEscKey()
        {
            if (false == this.IsActive)
                return;

            // True after a reserved popup menu tool was activated, since that provider serves as
            // its own container; Esc then ends the whole session and clears the ribbon focus
            // instead of stepping back one level.
            if (this.currentKeyTipContainer is ReservedMnemonicKeyTipProvider)
            {
                this.HideReservedMnemonicToolTip();
                this.HideKeyTips();

                // call clear selection to ensure that the connection to enter is cleared
                //
                this.toolbarsManager.Ribbon.ClearItemWithFocus();
            }
            else
                this.HideKeyTipsOfCurrentKeyTipContainer(true);
        }

		#endregion //ProcessEscKey Method

		#region ProcessKey Method

		public void ProcessKey(char charCode)
        {
            this.ProcessKey(charCode, true);
        }

        /// <summary>
        /// Rejects keys pressed with Ctrl held and non-alphanumeric characters, appends the key to
        /// the typed sequence and scans enabled tips. An exact match activates its provider, and a
        /// prefix match keeps the sequence and refreshes the form. For example, with H1 and H2,
        /// typing h stores "H", then 2 activates H2.
        /// </summary>
        private bool ProcessKey(char charCode, bool beepOnFail)
        {
            if (0 != (Control.ModifierKeys & Keys.Control))
            {
                // When beepOnFail is false, the caller decides what a rejected key means.
                if (beepOnFail)
                    Beep();

                return false;
            }

            if (false == IsValidKeyTipChar(charCode))
            {
                if (beepOnFail)
                    Beep();

                return false;
            }

            string keyTipValue = this.currentKeyTipValue + charCode.ToString();
            keyTipValue = keyTipValue.ToUpper(System.Globalization.CultureInfo.CurrentCulture);

            bool keyTipValueMatched = false;
            // Disabled providers are skipped for both exact and prefix matches.
            foreach (KeyTip keyTip in this.CurrentKeyTips)
            {
                if (false == keyTip.Provider.IsEnabled)
                    continue;

                if (keyTip.Value == keyTipValue)
                {
                    this.currentActivateKeyTip = keyTipValue;
                    this.providerPendingActivation = keyTip.Provider;
                    this.ActivateKeyTipProvider(this.providerPendingActivation, false);
                    return true;
                }
                else if (keyTip.Value.StartsWith(keyTipValue))
                {
                    keyTipValueMatched = true;
                    break;
                }
            }

            if (false == keyTipValueMatched)
            {
                if (beepOnFail)
                    Beep();

                return false;
            }

            this.currentKeyTipValue = keyTipValue;
            this.UpdateVisibleKeyTips();

            return true;
        }

        #endregion //ProcessKey

        #region ProcessKeyDuringPendingShow

        /// <summary>
        /// Handles a key typed while the delayed show is still pending. '\0' cancels everything.
        /// Otherwise the root level is built without a window and the key is processed silently; on
        /// success the window of whatever level is now current is shown, and on failure all key
        /// tips are hidden.
        /// </summary>
        public bool ProcessKeyDuringPendingShow(char charCode)
        {
            if (charCode == '\0')
            {
                this.HideKeyTips();
                return false;
            }
            else
            {
                this.ShowKeyTips(false);

                if (this.ProcessKey(charCode, false))
                {
                    // Activation may have ended the session, so the window is shown only if a
                    // level is still active.
                    if (this.IsActive)
                        this.ShowKeyTipsInCurrentContainer();
                    return true;
                }
                else
                {
                    this.HideKeyTips();
                    return false;
                }
            }
        }

        #endregion //ProcessKeyDuringPendingShow

        #region ShowKeyTips
		
		/// <summary>
        /// Shows key tips from the top-level key tip container.
        /// </summary>
        public void ShowKeyTips()
        {
			// If the Ribbon is visible and in ApplicationMenu2010 mode...
			//
			if ( null != this.ToolbarsManager.Ribbon && 
				this.ToolbarsManager.Ribbon.FileMenuStyleResolved == FileMenuStyle.ApplicationMenu2010 &&
				// This must only be done when the application menu is actually visible. Otherwise
				// we still show the key tips of the entire ribbon.
				// 
				this.ToolbarsManager.Ribbon.ApplicationMenu2010.IsOpen )
			{
				// Builds the root level without a window first, so the application menu level sits
				// above it on the stack and Esc returns to the ribbon's key tips.
				this.ShowKeyTips(false);
				this.ShowKeyTipsInContainer( this.ToolbarsManager.Ribbon.ApplicationMenu2010 );
			}
			else
				this.ShowKeyTips( true );
        }

        /// <summary>
        /// Shows key tips at the top-level key tip container.
        /// </summary>
        /// <param name="showKeyTipWindow">Whether to show window for key tips.</param>
        private void ShowKeyTips(bool showKeyTipWindow)
        {
            // Starts a new session from the starting container, cancelling any pending show and
            // clearing the outer-level stacks.
            this.CancelPendingShow();

            this.currentKeyTips = null;

            // All four stacks are first created together in ShowKeyTipsInContainer, so a non-null
            // parentContainers means the others exist too.
            if (null != this.parentContainers)
            {
                this.parentContainers.Clear();
                this.parentKeyTips.Clear();
                this.parentReservedKeyTips.Clear();

                this.activatedKeyTips.Clear();
            }

            this.ShowKeyTipsInContainer(this.startingKeyTipContainer, showKeyTipWindow);
        }

        #endregion //ShowKeyTips

        #region ShowKeyTipsAfterDelay

        /// <summary>
        /// Starts the timer only when it is not running, so repeated calls do not restart the 500
        /// ms wait.
        /// </summary>
        internal void ShowKeyTipsAfterDelay()
        {
            if (false == this.ShowKeyTipsTimer.Enabled)
            {
                this.ShowKeyTipsTimer.Start();
            }
        }

        #endregion //ShowKeyTipsAfterDelay

        #region TryHideKeyTips

        /// <summary>
        /// Returns false and swallows exactly one hide request after a timer-driven show; otherwise
        /// hides and returns true.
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

        #endregion //TryHideKeyTips

		#region UpdateVisibleKeyTips Method

		/// <summary>
		/// Hides, refreshes and shows the form again so that it redraws the key tips still matching
		/// the typed sequence; does nothing without a form.
		/// </summary>
		internal void UpdateVisibleKeyTips()
        {
            if (this.keyTipForm == null)
                return;

            this.keyTipForm.Visible = false;
            this.keyTipForm.RefreshVisibleKeyTips();
            this.keyTipForm.Show();
        }

		#endregion //UpdateVisibleKeyTips Method

        #endregion //Internal Methods        

        #region Internal Properties

        /// <summary>
        /// Number of outer levels: 0 at the top level or before any nesting.
        /// </summary>
        public int CurrentContainerLevel
        {
            get 
            {
                if (this.parentContainers != null)
                    return this.parentContainers.Count;

                return 0;
            }
        }

        public IKeyTipContainer CurrentKeyTipContainer
        {
            get { return this.currentKeyTipContainer; }
        }

        /// <summary>
        /// Never returns null, because a new empty collection is created when none exists; the
        /// creation passes and Search calls rely on this.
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

        public string CurrentKeyTipValue { get { return this.currentKeyTipValue; } }

        public bool DisplayingToolTip
        {
            get { return this.displayingToolTip; }
            set { this.displayingToolTip = value; }
        }

        public bool IsActive { get { return this.currentKeyTipContainer != null; } }

        /// <summary>
        /// Reads the field directly so that the check never creates the timer.
        /// </summary>
        public bool IsShowPending 
        {
            get { return null != this.showKeyTipsTimer && this.showKeyTipsTimer.Enabled;  }
        }

        public IKeyTipProvider ProviderPendingActivation { get { return this.providerPendingActivation; } }

        /// <summary>
        /// Created lazily with the show delay and the tick handler attached once.
        /// </summary>
        private Timer ShowKeyTipsTimer
        {
            get
            {
                if (this.showKeyTipsTimer == null)
                {
					this.showKeyTipsTimer = Utilities.CreateTimer();
                    this.showKeyTipsTimer.Interval = KeyTipManager.ShowDelay;
                    this.showKeyTipsTimer.Tick += new EventHandler(this.OnShowKeyTipsTimerTick);
                }

                return this.showKeyTipsTimer;
            }
        }

        public UltraToolbarsManager ToolbarsManager
        {
            get { return this.toolbarsManager; }
        }

        /// <summary>
        /// Created lazily in the same way as the parent stacks.
        /// </summary>
        private Stack ActivatedKeyTips
        {
            get
            {
                if (null == this.activatedKeyTips)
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

		#endregion //Internal Properties

		#region Event Handlers

		#region OnShowKeyTipsTimerTick

		/// <summary>
        /// Handles OnShowKeyTipsTimerTick.
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="e">The event arguments.</param>
        private void OnShowKeyTipsTimerTick(object sender, EventArgs e)
        {
            // SHIFT and ALT will both be pressed when the user is selecting 
            // multiple entries in the calendar dropdown, so we should not show
            // the KeyTipManager when those keys are pressed. However, they should
            // be able to use the tool if it's been pressed before (when the app's
            // not active).
            bool avoidKeyTipManager = (Control.ModifierKeys & (Keys.Shift | Keys.Alt)) == (Keys.Shift | Keys.Alt);
            // Shows key tips only when Shift and Alt are not held together, no session is active
            // and the owning form is active.
            if (!avoidKeyTipManager && !this.IsActive && this.ToolbarsManager.IsFormActiveInternal)
            {
                this.ShowKeyTips();

                // When control or alt is released, the control reports key up event. This
                // prevents showing key tips when control or alt is pressed.
                this.ignoreNextHiding = true;
            }

            // Disabled in every case, so each ShowKeyTipsAfterDelay yields at most one tick.
            this.ShowKeyTipsTimer.Enabled = false;
        }

		#endregion //OnShowKeyTipsTimerTick

        #region keyTipProviderWithDelay_ActivationDelayComplete

        /// <summary>
        /// Unsubscribes first, so a provider that delays again later does not run this handler
        /// twice. The container is asked for again once the delay is over, and processing continues
        /// as for a successful activation.
        /// </summary>
        private void keyTipProviderWithDelay_ActivationDelayComplete(object sender, EventArgs e)
        {
            IKeyTipProviderWithDelay providerWithDelay = sender as IKeyTipProviderWithDelay;

            if (null == providerWithDelay)
                return;

            // A new delegate instance unsubscribes the earlier one because delegate equality
            // compares target and method.
            providerWithDelay.ActivationDelayComplete -= new EventHandler(this.keyTipProviderWithDelay_ActivationDelayComplete);

            IKeyTipContainer nextContainer = providerWithDelay.GetContainer();

            if (nextContainer != null)
            {
                this.ShowKeyTipsAfterProviderActivate(nextContainer);
            }
        }

        #endregion //keyTipProviderWithDelay_ActivationDelayComplete

        #endregion //Event Handlers

        #region ReservedMnemonicKeyTipProvider

        /// <summary>
        /// Wraps a main menu bar tool and its mnemonic. For a popup tool it also acts as its own
        /// container, listing child tools with mnemonics as further reserved providers; for any
        /// other tool, activating it clicks the tool.
        /// </summary>
        private class ReservedMnemonicKeyTipProvider : IKeyTipProvider, IKeyTipContainer
        {
            private ToolBase tool;
            private bool isMenuTool;
            private string keyTipValue;
            private KeyTipManager manager;


            public ReservedMnemonicKeyTipProvider(ToolBase tool, char mnemonic, KeyTipManager manager)
            {
                this.tool = tool;
                this.keyTipValue = mnemonic.ToString();
                this.manager = manager;
                // Decided once at construction and drives Activate, GetContainer,
                // DeactivateParentContainersOnActivate and GetKeyTipProviders.
                this.isMenuTool = tool is PopupToolBase;
            }

            /// <summary>
            /// Returns true in every case, so the manager treats it as a success. For a popup tool,
            /// GetContainer returns this, so the manager then shows this object's child providers
            /// as the next level.
            /// </summary>
            public bool Activate()
            {
                if (this.isMenuTool)
                {
                    this.manager.DisplayReservedMnemonicToolTip();
                }
                else
                {
                    tool.OnToolClick();
                }

                return true;
            }

            public ContentAlignment Alignment
            {
                get { return ContentAlignment.TopLeft; }
            }

            public string AutoGeneratePrefix
            {
                get { return null; }
            }

            public string Caption
            {
                get { return null; }
            }

            /// <summary>
            /// Parent containers are deactivated only when activation ends the session by clicking
            /// a tool.
            /// </summary>
            public bool DeactivateParentContainersOnActivate
            {
                get { return false == this.isMenuTool; }
            }

            /// <summary>
            /// Reference equality, so lookups match only this exact wrapper.
            /// </summary>
            public bool Equals(IKeyTipProvider provider)
            {
                return provider == this;
            }

            public IKeyTipContainer GetContainer()
            {
                return this.isMenuTool ? this : null;
            }

            public bool IsEnabled
            {
                get { return this.tool.EnabledResolved; }
            }

            public bool IsVisible
            {
                // Reports itself as not visible and gives an empty location, since its key tip is
                // shown through the tooltip rather than placed over a tool.
                get { return false; }
            }

            public string KeyTipValue
            {
                get { return this.keyTipValue; }
            }

            public Point Location
            {
                get { return Point.Empty; }
            }

            public char Mnemonic
            {
                get { return '\0'; }
            }

            public System.Windows.Forms.Control OwningControl
            {
                get { return this.manager.ToolbarsManager.Ribbon.RibbonContainer; }
            }

            public void Deactivate()
            {
            }

            /// <summary>
            /// Non-popup tools have no children. For popup tools, each child provider that is a
            /// ToolBase with a caption mnemonic is wrapped; all others are skipped.
            /// </summary>
            public IKeyTipProvider[] GetKeyTipProviders()
            {
                if (false == this.isMenuTool)
                    return new IKeyTipProvider[0];

                List<IKeyTipProvider> providers = new List<IKeyTipProvider>();

                foreach (IKeyTipProvider p in ((IKeyTipContainer)this.tool).GetKeyTipProviders())
                {
                    ToolBase t = p as ToolBase;

                    if (null != t)
                    {
                        char c = Utilities.GetFirstMnemonicChar(t.CaptionResolved);

                        if (c != '\0')
                            providers.Add(new ReservedMnemonicKeyTipProvider(t, c, this.manager));
                    }
                }

                return providers.ToArray();
            }

            /// <summary>
            /// False, so CreateKeyTipsForContainer runs the generation passes, and KeyTipValue
            /// supplies the mnemonic used by InitializeKeyTipsUsingKeyTips.
            /// </summary>
            public bool ReuseParentKeyTips
            {
                get { return false; }
            }
        }

        #endregion //ReservedMnemonicKeyTipProvider
    }
}
