using System.ComponentModel;

namespace Infragistics.Win.UltraWinEditors
{
	#region CancelableEditorButtonEventArgs Class

	/// <summary>
	/// Provides data for the <see cref="DropDownEditorButtonBase.BeforeDropDown"/> event of when a button is about to drop down.
	/// </summary>
	public class CancelableEditorButtonEventArgs : CancelEventArgs
	{
		#region Member Variables

		private EditorButtonBase button;
		private object context;
		private EmbeddableEditorOwnerBase owner;
		private object ownerContext;

		#endregion Member Variables

		#region Constructor

		/// <summary>
		/// Creates a new instance of the <see cref="CancelableEditorButtonEventArgs"/> class.
		/// </summary>
		/// <param name="button">The <see cref="EditorButtonBase"/> the event is raised for.</param>
		/// <param name="context">The context object for the button containing the control that the button is associated with.</param>
		public CancelableEditorButtonEventArgs(EditorButtonBase button, object context)
		{
			this.button = button;
			this.context = context;
		}

		/// <summary>
		/// Creates a new instance of the <see cref="CancelableEditorButtonEventArgs"/> class.
		/// </summary>
		/// <param name="button">The <see cref="EditorButtonBase"/> the event is raised for.</param>
		/// <param name="owner">The owner of the button associated with the event.</param>
		/// <param name="ownerContext">The context associated with the button event.</param>
		public CancelableEditorButtonEventArgs(EditorButtonBase button, EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			this.button = button;
			this.owner = owner;
			this.ownerContext = ownerContext;
		}

		#endregion Constructor

		#region Properties

		/// <summary>
		/// The <see cref="Infragistics.Win.UltraWinEditors.EditorButtonBase"/> associated with the event.
		/// </summary>
		public EditorButtonBase Button
		{
			get { return this.button; }
		}

		/// <summary>
		/// Gets the 'context' object for the button.
		/// </summary>
		public object Context
		{
			get
			{
				// Context is resolved from the owner only on first read and only when the
				// constructor did not supply one; the result is cached, so later reads never call
				// GetExternalContext again.
				if (this.context == null && this.owner != null)
					this.context = this.owner.GetExternalContext(this.ownerContext);

				// Null when neither constructor supplied a context or an owner, or when the owner
				// returned null, in which case the owner is asked again on the next read.
				return this.context;
			}
		}

		#endregion Properties
	}

	#endregion CancelableEditorButtonEventArgs Class

	#region BeforeDropDownEventArgs Class

	/// <summary>
	/// Provides data for the <see cref="DropDownEditorButtonBase.BeforeDropDown"/> event of when a button is about to drop down.
	/// </summary>
	public class BeforeEditorButtonDropDownEventArgs : CancelableEditorButtonEventArgs
	{
		#region Member Variables

		private System.Drawing.Point location = System.Drawing.Point.Empty;

		#endregion Member Variables

		#region Constructor

		/// <summary>
		/// Creates a new instance of the <see cref="BeforeEditorButtonDropDownEventArgs"/> class.
		/// </summary>
		/// <param name="button">The button that is dropping down.</param>
		/// <param name="context">The context object for the button containing the control that the button is associated with.</param>
		/// <param name="location">The location of the drop down.</param>
		public BeforeEditorButtonDropDownEventArgs(DropDownEditorButtonBase button, object context, System.Drawing.Point location) : base(button, context)
		{
			this.location = location;
		}

		/// <summary>
		/// Creates a new instance of the <see cref="BeforeEditorButtonDropDownEventArgs"/> class.
		/// </summary>
		/// <param name="button">The button that is dropping down.</param>
		/// <param name="owner">The owner of the button associated with the event.</param>
		/// <param name="ownerContext">The owner's context.</param>
		/// <param name="location">The location of the drop down.</param>
		public BeforeEditorButtonDropDownEventArgs(DropDownEditorButtonBase button, EmbeddableEditorOwnerBase owner, object ownerContext, System.Drawing.Point location) : base(button, owner, ownerContext)
		{
			this.location = location;
		}

		#endregion Constructor

		#region Properties

		/// <summary>
		/// Gets/sets the location of the drop down.
		/// </summary>
		public System.Drawing.Point Location
		{
			get { return this.location; }
			set { this.location = value; }
		}

		#endregion Properties
	}

	#endregion BeforeDropDownEventArgs Class

	#region SpinButtonClickEventArgs Class

	/// <summary>
	/// Provides data for the <see cref="SpinEditorButton.Click"/> event.
	/// </summary>
	public class SpinButtonClickEventArgs : Infragistics.Win.UltraWinEditors.EditorButtonEventArgs
	{
		#region Member Variables

		private Infragistics.Win.UltraWinEditors.SpinButtonItem buttonType;

		#endregion Member Variables

		#region Constructor

		/// <summary>
		/// Creates a new instance of the SpinButtonClickEventArgs class.
		/// </summary>
		/// <param name="button">The button that was clicked.</param>
		/// <param name="context">The context object for the button containing the control that the button is associated with.</param>
		/// <param name="buttonType">The type of button that was clicked.</param>
		public SpinButtonClickEventArgs(SpinEditorButton button, object context, SpinButtonItem buttonType)
			: base(button, context)
		{
			this.buttonType = buttonType;
		}

		/// <summary>
		/// Creates a new instance of the <see cref="SpinButtonClickEventArgs"/> class.
		/// </summary>
		/// <param name="button">The button associated with the event.</param>
		/// <param name="owner">The owner of the button associated with the event.</param>
		/// <param name="ownerContext">The owner's context associated with the button event.</param>
		/// <param name="buttonType">The <see cref="SpinButtonItem"/> of the event.</param>
		public SpinButtonClickEventArgs(SpinEditorButton button, EmbeddableEditorOwnerBase owner, object ownerContext, SpinButtonItem buttonType)
			: base(button, owner, ownerContext)
		{
			this.buttonType = buttonType;
		}

		#endregion Constructor

		#region Properties

		/// <summary>
		/// Returns the type of spin button that was clicked.
		/// </summary>
		public Infragistics.Win.UltraWinEditors.SpinButtonItem ButtonType
		{
			get { return this.buttonType; }
		}

		#endregion Properties
	}

	#endregion SpinButtonClickEventArgs Class

	#region InitializeCheckStateEventArgs Class

	/// <summary>
	/// Provides data for the <see cref="StateEditorButton.InitializeCheckState"/> event.
	/// </summary>
	public class InitializeCheckStateEventArgs : EditorButtonEventArgs
	{
		#region Member Variables

		private System.Windows.Forms.CheckState checkState;

		#endregion Member Variables

		#region Constructor

		/// <summary>
		/// Creates a new instance of the InitializeCheckStateEventArgs class.
		/// </summary>
		/// <param name="button">The button whose check state is being initialized.</param>
		/// <param name="context">The context object for the button containing the control that the button is associated with.</param>
		/// <param name="defaultState">The default check state for the button.</param>
		public InitializeCheckStateEventArgs(StateEditorButton button, object context, System.Windows.Forms.CheckState defaultState)
			: base(button, context)
		{
			this.checkState = defaultState;
		}

		/// <summary>
		/// Creates a new instance of the InitializeCheckStateEventArgs class.
		/// </summary>
		/// <param name="button">The button whose check state is being initialized.</param>
		/// <param name="owner">The owner of the button associated with the event.</param>
		/// <param name="ownerContext">The owner's context associated with the button event.</param>
		/// <param name="defaultState">The default check state for the button.</param>
		public InitializeCheckStateEventArgs(StateEditorButton button, EmbeddableEditorOwnerBase owner, object ownerContext, System.Windows.Forms.CheckState defaultState)
			: base(button, owner, ownerContext)
		{
			this.checkState = defaultState;
		}

		#endregion Constructor

		#region Properties

		/// <summary>
		/// Gets/sets the current check state of the button.
		/// </summary>
		public System.Windows.Forms.CheckState CheckState
		{
			get { return this.checkState; }
			set { this.checkState = value; }
		}

		#endregion Properties
	}

	#endregion InitializeCheckStateEventArgs Class

	#region BeforeCheckStateChangedEventArgs Class

	/// <summary>
	/// Provides data for the <see cref="StateEditorButton.BeforeCheckStateChanged"/> event.
	/// </summary>
	public class BeforeCheckStateChangedEventArgs : CancelableEditorButtonEventArgs
	{
		#region Private Vars

		private System.Windows.Forms.CheckState newCheckState;

		#endregion Private Vars

		#region Constructor
		/// <summary>
		/// Creates a new instance of the BeforeCheckStateChangedEventArgs class.
		/// </summary>
		/// <param name="button">The button whose check state is being changed.</param>
		/// <param name="newCheckState">The new check state for the button.</param>
		/// <param name="context">The context object for the button containing the control that the button is associated with.</param>
		public BeforeCheckStateChangedEventArgs(StateEditorButton button, System.Windows.Forms.CheckState newCheckState, object context) : base(button, context)
		{
			this.newCheckState = newCheckState;
		}

		/// <summary>
		/// Creates a new instance of the <see cref="BeforeCheckStateChangedEventArgs"/> class.
		/// </summary>
		/// <param name="button">The button associated with the event.</param>
		/// <param name="newCheckState">The new check state for the button.</param>
		/// <param name="owner">The owner of the button associated with the event.</param>
		/// <param name="ownerContext">The owner's context.</param>
		public BeforeCheckStateChangedEventArgs(StateEditorButton button, System.Windows.Forms.CheckState newCheckState, EmbeddableEditorOwnerBase owner, object ownerContext) : base(button, owner, ownerContext)
		{
			this.newCheckState = newCheckState;
		}

		#endregion Constructor

		#region Properties

		/// <summary>
		/// Gets/sets the new check state for the button.
		/// </summary>
		public System.Windows.Forms.CheckState NewCheckState
		{
			get { return this.newCheckState; }
			set { this.newCheckState = value; }
		}

		#endregion Properties
	}

	#endregion BeforeCheckStateChangedEventArgs Class

	#region EditorButtonInfo Class

	/// <summary>
	/// Class that provides information about the editor button that is requested.
	/// </summary>
	public class EditorButtonInfo : Infragistics.Shared.DisposableObject
	{
		#region Member Variables

		private EmbeddableEditorOwnerBase owner;
		private object ownerContext;

		private AppearanceData buttonAppearance;
		private bool resolvedAppearance;
		private System.Drawing.Size imageSize;
		private bool resolvedImageSize;

		private System.Windows.Forms.Control ownerControl;

		private FontData lastFontData;
		private System.Drawing.Font lastFont;
		private bool wasLastFontCreated;

		private System.Drawing.Graphics graphics;

		#endregion Member Variables

		#region Constructor

		internal EditorButtonInfo(EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			this.owner = owner;
			this.ownerContext = ownerContext;

			// Every instance begins graphics caching here and ends it in OnDispose, so each
			// EditorButtonInfo must be disposed or the caching level stays raised.
			DrawUtility.BeginGraphicsCaching();
		}

		#endregion //Constructor

		#region Properties

		/// <summary>
		/// Returns the preferred size of images displayed by the button.
		/// </summary>
		public System.Drawing.Size ImageSize
		{
			get
			{
				if (this.resolvedImageSize == false)
				{
					// When the owner reports no image size, a 16 by 16 default is used; either way
					// the result is resolved once and cached.
					if (!this.owner.GetSizeOfImages(this.ownerContext, out this.imageSize))
						this.imageSize = new System.Drawing.Size(16, 16);

					this.resolvedImageSize = true;
				}

				return this.imageSize;
			}
		}

		/// <summary>
		/// Returns the <see cref="System.Windows.Forms.Control"/> containing the button.
		/// </summary>
		public System.Windows.Forms.Control Control
		{
			get
			{
				// The control is fetched lazily and cached; a null result is not cached, so the
				// owner is asked again on each read.
				if (this.ownerControl == null)
					this.ownerControl = this.owner.GetControl(this.ownerContext);

				return this.ownerControl;
			}
		}

		/// <summary>
		/// Returns the owner of the button.
		/// </summary>
		public EmbeddableEditorOwnerBase Owner
		{
			get { return this.owner; }
		}

		/// <summary>
		/// Returns the context associated with the button info.
		/// </summary>
		public object OwnerContext
		{
			get { return this.ownerContext; }
		}

		#endregion //Properties

		#region Methods

		private void ResolveOwnerButtonAppearance()
		{
			// All render properties are requested so the merged appearance carries every rendering
			// setting the owner resolves for the button area.
			AppearancePropFlags requestedProps = AppearancePropFlags.AllRender;
			this.owner.ResolveAppearance(this.ownerContext, ref this.buttonAppearance, ref requestedProps, EmbeddableEditorArea.Button);
		}

		/// <summary>
		/// Two null FontData values compare equal; a null against a non-null always compares
		/// different; otherwise flags, style, size and name are compared field by field.
		/// </summary>
		internal static bool IsFontDataDifferent(FontData font1, FontData font2)
		{
			// Handle case where both are null or both are the same object.
			if (font1 == null && font2 == null)
				return false;

			// If one if null the other must not be, so return true.
			if (font1 == null || font2 == null)
				return true;

			// If the flags are different they must be different.
			if (font1.NonDefaultSettings != font2.NonDefaultSettings)
				return true;

			// Now check to see if any of the font settings are different.
			return (font1.Bold != font2.Bold || font1.Italic != font2.Italic || font1.SizeInPoints != font2.SizeInPoints || font1.Strikeout != font2.Strikeout || font1.Underline != font2.Underline || font1.Name != font2.Name);
		}

		internal void MergeData(ref AppearanceData destination)
		{
			// The owner's button appearance is resolved only once per instance, and every later
			// merge reuses the cached result.
			if (this.resolvedAppearance == false)
			{
				this.ResolveOwnerButtonAppearance();

				this.resolvedAppearance = true;
			}

			AppearancePropFlags requestedProps = AppearancePropFlags.AllRender;
			AppearanceData.Merge(ref destination, ref this.buttonAppearance, ref requestedProps);
		}

		/// <summary>
		/// Returns the size of the specified string.
		/// </summary>
		/// <param name="fontData">The <see cref="FontData"/> instance to use to fit the text.</param>
		/// <param name="text">The text to measure.</param>
		/// <returns>A <see cref="System.Drawing.Size"/> instance specifying the size of the specified text.</returns>
		internal System.Drawing.Size MeasureString(FontData fontData, string text)
		{
			// Null or empty text, or a disposed instance, measures as Size.Empty without touching
			// the control or the graphics.
			if (text == null || text.Length == 0 || this.Disposed)
				return System.Drawing.Size.Empty;

			System.Windows.Forms.Control control = this.Control;
			System.Drawing.Font font = null;
			System.Drawing.Font defaultFont = control.Font;

			// The cached font is reused while the requested FontData matches the one it was built
			// from, which avoids creating a font on every measurement.
			if (this.lastFont != null && IsFontDataDifferent(fontData, this.lastFontData) == false)
				font = this.lastFont;
			else
			{
				// A null FontData, or one whose CreateFont returns null, falls back to the
				// control's own font.
				if (fontData == null)
					font = defaultFont;
				else
				{
					font = fontData.CreateFont(defaultFont);

					if (font == null)
						font = defaultFont;
				}
			}

			if (this.graphics == null)
				this.graphics = this.owner.GetCachedGraphics(this.ownerContext);

			AppearanceData textAppearance = new AppearanceData();
			System.Drawing.Size textSize = ImageAndTextUIElement.CalculateTextSize(
				text, System.Drawing.Text.HotkeyPrefix.None, false, this.graphics, font, ref textAppearance, ImageAndTextUIElement.MeasureStringCallback.CreateDelegate(this.Owner, this.OwnerContext));

			// When the font changes, the previous font is disposed only if this instance created
			// it; the control's own font is never disposed here.
			if (font != this.lastFont)
			{
				if (this.lastFont != null && this.wasLastFontCreated)
					this.lastFont.Dispose();

				this.lastFont = font;
				this.lastFontData = fontData;
				// The control's font is marked as not created so that neither a later swap nor
				// OnDispose disposes it.
				this.wasLastFontCreated = font != defaultFont;
			}

			return textSize;
		}
		#endregion //Methods

		#region Base Class Overrides

		protected override void OnDispose()
		{
			if (this.lastFontData != null)
				this.lastFontData = null;

			if (this.lastFont != null)
			{
				// Only a font created by MeasureString is disposed, never the control's font.
				if (this.wasLastFontCreated)
					this.lastFont.Dispose();

				this.lastFont = null;
			}

			// The graphics object came from the owner's cache, so the reference is only cleared
			// here and is not disposed.
			if (this.graphics != null)
				this.graphics = null;

			// This balances the BeginGraphicsCaching call made in the constructor.
			DrawUtility.EndGraphicsCaching();
		} 
		#endregion Base Class Overrides
	} 

	#endregion //EditorButtonInfo Class
}
