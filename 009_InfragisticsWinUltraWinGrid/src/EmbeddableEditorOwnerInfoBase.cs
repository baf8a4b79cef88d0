using System;
using System.Drawing;
using System.ComponentModel;
using Infragistics.Win.UltraWinMaskedEdit;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinSpellChecker;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace Infragistics.Win.UltraWinGrid
{
	#region GridCellEmbeddableEditorOwnerInfoBase Class

	/// <summary>
	/// Base class for GridEmbeddableEditorOwnerInfoBases whose owner context is a cell.
	/// </summary>
	internal abstract class GridCellEmbeddableEditorOwnerInfoBase : GridEmbeddableEditorOwnerInfoBase
	{
		internal GridCellEmbeddableEditorOwnerInfoBase( UltraGridColumn column): base( column )
			{
			}

		public override Infragistics.Win.ShowInkButton GetShowInkButton( object ownerContext )
		{
			ShowInkButton showInkButton = column.ShowInkButtonResolved;
			// Default means the column has no preference, so the base decides.
			if ( ShowInkButton.Default != showInkButton )
				return showInkButton;
			return base.GetShowInkButton( ownerContext );
		}

		public override object GetEditorContext( object ownerContext )
		{
			UltraGridRow row = GridEmbeddableEditorOwnerInfoBase.GetRowFromOwnerContext( ownerContext );
        
			if ( row != null )
			{
				// Group-by rows keep their editor context on the row itself, not on a cell.
				UltraGridGroupByRow itemRow = row as UltraGridGroupByRow;
				if ( itemRow != null )
					return itemRow.EditorContext;

				// GetCellIfAllocated does not create a cell just to read its context. An
				// unallocated cell yields null.
				UltraGridCell cell = row.GetCellIfAllocated( column );
				if ( cell != null )
					return cell.EmbeddableEditorContext;
			}

			return null;
		}

		public override void SetEditorContext( object ownerContext, object editorContext )
		{
			UltraGridRow row = GridEmbeddableEditorOwnerInfoBase.GetRowFromOwnerContext( ownerContext );
        
			if ( row != null )
			{
				UltraGridGroupByRow itemRow = row as UltraGridGroupByRow;
				if ( itemRow != null )
				{
					itemRow.EditorContext = editorContext;
					return;
				}

				// we need to allocate the cell here in case we're
				// currently saving the editor state before the cell
				// gets allocated
				// 
				UltraGridCell cell = row.Cells[column];

				cell.EmbeddableEditorContext = editorContext;
			}
		}

		public override bool GetNullText( object ownerContext, out string nullText )
		{
			// If Column.NullText has been resolved, use it.
			nullText = column.NullTextResolved;
			// When the resolved null text is null or empty, the editor's default owner supplies
			// it. The method reports success either way.
			if ( string.IsNullOrEmpty( nullText ) )
			{
				// Otherwise, defer to the column's default editor owner.
				EmbeddableEditorBase editor = GetEditor( ownerContext );
				EmbeddableEditorOwnerBase owner = editor == null ? null : editor.DefaultOwner;
				if ( owner != null )
					owner.GetNullText( ownerContext, out nullText );
			}

			return true;
		}

		public override EmbeddableUIElementBase GetEditorElement( object ownerContext )
		{
			// If the ownerContext is in fact a CellUIElementBase, just return
			// the embeddable UIElement within it (if there is one).
			CellUIElementBase cellElem = GetWrappedCellElement( ownerContext );

			if ( cellElem == null )
			{
				// Otherwise, get the CellUIElementBase for the cell owning the
				// specified column
				UltraGridRow row = GetRowFromOwnerContext( ownerContext );

				if ( row != null )
				{
					Infragistics.Win.UIElement rcrIntersectionElem = GetRCRIntersectionElem( ownerContext );

					// The cell element is found by searching the row/column-scroll-region
					// intersection element for a descendant that matches both the row and this
					// column.
					cellElem = rcrIntersectionElem != null ?
						(CellUIElementBase) rcrIntersectionElem.GetDescendant( typeof(CellUIElementBase), new object[] { row, column } ) :
						null;
				}
			}
		
			return cellElem == null ? null : cellElem.FindEmbeddableUIElement( false );		
		}

		public override void GetFormatInfo( object ownerContext,
			out string format, out System.IFormatProvider provider )
		{
			// Only use the properties of the column if they are both non null. Mixing a user set property and one from the base will lead to undesirable behavior.
			if ( this.column.Format != null && this.column.FormatInfo != null )
			{
				format = this.column.Format;
				provider = this.column.FormatInfo;
				return;
			}

			string baseFormat;
			System.IFormatProvider FormatInfo;
			base.GetFormatInfo( ownerContext, out baseFormat, out FormatInfo );

			// Only one of Format and FormatInfo is set on the column, so that one is taken and the
			// other comes from the base.
			if ( this.column.Format != null )
				format = this.column.Format;
			else
				format = baseFormat;

			if ( this.column.FormatInfo != null )
				provider = this.column.FormatInfo;
			else
				provider = FormatInfo;
		}

		public override bool GetMaskInfo( object ownerContext, out string mask,
			out MaskMode dataMode, out MaskMode displayMode, out MaskMode clipMode )
		{
			// If the column is using the editor mask settings, call the method on the 
			// base class.
			if ( this.column.UseEditorMaskSettings )
			{
				base.GetMaskInfo( ownerContext, out mask, out dataMode, 
					out displayMode, out clipMode );

				// If no mask was found in the editor's mask, check to see if the column has
				// been set to the mask for mask handling.
				if ( mask == null )
					mask = this.column.MaskInput;

				return true;
			}

			// Check to see if the column has been set to the mask for mask handling.
			mask = Column.MaskInput;

			// If the column is not using the column's editor mask settings or the editor
			// didn't have a mask, check the base class.
			if ( mask == null )
				base.GetMaskInfo( ownerContext, out mask, out dataMode, 
					out displayMode, out clipMode );

			// Whichever branch found the mask, the column's data, display and clip modes always
			// replace what the base returned.
			dataMode = Column.MaskDataMode;
			displayMode = Column.MaskDisplayMode;
			clipMode = Column.MaskClipMode;

			// If the criteria are met for a date-only column, set the data and display
			// mode to the mask mode that corresponds to using user format strings
			if ( displayMode == MaskMode.Raw )
			{
				EmbeddableEditorBase editor = GetEditor( ownerContext );

				if ( editor is DateTimeEditor )
					displayMode = MaskMode.IncludeLiterals;
			}

			// For a DateTime column, a Raw data mode forces IncludeLiterals display even when the
			// editor is not a DateTimeEditor.
			if ( dataMode == MaskMode.Raw && typeof( DateTime ) == Column.DataType )
				displayMode = MaskMode.IncludeLiterals;

			return true;
		}

		public override bool GetPadChar( object ownerContext, out char padChar )
		{
			// If the column is using the editor mask settings, and it returns true,
			// there's no need to continue on to use the column settings.
			if ( this.column.UseEditorMaskSettings )
			{
				if ( base.GetPadChar( ownerContext, out padChar ) )
					return true;
			}

			// The column's pad char is used when the column does not use editor mask settings, or
			// when the base reports no pad char.
			padChar = Column.PadChar;

			return true;
		}

		public override bool GetPromptChar( object ownerContext, out char promptChar )
		{
			// If the column is using the editor mask settings, and it returns true,
			// there's no need to continue on to use the column settings.
			if ( this.column.UseEditorMaskSettings )
			{
				if ( base.GetPromptChar( ownerContext, out promptChar ) )
					return true;
			}

			// The column's prompt char is used when the column does not use editor mask settings,
			// or when the base reports none.
			promptChar = Column.PromptChar;

			return true;
		}
		
		public override bool GetAutoEdit( object ownerCotext )
		{
			// Auto edit is on only for Append. Every other resolved auto-complete mode turns it
			// off.
			if ( Column.AutoCompleteModeResolved != AutoCompleteMode.Append )
			   return false;

			return true;
		}
		
		public override AutoCompleteMode GetAutoCompleteMode( object ownerContext )
		{
			return Column.AutoCompleteModeResolved;
		}

		public override AutoSuggestFilterMode GetAutoSuggestFilterMode( object ownerContext )
		{
			return Column.AutoSuggestFilterModeResolved;
		}

		public override bool GetAutoSizeEditInfo( object ownerContext, out bool autoSizeEdit, out System.Drawing.Size startSize, out System.Drawing.Size maxSize )
		{
			// Auto-size edit is only used when the column has it turned on and the
			// last AutoSizeEdit event was not cancelled.
			//
			if ( DefaultableBoolean.True != Column.AutoSizeEdit ||
				null == Column.Layout ||
				null == Column.Layout.LastAutoSizeEditEventArgs ||
				Column.Layout.LastAutoSizeEditEventArgs.Cancel )
			{
				autoSizeEdit = false;
				startSize = Size.Empty;
				maxSize = Size.Empty;
			}
			else
			{
				autoSizeEdit = true;
				// Sizes come straight from the last AutoSizeEdit event args. For example,
				// StartWidth 100 and StartHeight 20 give a start size of 100 x 20.
				startSize = new Size( 
					Column.Layout.LastAutoSizeEditEventArgs.StartWidth,
					Column.Layout.LastAutoSizeEditEventArgs.StartHeight );
				maxSize = new Size( 
					Column.Layout.LastAutoSizeEditEventArgs.MaxWidth,
					Column.Layout.LastAutoSizeEditEventArgs.MaxHeight );
			}
			return true;
		}

		/// <summary>
		/// Gets extended info relevant to the object's owner context.
		/// </summary>
		/// <param name="ownerContext"> The owner context.</param>
		/// <param name="info">Extended info. This is usually the extended info (AutoSizeEditInfoParameters) that was passed in 
		/// to EmbeddableEditorBase.GetAutoSizeEditInfo</param>
		public override bool GetExtendedInfo(  object ownerContext, ref object info )
		{
			// Extended info provides AutoSizeEdit information as well as whether
			// to add extra padding to a multi-line textbox or not (used for row
			// auto-sizing).
			//
			if ( info is AutoSizeEditInfoParameters )
			{
				AutoSizeEditInfoParameters asi = (AutoSizeEditInfoParameters)info;
				if ( DefaultableBoolean.True != Column.AutoSizeEdit ||
					null == Column.Layout ||
					null == Column.Layout.LastAutoSizeEditEventArgs ||
					Column.Layout.LastAutoSizeEditEventArgs.Cancel )
				{
					asi.autoSize = false;
					asi.startSize = Size.Empty;
					asi.maxSize = Size.Empty;
					// When auto-sizing is off, the extra padding line is still requested, and -1
					// is passed as the multi-line padding.
					asi.addExtraLineForPadding = true;
					asi.multiLineTextboxHeightPadding = -1;
				}
				else
				{
					CancelableAutoSizeEditEventArgs e = Column.Layout.LastAutoSizeEditEventArgs;
					asi.autoSize = true;
					asi.startSize = new Size( e.StartWidth, e.StartHeight );
					asi.maxSize = new Size( e.MaxWidth, e.MaxHeight );
					// Only an explicit False removes the extra line. Default and True both add it.
					if ( e.AddExtraLineForPadding == DefaultableBoolean.False )
						asi.addExtraLineForPadding = false;
					else
						asi.addExtraLineForPadding = true;
					asi.multiLineTextboxHeightPadding = e.MultiLineTextboxHeightPadding;
				}

				// The modified parameters are written back into info so the caller sees the
				// changes.
				info = asi;
			}
			else
				return base.GetExtendedInfo( ownerContext, ref info );

			return true;
		}

		public override bool IsMultiLine( object ownerContext )
		{
			return column.IsCellMultiLine;
		}

		public override void OnEditorDoubleClick(
			EmbeddableUIElementBase embeddableElem,
			EmbeddableClickEventArgs e )
		{
			// Fire the grid's DoubleClickCell and DoubleClickRow events when the
			// editor's element is double-clicked outside of its buttons.
			// 
			if ( e != null )
			{
				// Clicks on a check box element count even when they land on its button part.
				// Other editors ignore button clicks here.
				if ( ! e.IsButton || embeddableElem is EmbeddableCheckUIElement )
				{
					UltraGrid grid = this.Grid as UltraGrid;
					if ( grid != null && embeddableElem.OwnerContext is CellUIElementBase )
					{
						CellUIElementBase cellElem = embeddableElem.OwnerContext as CellUIElementBase;

						if ( cellElem.Cell != null )
							grid.FireEvent( GridEventIds.DoubleClickCell, new DoubleClickCellEventArgs( cellElem.Cell ) );

						if ( cellElem.Row != null )
						{
							grid.FireEvent( GridEventIds.DoubleClickRow, new DoubleClickRowEventArgs( cellElem.Row, RowArea.Cell ) );

							RowEditTemplateUIType templateUIType = cellElem.Row.Band.RowEditTemplateUITypeResolved;
							// The template is shown only when the band's resolved UI type includes
							// the OnDoubleClickRow flag.
							if ( ( templateUIType & RowEditTemplateUIType.OnDoubleClickRow ) != 0 )
								cellElem.Row.ShowEditTemplate( true, TemplateDisplaySource.OnRowDoubleClick );
						}
					}
				}
			}

			base.OnEditorDoubleClick( embeddableElem, e );
		}

		public override bool GetButtonStyle( object ownerContext, out UIElementButtonStyle buttonStyle )
		{
			// The band's resolved button style for the layout's control area wins over the base
			// unless it resolves to Default.
			UIElementButtonStyle style = Band.GetButtonStyleResolved( StyleUtils.GetControlAreaRole( this.Band.Layout ), StyleUtils.CachedProperty.ButtonStyleLayout, false );
			if ( style != UIElementButtonStyle.Default )
			{
				buttonStyle = style;
				return true;
			}

			return base.GetButtonStyle( ownerContext, out buttonStyle );
		}

		public override bool OnEditorClick(
			EmbeddableUIElementBase embeddableElem,
			EmbeddableClickEventArgs e )
		{
			// Fire the ClickCell event from here rather than using the
			// Click event of the editor's element.
			// 
			if ( e != null )
			{
				// Check box elements are treated as cell clicks even on their button part, the
				// same as in OnEditorDoubleClick.
				if ( ! e.IsButton || embeddableElem is EmbeddableCheckUIElement )
				{
					UltraGrid grid = this.Grid as UltraGrid;
					if ( grid != null && embeddableElem.OwnerContext is CellUIElementBase )
					{
						CellUIElementBase cellElem = embeddableElem.OwnerContext as CellUIElementBase;

						if ( cellElem.Cell != null )
						{
							// Once set, this flag keeps ClickCell from firing again from here
							// until something clears it.
							if ( ! grid.hasFiredCellClick )
							{
								grid.hasFiredCellClick = true;
								grid.FireEvent( GridEventIds.ClickCell, new ClickCellEventArgs( cellElem.Cell ) );
							}

							// True is returned whenever the cell exists, even when the event was
							// already fired, so base click handling is skipped for cells.
							return true;
						}
					}
				}
			}

			return base.OnEditorClick( embeddableElem, e );
		}
	}

	#endregion // GridCellEmbeddableEditorOwnerInfoBase Class

	#region EmbeddableEditorOwnerInfo Class

	internal class EmbeddableEditorOwnerInfo : GridCellEmbeddableEditorOwnerInfoBase
	{
		internal EmbeddableEditorOwnerInfo(UltraGridColumn column ) : base( column ) { }

		public override EmbeddableEditorBase GetEditor( object ownerContext )
		{
			// If the ownerContext is in fact a CellUIElementBase, return the
			// embeddable editor associated with the cell
			//
			CellUIElementBase cellElement = GridEmbeddableEditorOwnerInfoBase.GetWrappedCellElement( ownerContext );
			
			// The editor last used by the cell element takes precedence over the editor the column
			// resolves for the row.
			if ( cellElement != null && cellElement.embeddableEditorLastUsed != null )
				return cellElement.embeddableEditorLastUsed; 
			
			return column.GetEditor( GridEmbeddableEditorOwnerInfoBase.GetRowFromOwnerContext( ownerContext ) );
		}

		public override System.Type GetDataType( object ownerContext )
		{
			System.Type dt = column.DataType;

			// The fallbacks below apply only when the column's type is null or object. Any other
			// column type is returned as is.
			if ( null == dt || typeof( object ) == dt )
			{
				System.Type coreDT = base.GetDataType( ownerContext );

				// If the core data type is non-null and not string, then use it.
				//
				if ( null != coreDT && typeof( string ) != coreDT )
					dt = coreDT;
				else
				{
					// Check if the attached editor has a data type set on it.
					//
					EmbeddableEditorBase embeddableEditor = this.GetEditor( ownerContext );
					DefaultEditorOwner editorOwner = embeddableEditor == null ? null : embeddableEditor.DefaultOwner as DefaultEditorOwner;
					DefaultEditorOwnerSettings editorSettings = editorOwner == null ? null : editorOwner.Settings;
					if ( editorSettings != null )
					{
						System.Type editorType = editorSettings.DataType;

						if ( null != editorType )
							dt = editorType;
					}

					// If editor doesn't have a data type set, see if we can 
					// get one based the cell's value.
					//
					if ( null == dt || typeof( object ) == dt )
					{
						UltraGridRow row = GridEmbeddableEditorOwnerInfoBase.GetRowFromOwnerContext( ownerContext );

						if ( null != row && row.IsDataRow )
						{
							System.Type cellValTypeBasisDT = GridUtils.GetDefaultDataType( column.GetStyleResolved( row ) );
							if ( null != cellValTypeBasisDT )
								dt = cellValTypeBasisDT;
						}
					}
                
					// Otherwise use the core data type if we could get one.
					// If it's null, then the embeddable editor's data type 
					// will be used. The EditorWithCombo requires a data type
					// to be set on the editor and so the DefaultEditorOwner.SetEditorOwner
					// method sets the editor's data type to string when it discovers that
					// the editor doesn't have a data type set on it and the EditorWithCombo
					// requires one.
					//
					if ( null == dt )
						dt = coreDT;
				}
			}

			return dt;
		}

		public override ImeMode GetImeMode( object ownerContext )
		{
			return this.column.ImeMode;
		}

		public override object GetValue( object ownerContext )
		{
			UltraGridRow row = GridEmbeddableEditorOwnerInfoBase.GetRowFromOwnerContext( ownerContext );

			// Columns with an active formula show the formula's cell text instead of the stored
			// value.
			if ( this.column.HasActiveFormula )
				return this.column.GetCellText(row);

			return row.GetCellValue( this.column );
		}

		public override bool IsEnabled( object ownerContext )
		{
			UltraGridRow row = GridEmbeddableEditorOwnerInfoBase.GetRowFromOwnerContext( ownerContext );
		
			// If the ownerContext is a row, check the enabled state of the row's element.
			// 
			if ( ownerContext is UltraGridRow )
				ownerContext = row.GetUIElement( );

			if ( !base.IsEnabled( ownerContext ) )
				return false;

			// With no row, the editor is reported as disabled. Otherwise it is disabled only when
			// the cell activation resolves to Disabled.
			return null != row && Activation.Disabled != row.GetCellActivationResolved( this.Column );
		}

		public override bool IsNullable( object ownerContext )
		{
			return Column.IsNullable;
		}

		public override bool IsReadOnly( object ownerContext )
		{
			UltraGridRow row = GridEmbeddableEditorOwnerInfoBase.GetRowFromOwnerContext( ownerContext );

			// With no row, the editor is always read-only.
			return null == row || ! Column.CanBeModified( row );
		}

		public override System.Windows.Forms.CharacterCasing GetCharacterCasing( object ownerContext )
		{
			return Column.CharacterCasing;
		}

		public override bool GetMaxLength( object ownerContext, out int maxLength )
		{
			int ml = this.column.MaxLength;

			// Zero or a negative MaxLength means the column sets no limit, so the base decides.
			if ( ml > 0 )
			{
				maxLength = ml;
				return true;
			}

			return base.GetMaxLength( ownerContext, out maxLength );
		}

		public override object GetMaxValue( object ownerContext )
		{
			// ShouldSerializeMaxValue is used here as the test for whether the column's value was
			// explicitly set.
			if ( Column.ShouldSerializeMaxValue() )
				return Column.MaxValue;

			return base.GetMaxValue( ownerContext );
		}

		public override object GetMinValue( object ownerContext )
		{
			// ShouldSerializeMinValue is used here as the test for whether the column's value was
			// explicitly set.
			if ( Column.ShouldSerializeMinValue() )
				return Column.MinValue;

			return base.GetMinValue( ownerContext );
		}

		public override Infragistics.Win.IValueList GetValueList( object ownerContext )
		{
			UltraGridRow row = GridEmbeddableEditorOwnerInfoBase.GetRowFromOwnerContext( ownerContext );

			// Look for the user-supplied value list before using the core.
			// 
			UltraGridBand band = column.Band;
			UltraGridLayout layout = null != band ? band.Layout : null;
			UltraGridBase grid = null != layout ? layout.Grid : null;
			// A value list supplied by the grid for this row and column takes precedence over the
			// column's own list.
			IValueList valueListUser = null != grid && null != column ? grid.GetDefaultValueList( row, column ) : null;
			if ( null != valueListUser )
				return valueListUser;

			IValueList vl = column.GetValueList( row );
			if ( null != vl )
				return vl;

			return base.GetValueList( ownerContext );
		}

		public override bool MustSelectFromList( object ownerContext )
		{
			return ColumnStyle.DropDownList == column.GetStyleResolved( GridEmbeddableEditorOwnerInfoBase.GetRowFromOwnerContext( ownerContext ) );
		}

		public override bool MustDisplayFromList( object ownerContext )
		{
			return false;
		}

		public override bool EnsureValueIsInList( object ownerContext )
		{
			if ( ColumnStyle.DropDownValidate == column.GetStyleResolved( GridEmbeddableEditorOwnerInfoBase.GetRowFromOwnerContext( ownerContext ) ) )
				return true;

			return base.EnsureValueIsInList( ownerContext );
		}

		public override Infragistics.Win.DefaultableBoolean DrawAsActive( object ownerContext )
		{
			UltraGridRow row = GridEmbeddableEditorOwnerInfoBase.GetRowFromOwnerContext( ownerContext );
			UltraGridColumn col = this.Column;

			if ( row == null )
				return DefaultableBoolean.Default;

			UltraGridCell cell    = row.GetCellIfAllocated( col );
			UltraGridCell activeCell = this.Layout.ActiveCellInternal;

			// The editor is drawn as active only when this cell is the active cell, is in edit
			// mode, and sits in both the active column and row scroll regions.
			if ( ( cell == activeCell ) &&
				 cell      != null &&
				 cell.IsInEditMode &&
				 col.Layout.ActiveColScrollRegion == GridEmbeddableEditorOwnerInfoBase.GetColScrollRegion( ownerContext ) &&
				 col.Layout.ActiveRowScrollRegion == GridEmbeddableEditorOwnerInfoBase.GetRowScrollRegion( ownerContext ) )
			{
				return DefaultableBoolean.True;
			}
                
			// If another cell is being edited, False makes this one draw inactive. With no cell in
			// edit mode, the default applies.
			return activeCell == null || !activeCell.IsInEditMode ? DefaultableBoolean.Default : DefaultableBoolean.False;
		}
		
		public override ScrollBars GetTextBoxScrollBars( object ownerContext )
		{
			// if the column.VertScrollBar is set to true, then the internal
			// embeddable ceditor will add a vertical scrollbar when in edit
			// mode.
			//
			if ( null != this.Column && this.Column.VertScrollBar )
				return ScrollBars.Vertical;

			return base.GetTextBoxScrollBars( ownerContext );;
		}

		public override Infragistics.Win.ValueConstraint GetConstraints( object ownerContext )
		{
			// A new constraint is built on every call, and the column's and base constraints are
			// merged into it rather than returned directly.
			Infragistics.Win.ValueConstraint constraint = new ValueConstraint(  );
			bool validateAsTypeSet = false;
			
			// From column
			if ( null != this.Column && null != this.Column.Constraint )
			{
				// Casting int.MaxValue sets every flag bit, so every constraint kind is merged
				// from the column except those cleared below.
				ValueConstraintFlags flags = (ValueConstraintFlags)int.MaxValue;
				
				// An enumeration on the column constraint is merged only when it was supplied from
				// an XSD schema. Otherwise it is left out.
				if ( 0 == ( XsdConstraintFlags.Enumeration & this.Column.XsdSuppliedConstraints ) )
					flags &= ~(ValueConstraintFlags.Enumeration);

				constraint.Merge( this.Column.Constraint, flags );
				constraint.ValidateAsType = this.Column.Constraint.ValidateAsType;
				validateAsTypeSet = true;
			}

			ValueConstraint baseConstraint = base.GetConstraints( ownerContext );
			if ( null != baseConstraint )
			{
				constraint.Merge( baseConstraint );
				
				// When the column has a constraint, its ValidateAsType wins even though the base
				// constraint is merged afterwards.
				if ( ! validateAsTypeSet )
					constraint.ValidateAsType = baseConstraint.ValidateAsType;
			}

			return constraint;
		}
		
		public override object GetExternalContext( object ownerContext )
		{
			UltraGridRow row = GridEmbeddableEditorOwnerInfoBase.GetRowFromOwnerContext( ownerContext );

			if ( null != row )
			{
				// Group-by rows are returned themselves. For other rows, the indexer allocates the
				// cell if needed.
				if ( row.IsGroupByRow )
					return row;

				return row.Cells[Column];
			}

			return null;
		}

		public override IUltraSpellChecker GetSpellChecker( object ownerContext )
		{
			IUltraSpellChecker spellChecker = Column.SpellChecker;
			
			return null != spellChecker ? spellChecker : base.GetSpellChecker( ownerContext );
		}

		public override System.ComponentModel.TypeConverter GetTypeConverter( object ownerContext, out bool ignoreTypeConverters )
		{
			ignoreTypeConverters = false;

			// Give the preference to the property's type converter over the data type
			// specified by the user.
			//
			PropertyDescriptor propDesc = column.PropertyDescriptor;
			if ( null != propDesc )
			{
				TypeConverter converter = propDesc.Converter;
				if ( null != converter )
					return converter;
			}

			return base.GetTypeConverter( ownerContext, out ignoreTypeConverters );
		}

		// An externally supplied display style takes precedence.
		//
		public override Infragistics.Win.EmbeddableElementDisplayStyle GetDisplayStyle( object ownerContext )
		{
			// A display style supplied externally by the grid overrides whatever the base would
			// resolve.
			EmbeddableElementDisplayStyle? extDisplayStyle = this.Grid.GetExternalDisplayStyle( );
			if ( extDisplayStyle.HasValue )
				return extDisplayStyle.Value;

			return base.GetDisplayStyle( ownerContext );
		}
	}
	#endregion // EmbeddableEditorOwnerInfo Class

	#region FilterOperandEmbeddableEditorOwnerInfo Class

	internal class FilterOperandEmbeddableEditorOwnerInfo : GridCellEmbeddableEditorOwnerInfoBase
	{
		internal FilterOperandEmbeddableEditorOwnerInfo( UltraGridColumn column ) : base( column ) { }

		private bool UsingColumnEditor
		{
			get
			{
				return FilterOperandStyle.UseColumnEditor == this.column.FilterOperandStyleResolved;
			}
		}

		internal static UltraGridFilterRow GetFilterRowFromOwnerContext( object ownerContext )
		{
			UltraGridFilterRow filterRow = GridEmbeddableEditorOwnerInfoBase.GetRowFromOwnerContext(ownerContext) as UltraGridFilterRow;

			return filterRow;
		}

		public override EmbeddableEditorBase GetEditor( object ownerContext )
		{
			return this.column.FilterOperandEditor;
		}

		public override System.Type GetDataType( object ownerContext )
		{
			System.Type dt = column.DataType;
			FilterOperandStyle style = Column.FilterOperandStyleResolved;

			// We want a string edit field which the drop down collection
			// can derive from. This will also stop the popup from
			// appearing as a calendar.
			//
			if ( FilterOperandStyle.DropDownList == style ||
				FilterOperandStyle.Combo == style )
			{
				return typeof( object );
			}

			if ( null == dt || typeof( object ) == dt )
			{
				dt = base.GetDataType( ownerContext );

				// If the base gives no type, the column's own type is used, even when it is object
				// or null.
				if ( null == dt )
					dt = Column.DataType;
			}

			return dt;
		}

		public override object GetValue( object ownerContext )
		{
			UltraGridRow row = GridEmbeddableEditorOwnerInfoBase.GetRowFromOwnerContext( ownerContext );		

			return row.GetCellValue( this.column );
		}

		public override bool IsNullable( object ownerContext )
		{
			// Filter operands are always nullable, regardless of the column's nullability.
			return true;
		}

		public override bool GetNullText( object ownerContext, out string nullText )
		{
			// Filter cells never show null text, even when the column defines some.
			nullText = string.Empty;	

			return true;
		}

		public override bool GetAutoEdit( object ownerCotext )
		{
			// Filter operand editors never auto-edit, whatever the column's auto-complete mode is.
			return false;
		}

		public override CharacterCasing GetCharacterCasing( object ownerContext )
		{
			// Only with UseColumnEditor does the filter operand follow the column editor's casing.
			if ( !this.UsingColumnEditor )
				return base.GetCharacterCasing( ownerContext );

			return this.column.EditorOwnerInfo.GetCharacterCasing( ownerContext );
		}

		public override IValueList GetValueList( object ownerContext )
		{
			UltraGridFilterRow filterRow = GetFilterRowFromOwnerContext( ownerContext );

			IValueList vl = null != filterRow ? filterRow.GetValueListResolved( this.column ) : null;

			if ( null == vl )
				vl = base.GetValueList( ownerContext );

			return vl;
		}

		public override bool MustSelectFromList( object ownerContext )
		{
			FilterOperandStyle style = this.column.FilterOperandStyleResolved;

			// UseColumnEditor mirrors the column, DropDownList always forces selection from the
			// list, and every other style defers to the base.
			if ( FilterOperandStyle.UseColumnEditor == style )
				return this.column.EditorOwnerInfo.MustSelectFromList( ownerContext );
			else if ( FilterOperandStyle.DropDownList == style )
				return true;

			return base.MustSelectFromList( ownerContext );
		}

		public override bool MustDisplayFromList( object ownerContext )
		{
			return false;
		}

		public override bool EnsureValueIsInList( object ownerContext )
		{
			if ( !this.UsingColumnEditor )
				return base.EnsureValueIsInList( ownerContext );

			return this.column.EditorOwnerInfo.EnsureValueIsInList( ownerContext );
		}
	}
	#endregion // FilterOperandEmbeddableEditorOwnerInfo Class

	#region FilterOperatorEmbeddableEditorOwnerInfo Class

	internal class FilterOperatorEmbeddableEditorOwnerInfo : GridEmbeddableEditorOwnerInfoBase
	{
		internal FilterOperatorEmbeddableEditorOwnerInfo( UltraGridColumn column ) : base( column ) { }

		private ValueList cachedFilterOperatorsValueList;
		private FilterOperatorDropDownItems cachedFilterOperatorsValueListItems;
		/// <summary>
		/// The cached list starts out null, so the first read always builds and loads it, whatever
		/// the version fields hold.
		/// </summary>
		private int verifiedGrandVersion = -1;
		private int verifiedCustomizedStringsVersion = -1;

		internal ValueList FilterOperatorsValueList
		{
			get
			{
				// This is a two-level check. A changed grand verify version alone does not rebuild
				// the list. It only triggers the comparison of the resolved drop-down items below.
				if ( null == this.cachedFilterOperatorsValueList ||
					verifiedGrandVersion != this.Layout.GrandVerifyVersion ||
					verifiedCustomizedStringsVersion != Resources.Customizer.CustomizedStringsVersion )
				{
					// The grand version is recorded before the items are compared. Later reads
					// then skip the item comparison until the layout's version moves again.
					this.verifiedGrandVersion = this.Layout.GrandVerifyVersion;

					// The list is rebuilt only when the resolved operator items differ from the
					// ones it was loaded with, or the customized strings changed. A version bump
					// with the same items keeps the existing list instance.
					if ( null == this.cachedFilterOperatorsValueList ||
						this.cachedFilterOperatorsValueListItems != this.Column.FilterOperatorDropDownItemsResolved ||
						this.verifiedCustomizedStringsVersion != Resources.Customizer.CustomizedStringsVersion )
					{
						// The customized-strings version is recorded before reloading, so the
						// reloaded list carries the current strings.
						this.verifiedCustomizedStringsVersion = Resources.Customizer.CustomizedStringsVersion;

						this.cachedFilterOperatorsValueList = new Infragistics.Win.UltraWinGrid.FilterOperatorValueList( );
						this.cachedFilterOperatorsValueListItems = this.Column.FilterOperatorDropDownItemsResolved;

						this.Layout.LoadFilterOperatorValueList( this.cachedFilterOperatorsValueList, this.cachedFilterOperatorsValueListItems );
					}
				}

				return this.cachedFilterOperatorsValueList;
			}
		}

		internal static UltraGridFilterRow GetFilterRowFromOwnerContext( object ownerContext )
		{
			return FilterOperandEmbeddableEditorOwnerInfo.GetFilterRowFromOwnerContext( ownerContext );
		}

		public override EmbeddableEditorBase GetEditor( object ownerContext )
		{
			return this.Column.FilterOperatorEditor;
		}

		public override System.Type GetDataType( object ownerContext )
		{
			// The operator cell always edits a comparison operator value, independent of the
			// column's type.
			return typeof( FilterComparisionOperator );
		}

		public override object GetValue( object ownerContext )
		{
			UltraGridFilterRow filterRow = GetFilterRowFromOwnerContext( ownerContext );

			return null == filterRow ? null : filterRow.GetOperatorValue( this.column );
		}

		public override bool IsNullable( object ownerContext )
		{
			return false;
		}

		public override bool ResolveAppearance( object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorArea area, bool hotTracking, string customArea )
		{
			// The filter operator appearance is applied only for the Default and Text areas.
			if ( EmbeddableEditorArea.Default == area || EmbeddableEditorArea.Text == area )
				this.Column.ResolveFilterOperatorAppearance( ref appearance, ref requestedProps );

			// The ImageAtop property is not resolved through the base.
			// 
			requestedProps &= ~AppearancePropFlags.ImageAtop;

			// With touch metrics and the operator placed above the operand, text is centered
			// vertically unless already set. Clearing the flag keeps the base from resolving it
			// again.
			if ( this.AreTouchMetricsEnabled( ownerContext )
				&& FilterOperatorLocation.AboveOperand == this.Column.FilterOperatorLocationResolved
				&& 0 != ( AppearancePropFlags.TextVAlign & requestedProps )
				&& ! appearance.HasPropertyBeenSet( AppearancePropFlags.TextVAlign ) )
			{
				appearance.TextVAlign = VAlign.Middle;
				requestedProps &= ~AppearancePropFlags.TextVAlign;
			}

			bool retVal = base.ResolveAppearance( ownerContext, ref appearance, ref requestedProps, area, hotTracking, customArea );

			return retVal;
		}

		public override bool CanProcessMouseWheel( object ownerContext )
		{
			EmbeddableEditorBase editor = this.GetEditor( ownerContext );
			EmbeddableUIElementBase element = null != editor && editor.IsInEditMode ? editor.ElementBeingEdited : null;
			// The mouse wheel is taken only while this editor is editing this same owner context
			// and its drop-down is open.
			return null != element && ownerContext == element.OwnerContext && editor.SupportsDropDown && editor.IsDroppedDown;
		}

		public override Infragistics.Win.IValueList GetValueList( object ownerContext )
		{
			return this.FilterOperatorsValueList;
		}

		public override bool MustDisplayFromList( object ownerContext )
		{
			return false;
		}

		public override bool MustSelectFromList( object ownerContext )
		{
			return true;
		}

		public override bool EnsureValueIsInList( object ownerContext )
		{
			return true;
		}

		public override bool GetPadding( object ownerContext, out System.Drawing.Size padding )
		{
			// An operator placed beside its operand gets no padding.
			if ( FilterOperatorLocation.WithOperand == this.column.FilterOperatorLocationResolved )
			{
				padding = new Size( 0, 0 );
				return true;
			}

			return base.GetPadding( ownerContext, out padding );
		}

		public override EmbeddableUIElementBase GetEditorElement( object ownerContext )
		{
			// If the ownerContext is in fact a CellUIElementBase, just return
			// the embeddable UIElement within it (if there is one).
			Infragistics.Win.UIElement filterOperatorElem = GridEmbeddableEditorOwnerInfoBase.GetWrappedCellElement( ownerContext);

			if ( filterOperatorElem == null )
			{
				// Otherwise, get the filter operator element for the cell owning the
				// specified column
				filterOperatorElem = GetRCRIntersectionElem( ownerContext );
				UltraGridRow row = GridEmbeddableEditorOwnerInfoBase.GetRowFromOwnerContext( ownerContext );

				if ( filterOperatorElem != null && row != null )
					filterOperatorElem = filterOperatorElem.GetDescendant(
						typeof( FilterOperatorUIElement ),
						new object[]{row, this.column} );
			}
		
			// The static overload searches the children directly, because the filter operator
			// element may not be a CellUIElementBase.
			return filterOperatorElem == null ? null : CellUIElementBase.FindEmbeddableUIElement( filterOperatorElem.ChildElements, false );		
		}

		// The editor context is stored on the column filter so that the auto-size edit
		// behavior works correctly.
		public override object GetEditorContext( object ownerContext )
		{
			UltraGridFilterRow row = GetFilterRowFromOwnerContext( ownerContext );

			ColumnFilter columnFilter = row == null ? null : row.GetColumnFilter( this.Column );
			if ( columnFilter == null )
				return null;

			return columnFilter.filterRowOperatorEditorContext;
		}

		public override void SetEditorContext( object ownerContext, object editorContext )
		{
			UltraGridFilterRow row = GetFilterRowFromOwnerContext( ownerContext );

			ColumnFilter columnFilter = row == null ? null : row.GetColumnFilter( this.Column );
			if ( columnFilter != null )
				columnFilter.filterRowOperatorEditorContext = editorContext;
		}

		internal override void ReleaseResources()
		{
			// The cached operator list is released with this owner info.
			if ( this.cachedFilterOperatorsValueList != null )
				this.cachedFilterOperatorsValueList.ReleaseResources( );

			base.ReleaseResources( );
		}
	} 

	#endregion FilterOperatorEmbeddableEditorOwnerInfo Class

	#region ToolTipOwnerContext class

	internal class ToolTipOwnerContext
	{
		internal object ownerContext;

		internal ToolTipOwnerContext( object ownerContext )
		{
			this.ownerContext = ownerContext;
		}

	}

	#endregion // ToolTipOwnerContext class

}
