using System;
using System.ComponentModel.Design.Serialization;

using System.Drawing.Design;

using System.Collections.Generic;
using System.Text;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.UltraWinEditors;
using System.Windows.Forms;

using Infragistics.Win.UltraWinTabControl;

using Infragistics.Win.UltraWinToolTip;


using System.Security.Permissions;
using Infragistics.Win.Printing;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.UIAutomation;
using Infragistics.Win.UIAutomation.Stubs;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using System.Diagnostics.CodeAnalysis;
using Infragistics.Win.Serialization;


using Infragistics.Win.Notifications;

using Infragistics.Win.FormattedLinkLabel;
using IAutomationProviderFromPoint = Infragistics.Win.UltraWinScrollBar.IAutomationProviderFromPoint;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Base class for all tools.
	/// </summary>
	/// <remarks>
	/// <p class="body">This class provides the common properties and methods that are typically shared by tools that are displayed on a toolbar.</p>
	/// </remarks>
	public abstract partial class ToolBase : Shared.KeyedSubObjectBase, System.IComparable, IKeyTipProvider, Infragistics.Win.UltraWinToolbars.IProcessMnemonic, INotificationBadgeProvider, INotificationBadgeSettingsOwner
	{

		#region LargeRibbonButtonTextInfoCache class

		internal partial class LargeRibbonButtonTextInfoCache
		{
			/// <summary>
			/// The cached sizes start empty; every path through CalculateTextInfo overwrites all
			/// three before the constructor returns.
			/// </summary>
			System.Drawing.Size line1Size = System.Drawing.Size.Empty;
			System.Drawing.Size line2Size = System.Drawing.Size.Empty;
			System.Drawing.Size totalTextSize = System.Drawing.Size.Empty;

			/// <summary>
			/// Initializes a new <see cref="LargeRibbonButtonTextInfoCache"/>
			/// </summary>
			internal LargeRibbonButtonTextInfoCache(string caption,
				System.Drawing.Size imageSize,
				System.Drawing.Graphics g,
				System.Drawing.Font font,
				System.Drawing.Size dropDownArrowSize,
				System.Drawing.Text.HotkeyPrefix hotkeyPrefix,
				GdiDrawStringFlags drawStringFlags)
			{
				this.hotkeyPrefix = hotkeyPrefix;
				this.drawStringFlags = drawStringFlags;
				this.arrowSize = dropDownArrowSize;

				// The image width is the narrowest the caption block may be, so a caption narrower
				// than the image stays on one line and a two-line layout is widened to at least
				// this width.
				int minTextWidth = imageSize.Width;

				this.CalculateTextInfo(caption,
					g,
					font,
					minTextWidth,
					dropDownArrowSize);
			}

			private void CalculateTextInfo(string text,
				System.Drawing.Graphics g,
				System.Drawing.Font font,
				int minWidth,
				System.Drawing.Size dropDownArrowSize)
			{
				// Handle null text
				if ( text == null )
					text = string.Empty;

				// Remove extra whitespace from the text.
				//
				text = text.Replace(Environment.NewLine, " ");
				// Line breaks become spaces before trimming, so a caption of "Paste\r\nSpecial" is
				// measured and split as "Paste Special".
				text = text.Trim();

				SizeF fullTextSize = SizeF.Empty;

				// determine whether it fits on a single line
				bool singleLine = false;

				string[] arHolders = null;

				// Determine whether the text will fit on a single line
				using (StringFormat fullTextFormat = new StringFormat())
				{
					// LineLimit keeps partially visible lines out of the measurement, so the
					// height reflects whole lines only.
					fullTextFormat.FormatFlags |= StringFormatFlags.LineLimit;

					fullTextFormat.HotkeyPrefix = this.hotkeyPrefix;

					fullTextSize = DrawUtility.MeasureString(
						g,
						text,
						font,
						PointF.Empty,
						fullTextFormat,
						drawStringFlags);

					// A caption no wider than the image needs no break, and the splitting pass is
					// skipped.
					if (fullTextSize.Width <= minWidth)
					{
						// the full text fits within the line width
						singleLine = true;
					}

					if (!singleLine)
					{
						// Otherwise:
						//     try to break it up on spaces or anywhere along hyphens ("-")
						arHolders = SplitWithSeparators(text);

						// A single piece means there was no space or hyphen to break at, so the
						// caption stays on one line even if it is wider than the image.
						if (arHolders.Length <= 1)
							singleLine = true;
					}

					// If it fits the row, or if there was no place to break it, we just put it all on the first line.
					if (singleLine)
					{
						this.lineCount = 1;
						this.line1 = text;
						this.line2 = null;
						this.line1Size = Size.Ceiling(fullTextSize);
						// Line2Size is still filled with the height of a sample line so callers
						// can reserve a uniform second-line slot even when the caption has one
						// line.
						this.line2Size = Size.Ceiling(DrawUtility.MeasureString(g, "Wj", font));

						// The total height is measured from two sample lines, so single-line and
						// two-line buttons report the same text block height and line up in a
						// ribbon group.
						fullTextSize.Height = DrawUtility.MeasureString(g, "Wj\r\nWj", font).Height;

						this.totalTextSize = Size.Ceiling(fullTextSize);
						return;
					}

					// initialize a new length that makes room for the width of the dropdown
					int dropDownStringWidth = dropDownArrowSize.Width;

					// Step through and reconstruct the text, adding segments to the top
					// line until it exceeds the width of the button less the width of the drop down
					int topIndex = 1;
					// The first piece always starts the top line, so the pieces left to place run
					// from index 1 to the last.
					int bottomIndex = arHolders.Length-1;
					string topString = arHolders[0];
					string bottomString = string.Empty;

					// initialize our measurements based on the upper string we
					// just created above
					SizeF topStringSize = DrawUtility.MeasureString(g, topString, font, System.Drawing.PointF.Empty, fullTextFormat, drawStringFlags);
					// Before any piece is placed on the bottom line, its size is just the dropdown
					// arrow, since the arrow is drawn after the second line.
					SizeF bottomStringSize = (SizeF)dropDownArrowSize;

					int maxMeasuredWidth = (int)Math.Ceiling(topStringSize.Width);

					int minMeasuredWidth = dropDownStringWidth;

					// Each pass places exactly one remaining piece, growing whichever line is
					// currently narrower; for pieces "Insert"," ","Table" with a 10px arrow,
					// "Table" goes to the bottom while "Insert" is wider than 10, then " " joins
					// whichever line is narrower.
					for (int i = arHolders.Length - 1; i > 0; i--)
					{
						if (maxMeasuredWidth <= minMeasuredWidth)
						{
							// Pieces are appended left to right to the top line, so the original
							// word order is kept.
							topString += arHolders[topIndex];

							topStringSize = DrawUtility.MeasureString(g, topString, font, System.Drawing.PointF.Empty, fullTextFormat, drawStringFlags);
							
							maxMeasuredWidth = (int)Math.Ceiling(topStringSize.Width);

							topIndex++;
						}
						else
						{
							// Pieces are prepended right to left to the bottom line, so the two
							// index ranges meet in the middle and no piece is used twice.
							bottomString = arHolders[bottomIndex] + bottomString;

							bottomStringSize = DrawUtility.MeasureString(g, bottomString, font, System.Drawing.PointF.Empty, fullTextFormat, drawStringFlags);

							// The arrow width is counted as part of the bottom line so the
							// comparison with the top line includes it.
							bottomStringSize.Width += dropDownStringWidth;

							minMeasuredWidth = (int)Math.Ceiling(bottomStringSize.Width);

							bottomIndex--;
						}
					}

					// The wider of the two lines sets the width used to remeasure the whole
					// caption.
					int totalWidth = Math.Max(maxMeasuredWidth, minMeasuredWidth);

					fullTextSize = DrawUtility.MeasureString(
						g,
						text,
						font,
						totalWidth,
						fullTextFormat,
						drawStringFlags);

					// stay at least as wide as the bottom line including the dropdown arrow
					if (minMeasuredWidth > maxMeasuredWidth)
						fullTextSize.Width = totalWidth;

					// A two-line layout is never narrower than the image.
					if (fullTextSize.Width < minWidth)
					{
						fullTextSize.Width = minWidth;
					}

					this.lineCount = 2;
					this.line1 = topString;
					this.line2 = bottomString;
					this.line1Size = Size.Ceiling(topStringSize);
					this.line2Size = Size.Ceiling(bottomStringSize);
					this.totalTextSize = Size.Ceiling(fullTextSize);
				}
			}

			/// <summary>
			/// The assignment to line2Size is repeated; totalTextSize is not cleared here.
			/// </summary>
			private void Clear()
			{
				// Clear cached values that can be retrieved from texts.
				this.lineCount = 0;
				this.line1 = null;
				this.line2 = null;
				this.line1Size = System.Drawing.Size.Empty;
				this.line2Size = System.Drawing.Size.Empty;
				this.line2Size = System.Drawing.Size.Empty;
			}

			/// <summary>
			/// Spaces become separate pieces and hyphens stay at the end of the piece before them,
			/// so joining all pieces in order gives back the original text; "Add-In Tools" gives
			/// "Add-", "In", " ", "Tools".
			/// </summary>
			private static string[] SplitWithSeparators(string text)
			{
				List<string> list = new List<string>();

				StringBuilder sb = new StringBuilder();

				char[] chars = text.ToCharArray();

				foreach (char ch in chars)
				{
					// A space gives a piece before it, which is empty when spaces or a hyphen
					// precede it, and then a piece holding the space itself.
					if (ch == ' ')
					{
						list.Add(sb.ToString());
						list.Add(ch.ToString());

						sb.Length = 0;
					}
					else if (ch == '-')
					{
						sb.Append(ch);

						list.Add(sb.ToString());

						sb.Length = 0;
					}
					else
					{
						sb.Append(ch);
					}
				}

				// We always add the last chunk, even when it is empty.
				//
				list.Add(sb.ToString());

				// The array always has at least one element, so a caller can read index 0 without
				// a length check.
				return list.ToArray();
			}

			public int LineCount
			{ get { return lineCount; } }

			public string Line1
			{ get { return line1; } }

			public string Line2
			{ get { return line2; } }

			public System.Drawing.Size Line1Size
			{ get { return line1Size; } }

			public System.Drawing.Size Line2Size
			{ get { return line2Size; } }

			public System.Drawing.Size TotalTextSize
			{
				get
				{
					return totalTextSize;
				}
			}
		}
		#endregion //LargeRibbonButtonTextInfoCache class

		#region ToolBaseUiaProviderStub

		/// <summary>
		/// Custom automation provider class for tools
		/// </summary>
		public class ToolBaseUiaProviderStub : FragmentUIAProviderStub, IInvokeProvider, IAutomationProviderFromPoint
		{
			#region Constructor

			internal ToolBaseUiaProviderStub(ToolBase tool)
				: base(tool)
			{ }

			#endregion // Constructor

			#region Base class overrides

			#region Implementation

			protected override string CreateAutomationId()
			{
				// The automation id combines the tool key with its index, so two instances of the
				// same tool in one collection get different ids.
				return string.Format("Tool : {0} - Index : {1} ",
					this.Tool.Key, this.Index);
			}

			#endregion // Implementation

			#region Public

			#region GetAcceleratorKey
			protected override string GetAcceleratorKey()
			{
				return this.Tool.KeyboardShortcut;
			}
			#endregion // GetAcceleratorKey

			#region GetBoundingRectangle

			public override System.Drawing.Rectangle GetBoundingRectangle()
			{
				// A tool that is not currently laid out has no UI element and reports an empty
				// rectangle.
				UIElement element = this.Tool.UIElement;
				// The element rectangle is in control coordinates, while UI Automation expects
				// screen coordinates.
				if (element != null)
					return element.Control.RectangleToScreen(element.Rect);

				return System.Drawing.Rectangle.Empty;
			}

			#endregion // GetBoundingRectangle

			#region GetControlType
			public override ControlType GetControlType()
			{
				return ControlType.Button;
			}
			#endregion // GetControlType

			#region GetDefaultName

			protected internal override string GetDefaultName()
			{
				ToolBase tool = this.Tool;

				string name = tool.CaptionResolvedInternal;

				// Tools that show only an image have no caption, so the tool tip text becomes the
				// accessible name.
				if (string.IsNullOrEmpty(name))
					name = tool.ToolTipTextResolved;

				return name;
			}

			#endregion // GetDefaultName

			#region GetFragmentRoot
			public override IRawElementProviderFragmentRoot GetFragmentRoot()
			{
				IRawElementProviderFragment parent = this.GetParent();

				// A provider without a parent is outside the automation tree and has no fragment
				// root.
				if (parent == null)
					return null;

				return parent.FragmentRoot;
			}
			#endregion // GetFragmentRoot

			#region GetIsEnabled
			protected override bool GetIsEnabled()
			{
				return this.Tool.EnabledResolved;
			}
			#endregion // GetIsEnabled

			#region GetIsKeyboardFocusable

			protected override bool GetIsKeyboardFocusable()
			{
				return true;
			}

			#endregion // GetIsKeyboardFocusable	
	
			#region GetIsOffscreen
			protected override bool GetIsOffscreen(out bool isOffScreen)
			{
				UIElement element = this.Tool.UIElement;

				// Having no UI element is treated as off screen; returning true marks the value as
				// determined here.
				isOffScreen = element == null;

				return true;
			}
			#endregion // GetIsOffscreen

			#region GetMarshallingControl
			protected override System.Windows.Forms.Control GetMarshallingControl()
			{
				return Infragistics.Win.UIAutomation.Utilities.GetMarshallingControl(this.GetParent());
			}
			#endregion // GetMarshallingControl

			#region GetParent

			public override IRawElementProviderFragment GetParent()
			{
				// The parent in the automation tree is the provider of the collection holding the
				// tool, or null when the tool is in none.
				IProvideUIAutomation ownerProvider = this.Tool.ParentCollection;

				if (ownerProvider == null)
					return null;

				return ownerProvider.UIAutomationProvider;
			}

			#endregion // GetParent

			#endregion // Public

			#endregion // Base class overrides

			#region Properties

			#region Public Properties

			#region Index

			internal int Index
			{
				get
				{
					return this.Tool.Index;
				}
			}

			#endregion // Index

			#region Tool

			internal ToolBase Tool
			{
				get
				{
					// Context is the tool passed to the constructor; the cast gives null if it
					// holds anything else.
					return this.Context as ToolBase;
				}
			}

			#endregion // Tool

			#endregion // Public Properties

			#endregion // Properties

			#region Methods

			#region Internal

			internal string GetAcceleratorKeyInternal() { return this.GetAcceleratorKey(); }
			internal string GetAutomationIdInternal() { return this.GetAutomationId(); }
			internal string GetDefaultNameInternal() { return this.GetDefaultName(); }
			internal bool GetIsEnabledInternal() { return this.GetIsEnabled(); }
			internal bool GetIsKeyboardFocusableInternal() { return this.GetIsKeyboardFocusable(); }
			internal bool GetIsOffscreenInternal(out bool isOffScreen) { return this.GetIsOffscreen(out isOffScreen); }
			/// <summary>
			/// The point is in client coordinates of the element's control; subclasses map the
			/// element under it to a child provider.
			/// </summary>
			internal virtual IRawElementProviderFragment GetProviderFromPoint(Point clientPoint)
			{
				UIElement element = this.Tool.UIElement;

				if (element == null)
					return null;

				UIElement elementUnderPoint = element.ElementFromPoint(clientPoint);

				if (elementUnderPoint != null)
					return this.GetProviderFromUIElement(elementUnderPoint);

				return null;
			}

			/// <summary>
			/// Returns null here, so a hit on this tool does not resolve to a child provider unless
			/// a subclass overrides this.
			/// </summary>
			internal virtual IRawElementProviderFragment GetProviderFromUIElement(UIElement elementUnderPoint)
			{
				return null;
			}

			#endregion // Internal

			#region Private

			IRawElementProviderFragment IAutomationProviderFromPoint.AutomationProviderFromPoint(System.Drawing.Point clientPoint)
			{
				return this.GetProviderFromPoint(clientPoint);
			}

			void IInvokeProvider.Invoke()
			{
				// Invoke from UI Automation runs the same default action as activating the tool.
				this.Tool.DoDefaultAction();
			}
			#endregion // Private

			#endregion // Methods
		}

		#endregion // ToolBaseUiaProviderStub

		#region AppearanceResolutionPhase enum

		/// <summary>
		/// Indicates current phase of appearance resolution.
		/// </summary>
		protected internal enum AppearanceResolutionPhase
		{
			/// <summary>
			/// Not started.
			/// </summary>
			Initial = 0,

			/// <summary>
			/// We are looking at HotTrackAppearance for this tool.
			/// </summary>
			HotTrack = 1,

			/// <summary>
			/// We are looking at PressedAppearance for this tool.
			/// </summary>
			Pressed = 2,

			/// <summary>
			/// We are looking at Appearance for this tool.
			/// </summary>
			Tool = 3,

			/// <summary>
			/// Looking at Appearance for this tool's container.
			/// </summary>
			ToolOwner = 4,

			/// <summary>
			/// Looking at ToolbarSettings AppearanceTable.DefaultToolAppearance,
			/// defaults will apply (not chnged by user).
			/// </summary>
			Final = 5,
		}
		#endregion // AppearanceResolutionPhase enum
	}
}
