using System;

using System.ComponentModel;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.Layout;
using System.Drawing;


namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// Class which provides minimal implementation that can be used by editors to paint inside of the cell.
	/// </summary>
	public class UltraTrackBarOwnerInfo : Infragistics.Win.EmbeddableEditorOwnerBase
	{

		private UltraTrackBar trackBar;

		/// <summary>
		/// Creates an instance of the <see cref="UltraTrackBarOwnerInfo"/> class.
		/// </summary>
		/// <param name="trackBar">Reference to the track bar control.</param>
		public UltraTrackBarOwnerInfo( UltraTrackBar trackBar )
		{
			// No null check is made here. Every member dereferences this field, so a null track
			// bar only fails when the editor first queries the owner.
			this.trackBar = trackBar;
		}

		/// <summary>
		/// Indicates whether ot not the owner is in design mode
		/// </summary>
		public override bool DesignMode
		{
			get
			{
				return this.trackBar.IsDesignMode;
			}
		}

		/// <summary>
		/// Gets the ButtonStyle used by the SpinButton
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <param name="buttonStyle"></param>
		/// <returns></returns>
		public override bool GetButtonStyle( object ownerContext, out UIElementButtonStyle buttonStyle )
		{
			// Returning true tells the editor the owner supplied the style, so the control's
			// resolved button style is used instead of an editor default.
			buttonStyle = this.trackBar.ButtonStyleResolved;
			return true;
		}


		/// <summary>
		/// Returns the control that will contain the editor
		/// </summary>
		/// <param name="ownerContext">optional parameter that identifies the context of this request for owners
		/// that support more than one.</param>
		/// <returns>The control that will contain the editoror owner is being asked.</returns>
		public override System.Windows.Forms.Control GetControl( object ownerContext )
		{
			return this.trackBar;
		}

		/// <summary>
		/// Returns control data type.
		/// </summary>
		/// <param name="ownerContext">optional parameter that identifies the context of this request for owners
		/// that support more than one.</param>
		/// <returns>The data type.</returns>
		public override System.Type GetDataType(object ownerContext )
		{
			// The data type is always int, whatever ValueObject currently holds. The editor should
			// treat values, minimum and maximum as whole numbers.
			return typeof(int);
		}

		/// <summary>
		/// Returns the editor instance owned by the owner
		/// </summary>
		/// <param name="ownerContext">Optional parameter that identifies the Context for the Owner instance to retrieve the editor for.</param>
		public override EmbeddableEditorBase GetEditor(object ownerContext)
		{
			return this.trackBar.TrackBarEditor;
		}



		/// <summary>
		/// Queries the owner for the current embeddable element.
		/// </summary>
		/// <param name="ownerContext">optional parameter that identifies the context of this request for owners
		/// that support more than one.</param>
		/// <returns>The element.</returns>
		public override EmbeddableUIElementBase GetEditorElement( object ownerContext )
		{
			// The main element may not exist yet, for example before the control has been laid
			// out. Callers must therefore handle a null result.
			UIElement mainUIElement = ((IUltraControlElement)this.trackBar).MainUIElement;

			if ( null == mainUIElement )
				return null;

			// This returns the first descendant of the embeddable type. The track bar element
			// places exactly one such child, so that child is the slider.
			return mainUIElement.GetDescendant( typeof( EmbeddableUIElementBase ) ) as EmbeddableUIElementBase;
		}

		/// <summary>
		/// Queries the Owner for the max value
		/// </summary>
		/// <param name="ownerContext">optional parameter that identifies the context of this request for owners
		/// that support more than one.</param>
		/// <returns>The value.</returns>
		public override object GetMaxValue(object ownerContext)
		{
			// The limit is returned boxed as object. The editor reads it together with
			// GetDataType.
			return this.trackBar.MaxValue;
		}

		/// <summary>
		/// Queries the Owner for the min value
		/// </summary>
		/// <param name="ownerContext">optional parameter that identifies the context of this request for owners
		/// that support more than one.</param>
		/// <returns>The value.</returns>
		public override object GetMinValue(object ownerContext)
		{
			return this.trackBar.MinValue;
		}

		/// <summary>
		/// Queries the Owner for the padding dimensions.
		/// </summary>
		/// <param name="ownerContext">optional parameter that identifies the context of this request for owners
		/// that support more than one.</param>
		/// <param name="padding"></param>
		public override bool GetPadding( object ownerContext, out System.Drawing.Size padding )
		{
			// The control's padding is passed through unchanged, and true reports that a value was
			// supplied.
			padding = this.trackBar.Padding;
			return true;
		}

		/// <summary>
		/// Queries the owner for the value. 
		/// </summary>
		/// <param name="ownerContext">optional parameter that identifies the context of this request for owners
		/// that support more than one.</param>
		/// <returns>The value.</returns>
		public override object GetValue(object ownerContext)
		{
			return this.trackBar.ValueObject;
		}

		/// <summary>
		/// Indicates whether the Owner considers the control to be vertical
		/// </summary>
		/// <param name="ownerContext">optional parameter that identifies the context of this request for owners
		/// that support more than one.</param>
		/// <returns>
		/// <b>true</b>, if the owning control is vertical, otherwise <b>false</b></returns>
		public override bool IsVertical( object ownerContext )
		{
			return this.trackBar.Orientation == System.Windows.Forms.Orientation.Vertical;
		}

		/// <summary>
		/// Resolves the appearance for the specified embeddable element owned by the Owner.
		/// </summary>
		/// <param name="ownerContext">optional parameter that identifies the context of this request for owners
		/// that support more than one.</param>
		/// <param name="appearance">The AppearanceData for the element into which to resolve the Appearance.</param>
		/// <param name="requestedProps">The AppearancePropFlags which specify the value to return in appearanceData.</param>
		/// <param name="area">The EmbeddableEditorArea which identifies the portion of the owning control whose appearance should be retrieved.</param>
		/// <param name="hotTracking">Boolean indicating whether hot tracking is currently active.</param>
		/// <param name="customArea">String which identifies the portion of the owning control whose appearance should be retrieved.</param>
		/// <returns>True if the Appearance is resolved, if it is false the Editor will determine whatever appearance information it needs</returns>
		public override bool ResolveAppearance(object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorArea area, bool hotTracking, string customArea)
		{
			// Only a request for the whole control is answered from the track bar. Any other area
			// returns false, which per this method's contract leaves the editor to work out that
			// appearance itself.
			if (area == EmbeddableEditorArea.WholeControl)
			{
				this.trackBar.ResolveAppearance(ref appearance, ref requestedProps);
				return true;
			}
			else
				return false;
		}

	}
}
