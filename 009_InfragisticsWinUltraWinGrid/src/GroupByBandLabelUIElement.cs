using System.Drawing;
using System.Windows.Forms;

using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// This class provides the UI element for the individual labels in a GroupByBox.
	/// </summary>
    public class GroupByBandLabelUIElement : Infragistics.Win.UIElement
	{		
		private System.Windows.Forms.AccessibleObject accessibleObject;
		private GroupByBox.ButtonDefinition buttonDef;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent">Parent element</param>
		/// <param name="buttonDef">Button definition</param>
		internal GroupByBandLabelUIElement( Infragistics.Win.UIElement parent, GroupByBox.ButtonDefinition buttonDef ): base( parent )
		{
			this.init( buttonDef );
		}

		/// <summary>
		/// Called by the constructor and may be called again with a new button definition. The new
		/// definition is stored, and only an existing text child has its caption updated.
		/// PositionChildElements creates the text element when none exists.
		/// </summary>
		internal void init( GroupByBox.ButtonDefinition buttonDef )
		{
			// set the button definition
			//
			this.buttonDef = buttonDef;

			// this UI element doesn't cache there text elements, because the button definitions
			// may get recreated if the caption of the GroupByBox ui element gets reinitialized. 
			// just grab the first in case one already exists.
			//
			Infragistics.Win.TextUIElement textElement = (Infragistics.Win.TextUIElement) Infragistics.Win.UIElement.ExtractExistingElement( this.childElementsCollection, typeof(Infragistics.Win.TextUIElement), true);

			// if one exists, update its text
			//
			if ( textElement != null )
			{					
				textElement.Text = buttonDef.Caption;
			}
		}

		#region BorderStyle

		/// <summary>
		/// Returns the border style of the band label as resolved by the GroupByBox.
		/// </summary>
		public override Infragistics.Win.UIElementBorderStyle BorderStyle
		{
			get
			{
				return this.GroupByBox.BandLabelBorderStyleResolved;
			}
		}

		internal GroupByBox GroupByBox
		{
			get
			{
				// Resolved through the parent element's context on every access, so it needs a
				// GroupByBox among the ancestors.
				return (GroupByBox)this.Parent.GetContext(typeof(GroupByBox), true);
			}
		}

		internal UltraGridBand Band
		{ 
			get
			{
				return this.buttonDef.band;
			}
		}

		#endregion BorderStyle
		
		#region InitAppearance

		/// <summary>
		/// Adds appearance information to the passed-in structure. 
		/// </summary>
		protected override void InitAppearance( ref Infragistics.Win.AppearanceData appearance, ref Infragistics.Win.AppearancePropFlags requestedProps )
		{
			// get the merged appearance
			//
			this.GroupByBox.ResolveBandLabelAppearance( ref appearance, requestedProps );

			// reset the requestedProps
			//
			requestedProps = requestedProps & unchecked((AppearancePropFlags)(-65011721L));
		}

		#endregion // InitAppearance
				
		#region PositionChildElements

		/// <summary>
		/// Causes the object to create child elements as required and position them.
		/// </summary>
		protected override void PositionChildElements()
		{
			const int spacingBetweenLabelImage = 1;

			// reuse the existing child elements
			//
			Infragistics.Win.UIElementsCollection existingElements = this.childElementsCollection;

			// set the child elements collection to null temporarily
			//
			this.childElementsCollection = null;

			Infragistics.Win.TextUIElement textElement = (Infragistics.Win.TextUIElement) Infragistics.Win.UIElement.ExtractExistingElement( existingElements, typeof(Infragistics.Win.TextUIElement), true);
			Infragistics.Win.ImageUIElement pnlImageElem = (Infragistics.Win.ImageUIElement) Infragistics.Win.UIElement.ExtractExistingElement( existingElements, typeof(Infragistics.Win.ImageUIElement), true);

			// Get inside the border.
			//
			Rectangle tmpRect = this.RectInsideBorders;
			
			Infragistics.Win.AppearanceData appData = new Infragistics.Win.AppearanceData();

			// get the merged appearance
			//
			Infragistics.Win.AppearancePropFlags flags = 
			                                            (Infragistics.Win.AppearancePropFlags.FontData | Infragistics.Win.AppearancePropFlags.ImageHAlign | Infragistics.Win.AppearancePropFlags.ImageVAlign);

			this.InitAppearance( ref appData, ref flags );

			Size sz = Size.Empty;

			System.Drawing.Image imgDef = null;

			// The image size is calculated from the height inside the borders, so the image never
			// grows taller than the label.
			this.GroupByBox.CalcDisplayedImageSize( appData, tmpRect.Height, out imgDef, out sz );

			if ( imgDef != null )
			{
				if ( pnlImageElem == null )
					pnlImageElem = new Infragistics.Win.ImageUIElement( this, imgDef );
				else
					pnlImageElem.Image = imgDef;

				pnlImageElem.Scaled = true;

				//constrain size to the width of the label
				if ( tmpRect.Width > 2 * spacingBetweenLabelImage && sz.Width > tmpRect.Width - 2 * spacingBetweenLabelImage )
					sz.Width = tmpRect.Width - 2 * spacingBetweenLabelImage;

				// calulate the image rect based on image align settings
				Rectangle imgRect = tmpRect;
					
				imgRect.Width = sz.Width;
				imgRect.Height = sz.Height;
				
				Infragistics.Win.DrawUtility.AdjustHAlign( appData.ImageHAlign, ref imgRect, tmpRect );
				Infragistics.Win.DrawUtility.AdjustVAlign( appData.ImageVAlign, ref imgRect, tmpRect );

				// keep the image off the top and bottom edges
				if (imgRect.Top == tmpRect.Top)
					imgRect.Y++;
                else if ( imgRect.Bottom == tmpRect.Bottom )
					imgRect.Y--;

				switch (appData.ImageHAlign)
				{
					// put the image at the end
					case HAlign.Right:
									
						imgRect.X = imgRect.X - 1;

						// A right-aligned image takes its width plus spacing from the end of the
						// text area. A left (default) image also moves the text start past it. A
						// centred image overlaps the text and leaves the text rectangle as it is.
						tmpRect.Width -= imgRect.Width + spacingBetweenLabelImage;
						break;

					case HAlign.Center:
						break;

					// put the image at the beginning
					default:

						imgRect.X = imgRect.X + 1;

						tmpRect.Width -= imgRect.Width + spacingBetweenLabelImage;
						tmpRect.X += imgRect.Width + spacingBetweenLabelImage;
						break;
				}

				pnlImageElem.Rect = imgRect;

				this.ChildElements.Add( pnlImageElem );
			}

			if ( textElement == null )
			{
				textElement = new Infragistics.Win.TextUIElement( this, buttonDef.Caption );
			}
			textElement.Text = buttonDef.Caption;
			textElement.Rect = tmpRect;

			this.ChildElements.Add( textElement );			
		}

		#endregion // PositionChildElements

		#region IsAccessibleElement
		/// <summary>
		/// Indicates if the element should be exposed for accessibility.
		/// </summary>
		public override bool IsAccessibleElement
		{
			get { return true; }
		}
		#endregion

		#region AccessibilityInstance
		/// <summary>
		/// Returns AccessibleObject associated with the element.
		/// </summary>
		public override AccessibleObject AccessibilityInstance
		{
			get 
			{
				// Created lazily on first request and cached for the element's lifetime. The grid
				// creates it, and the grid is reached through the band's layout.
				if ( null == this.accessibleObject )
					this.accessibleObject = this.Band.Layout.Grid.CreateAccessibilityInstance( this );

				return this.accessibleObject;
			}
		}

		/// <summary>
		/// AccessibleObject for a band label in the GroupByBox.
		/// </summary>
		public class GroupByBandlLabelAccessibleObject : Infragistics.Win.UIElementAccessibleObject
		{
			#region GroupByBandlLabelAccessibleObject

			/// <summary>
			/// Constructor
			/// </summary>
			/// <param name="element">UIElement to associate this AccessibleObject with.</param>
			public GroupByBandlLabelAccessibleObject( GroupByBandLabelUIElement element  ) : base( element, AccessibleRole.StaticText )
			{
			}

			#endregion // GroupByBandlLabelAccessibleObject

			#region Button
			
			private GroupByBox.ButtonDefinition Button
			{
				get
				{
					return ((GroupByBandLabelUIElement)this.UIElement).buttonDef;
				}
			}

			#endregion // Button

			#region Name
		
			/// <summary>
			/// Overridden. Returns or sets the name of the object.
			/// </summary>
			public override string Name
			{
				get 
				{
					// An explicitly set name takes precedence. Otherwise the button caption is
					// used with its mnemonic markers stripped, so screen readers do not read them.
					string name = base.Name;
					if ( null == name )
					{
						string buttonCaption = this.Button.Caption;
						name = Infragistics.Win.Utilities.StripMnemonics( buttonCaption );
					}

					return name;
				}
				set
				{
					base.Name = value;
				}
			}

			#endregion // Name
		}

		#endregion // AccessibilityInstance
	}
}
