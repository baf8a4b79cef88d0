/*
 * Defines inline formatting nodes for the u, s, sub and sup elements, plus an empty NodeUnknown.
 * Each formatting node reports its element name, marks itself as a formatting node, and can return
 * a StyleInfo that gives the same effect as a span style attribute. Underline and strikeout set a
 * font flag while the appearance is resolved. Subscript and superscript instead return a fixed
 * vertical alignment and pass appearance resolution straight to the base.
 */
using Infragistics.Shared;
using System.Windows.Forms;


namespace Infragistics.Win.FormattedLinkLabel
{
	internal class NodeUnderline : NodeInline
	{
		public const string XML_ELEMENT_NAME = "u";

		/// <summary>
		/// Sets underline only if that property is still requested in info.flags, then clears the
		/// bit so it is no longer marked as needing resolution when the flags are passed on. The
		/// base call runs last so the remaining properties still resolve.
		/// </summary>
		protected override void ResolveSelfAppearance(ref AppearanceData appData, ref ResolveAppearanceContext info)
		{
			if (0 != (info.flags & AppearancePropFlags.FontUnderline))
			{
				appData.FontData.Underline = DefaultableBoolean.True;
				// XOR clears the bit here only because the check above proved it is set; without
				// that check it would turn the flag on instead.
				info.flags = info.flags ^ AppearancePropFlags.FontUnderline;
			}
			base.ResolveSelfAppearance(ref appData, ref info);
		}

		#region Overrides

		public override string XmlElementName { get { return XML_ELEMENT_NAME; } }

		public override bool IsFormattingNode { get { return true; } }

		/// <summary>
		/// Gives the span-style equivalent of this element, for example text-decoration: underline.
		/// </summary>
		protected override StyleInfo GetNodeSpanEquivalent()
		{
			StyleInfo style = new StyleInfo();
			style.SetAttribute("text-decoration", "underline");
			return style;
		}
		#endregion 
	}

	internal class NodeStrikeout : NodeInline
	{
		public const string XML_ELEMENT_NAME = "s";

		/// <summary>
		/// Follows the same pattern as the underline node, using the strikeout flag.
		/// </summary>
		protected override void ResolveSelfAppearance(ref AppearanceData appData, ref ResolveAppearanceContext info)
		{
			if (0 != (info.flags & AppearancePropFlags.FontStrikeout))
			{
				appData.FontData.Strikeout = DefaultableBoolean.True;
				info.flags = info.flags ^ AppearancePropFlags.FontStrikeout;
			}
			base.ResolveSelfAppearance(ref appData, ref info);
		}

		#region Overrides

		public override string XmlElementName { get { return XML_ELEMENT_NAME; } }

		public override bool IsFormattingNode { get { return true; } }

		protected override StyleInfo GetNodeSpanEquivalent()
		{
			StyleInfo style = new StyleInfo();
			style.SetAttribute("text-decoration", "line-through");
			return style;
		}
		#endregion 
	}

	/// <summary>
	/// Derives from NodeBase directly, so it has no element name, formatting flag or style override
	/// of its own.
	/// </summary>
	internal class NodeUnknown : NodeBase
	{
		public NodeUnknown() { }
	}

	internal class NodeSubcript : NodeInline
	{
		public const string XML_ELEMENT_NAME = "sub";

		protected override void ResolveSelfAppearance(ref AppearanceData appData, ref ResolveAppearanceContext info)
		{
			base.ResolveSelfAppearance(ref appData, ref info);
		}
		

		#region Overrides

		public override string XmlElementName
		{
			get { return XML_ELEMENT_NAME; }
		}

		public override bool IsFormattingNode
		{
			get { return true; }
		}

		protected override StyleInfo GetNodeSpanEquivalent()
		{
			StyleInfo style = new StyleInfo();
			// XML_ELEMENT_NAME is "sub", so this produces vertical-align: sub.
			style.SetAttribute("vertical-align", NodeSubcript.XML_ELEMENT_NAME);
			return style;
		}

		/// <summary>
		/// A constant Sub, returned no matter what style attributes the node has.
		/// </summary>
		public override VerticalAlignment VerticalAlignmentResolved
		{
			get { return VerticalAlignment.Sub; }
		}
		#endregion 
	}

	internal class NodeSuperscript : NodeInline
	{
		public const string XML_ELEMENT_NAME = "sup";

		protected override void ResolveSelfAppearance(ref AppearanceData appData, ref ResolveAppearanceContext info)
		{
			base.ResolveSelfAppearance(ref appData, ref info);
		}

		#region Overrides

		public override string XmlElementName
		{
			get { return XML_ELEMENT_NAME; }
		}

		public override bool IsFormattingNode
		{
			get { return true; }
		}

		protected override StyleInfo GetNodeSpanEquivalent()
		{
			StyleInfo style = new StyleInfo();
			style.SetAttribute("vertical-align", "super");
			return style;
		}

		/// <summary>
		/// A constant Super, matching the vertical-align: super style above.
		/// </summary>
		public override VerticalAlignment VerticalAlignmentResolved
		{
			get { return VerticalAlignment.Super; }
		}
		#endregion
	}
}
