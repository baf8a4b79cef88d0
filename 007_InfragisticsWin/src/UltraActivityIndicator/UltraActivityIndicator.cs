#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

#endregion Using directives

namespace Infragistics.Win.UltraActivityIndicator
{
	/// <summary>
	/// A control that shows that work is going on: a marker that keeps moving along a track,
	/// with an optional text. Its settings are those of the
	/// <see cref="MarqueeActivityIndicatorInfo"/> its element draws.
	/// </summary>
	[ToolboxItem(true)]
	public class UltraActivityIndicator : UltraControlBase
	{
		#region Private Members

		private ActivityIndicatorControlUIElement controlElement;

		#endregion Private Members

		#region Constructor

		/// <summary>
		/// Initializes a new instance.
		/// </summary>
		public UltraActivityIndicator()
		{
			this.SetStyle( ControlStyles.Selectable, false );
			this.TabStop = false;
		}

		#endregion Constructor

		#region Properties

		private MarqueeActivityIndicatorInfo Info
		{
			get { return ( (ActivityIndicatorControlUIElement)this.ControlUIElement ).ActivityIndicatorInfo as MarqueeActivityIndicatorInfo; }
		}

		/// <summary>Whether the marker moves.</summary>
		[DefaultValue(true)]
		public bool AnimationEnabled
		{
			get { return this.Info.Enabled; }
			set { this.Info.Enabled = value; }
		}

		/// <summary>The interval between two steps of the marker, in milliseconds.</summary>
		public int AnimationSpeed
		{
			get { return this.Info.AnimationSpeed; }
			set { this.Info.AnimationSpeed = value; }
		}

		/// <summary>How the marker moves along the track.</summary>
		public MarqueeAnimationStyle MarqueeAnimationStyle
		{
			get { return this.Info.MarqueeAnimationStyle; }
			set { this.Info.MarqueeAnimationStyle = value; }
		}

		/// <summary>The width of the marker.</summary>
		public int MarqueeMarkerWidth
		{
			get { return this.Info.MarqueeMarkerWidth; }
			set { this.Info.MarqueeMarkerWidth = value; }
		}

		/// <summary>The appearance of the marker.</summary>
		public AppearanceBase MarqueeFillAppearance
		{
			get { return this.Info.MarqueeFillAppearance; }
		}

		/// <summary>The appearance of the control.</summary>
		public AppearanceBase Appearance
		{
			get { return this.Info.Appearance; }
		}

		/// <summary>The look of the indicator.</summary>
		[DefaultValue(ActivityIndicatorViewStyle.Default)]
		public ActivityIndicatorViewStyle ViewStyle
		{
			get { return this.Info.ViewStyle; }
			set { this.Info.ViewStyle = value; }
		}

		/// <summary>The border of the control.</summary>
		public UIElementBorderStyle BorderStyle
		{
			get { return this.Info.BorderStyle; }
			set { this.Info.BorderStyle = value; }
		}

		/// <summary>The text shown over the track, or null for none.</summary>
		[Browsable(false)]
		internal string TextResolved
		{
			get { return this.Text; }
		}

		/// <summary>The text shown over the track.</summary>
		[Localizable(true)]
		[DefaultValue("")]
		public override string Text
		{
			get { return base.Text; }
			set
			{
				base.Text = value;

				if ( this.controlElement != null )
					this.controlElement.DirtyChildElements();
			}
		}

		/// <summary>The element that draws the control.</summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				if ( this.controlElement == null )
					this.controlElement = new ActivityIndicatorControlUIElement( this, this );

				return this.controlElement;
			}
		}

		/// <summary>The size of a new indicator.</summary>
		protected override Size DefaultSize
		{
			get { return new Size( 150, 16 ); }
		}

		#endregion Properties

		#region Methods

		/// <summary>
		/// Moves the marker back to the start.
		/// </summary>
		public void ResetAnimation()
		{
			this.Info.ResetAnimation();
		}

		/// <summary>
		/// Lays the elements out again when the size changes.
		/// </summary>
		protected override void OnResize( EventArgs e )
		{
			base.OnResize( e );

			if ( this.controlElement != null )
				this.controlElement.DirtyChildElements();
		}

		/// <summary>
		/// The role through which the indicator's elements resolve their styles.
		/// </summary>
		protected override AppStyling.ComponentRole CreateComponentRole( )
		{
			return new ActivityIndicatorRole( this );
		}

		/// <summary>
		/// Stops the animation and releases the elements.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && this.controlElement != null )
			{
				this.controlElement.Dispose();
				this.controlElement = null;
			}

			base.Dispose( disposing );
		}

		#endregion Methods

		#region ActivityIndicatorRole

		/// <summary>
		/// The indicator's role: its element roles, read by <see cref="ActivityIndicatorRolePropertyIds"/>
		/// index, and a cache for its one role property (the border style).
		/// </summary>
		private class ActivityIndicatorRole : AppStyling.UltraControlRole
		{
			public ActivityIndicatorRole( UltraControlBase control )
				: base( control, AppStyling.ComponentRoleNames.UltraActivityIndicator )
			{
				this.PropertiesCacheCount = 1;
			}

			protected override string[] GetRoleNames( )
			{
				return new string[] { "ActivityIndicator", "ActivityIndicator_MarqueeFill" };
			}
		}

		#endregion ActivityIndicatorRole
	}
}
