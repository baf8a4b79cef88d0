using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Security.Permissions;
using System.Diagnostics.CodeAnalysis;

using Infragistics.Shared;
using Infragistics.Win.FormattedLinkLabel;
using Infragistics.Win.Layout;
namespace Infragistics.Win.FormattedLinkLabel
{
	/// <summary>
	/// "Hidden" implementation of <see cref="ParsedFormattedTextValue.LinkLabelOwnerAdapter"/>
	/// used by <see cref="FormattedTextUIElement"/>.
	/// </summary>
	internal class InternalFormattedLinkLabelOwner : ParsedFormattedTextValue.LinkLabelOwnerAdapter
	{
		/// <summary>
		/// Set once in the constructor; every member except GdiDrawStringFlags dereferences it
		/// without a null check.
		/// </summary>
		private FormattedTextUIElement formattedTextElem;
		internal DefaultableBoolean			wrapText;
	
		internal InternalFormattedLinkLabelOwner( FormattedTextUIElement formattedTextElem )
		{
			this.formattedTextElem = formattedTextElem;
		}

		public override void ResolveAppearance(ref AppearanceData appData, ref ResolveAppearanceContext info)
		{
			if ( ResolveAppearanceContext.Context.None == info.context )
			{
				this.formattedTextElem.InitAppearanceInternal( ref appData, ref info.flags );

				// If the Text vertical alignment is not the default then make sure that overrides
				// the vertical alignment inherited from the parent element.
				//
				if ( this.formattedTextElem.DefaultVerticalAlignment.HasValue 
					&& (VAlign.Default != this.formattedTextElem.DefaultVerticalAlignment.Value
						// If the default vertical alignment is VAlign.Default and if that is indeed
						// what the text vertical algnment value is then let it inherit from the parent.
						//
						|| ( info.flags & AppearancePropFlags.TextVAlign ) == 0 ) )
				{
					// Use the default vertical alignment set off of the itself only when
					// it's not VAlign.Default.
					//
					if ( VAlign.Default != this.formattedTextElem.DefaultVerticalAlignment.Value
						&& ! appData.HasPropertyBeenSet( AppearancePropFlags.TextVAlign ) && 0 != ( info.flags & AppearancePropFlags.TextVAlign ) )
					{
						// Only applied when nothing earlier set TextVAlign and the flag is still
						// requested, so an explicit appearance value always wins.
						appData.TextVAlign = this.formattedTextElem.DefaultVerticalAlignment.Value;
						// Clearing the flag marks TextVAlign as resolved so later resolution steps
						// leave it alone.
						info.flags &= ~AppearancePropFlags.TextVAlign;
					}
				}


				// If the font data is all null then resolve the font data off of the parent element.
				// The font height depends on the printer dc's font height if the fulllayout mode is
				// print in the FormattedTextUIElement object as well.
				// 
				AppearancePropFlags fontDataFlags = AppearancePropFlags.FontData & info.flags;
				// Font data is only resolved for the flags still unresolved after
				// InitAppearanceInternal, so values set on the text element win over the parent's.
				if ( 0 != fontDataFlags )
				{
					UIElement parent = this.formattedTextElem.Parent;
					if ( null != parent )
						this.formattedTextElem.Parent.ResolveParentAppearance( ref appData, ref fontDataFlags );

					// Flags the parent resolved are cleared from info.flags and flags still set
					// stay set. Example: FontData bits A and B requested, parent resolves A, so
					// only A is cleared.
					info.flags ^= ( fontDataFlags ^ ( AppearancePropFlags.FontData & info.flags ) );
				}
			}
			else
			{
				string elementRole, subRole;
				AppStyling.RoleState state;
				info.GetResolveInfo( out elementRole, out subRole, out state );

				// Only resolve from the formatted text ui element when an element role is specified.
				// 
				if ( null != elementRole && elementRole.Length > 0 )
					this.formattedTextElem.InitCustomAppearanceInternal( ref appData, ref info.flags, elementRole );
			}
		}

		public override void OnLinkClicked(NodeAnchor node, MouseButtons mouseButtons)
		{
			// With links unsupported a click raises no event, although visited state is still
			// reported by IsLinkVisited.
			if (this.AreLinksSupported)
			{
				LinkClickedEventArgs eventArgs = new LinkClickedEventArgs(node.HRef, node.GetText(true), null, mouseButtons);
				this.formattedTextElem.OnLinkClickedInternal(eventArgs);
			}
		}

		public override bool IsLinkVisited(NodeAnchor node)
		{
			return FormattedLinkEditor.VisitedLinks.IsLinkVisited( node.HRef );
		}

		public override System.Drawing.Font BaseFont
		{
			get { return this.formattedTextElem.Control.Font; }
		}

		public override bool IsEnabled
		{
			get { return this.formattedTextElem.Enabled; }
		}

		public override bool AreLinksSupported
		{
			get { return this.formattedTextElem.AreLinksSupported; }
		}

		public FormattedTextUIElement FormattedTextElem
		{
			get { return this.formattedTextElem; }
		}

		// Added GdiDrawStringFlags property to the provider.
		//
		public override GdiDrawStringFlags GdiDrawStringFlags
		{
			get
			{
				// The fallback branch only runs when formattedTextElem is null and passes that
				// null on.
				return null != this.formattedTextElem ? this.formattedTextElem.GdiDrawStringFlags
					: DrawUtility.GetGdiDrawStringFlags( this.formattedTextElem );
			}
		}

		// Added WrapText to the IFormattedLinkLabelOwner interface via this LinkLabelOwnerAdapter class.
		//
		public override DefaultableBoolean WrapText
		{
			get { return this.wrapText; }
		}

		public override bool ShouldIncludeSpaceAfterParagraph
		{
			get { return this.formattedTextElem.ShouldIncludeSpaceAfterParagraph; }
		}
	}
}
