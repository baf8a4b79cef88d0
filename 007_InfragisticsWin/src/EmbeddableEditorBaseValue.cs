using System;
using System.ComponentModel;
using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>
	/// The value core of <see cref="EmbeddableEditorBase"/>: the value it edits, seen from the
	/// owner (<see cref="Value"/>), from the editor (<see cref="GetEditorValue"/>) and as displayed
	/// text (<see cref="GetDisplayValue"/>), and the type it expects. Each editor supplies its own
	/// editor and display value; the conversions between the three go through the data filter.
	/// </summary>
	public abstract partial class EmbeddableEditorBase
	{
		#region Private Members

		private Type expectedType;

		#endregion Private Members

		#region Value

		/// <summary>
		/// Returns or sets the value of the editor, converted to and from the owner's data type.
		/// </summary>
		/// <exception cref="System.ArgumentException">
		/// The editor must be in edit mode.
		/// </exception>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual object Value
		{
			get
			{
				EmbeddableUIElementBase element = this.ElementBeingEdited;

				if ( element == null )
					throw new System.ArgumentException( SR.GetString( "LE_ArgumentException_15" ) );

				return this.GetDataFilteredDestinationValue( ConversionDirection.EditorToOwner, element.Owner, element.OwnerContext );
			}
			set
			{
				EmbeddableUIElementBase element = this.ElementBeingEdited;

				if ( element == null )
					throw new System.ArgumentException( SR.GetString( "LE_ArgumentException_15" ) );

				this.SetEditorValueInternal( this.GetDataFilteredDestinationValue( value, ConversionDirection.OwnerToEditor, element.Owner, element.OwnerContext ) );
			}
		}

		#endregion Value

		#region ExpectedType

		/// <summary>
		/// Returns or sets the type of the value the editor works with. Unless it is set, it is
		/// the data type of the owner of the element being edited.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual Type ExpectedType
		{
			get
			{
				if ( this.expectedType != null )
					return this.expectedType;

				EmbeddableUIElementBase element = this.ElementBeingEdited;
				Type type = element != null && element.Owner != null ? element.Owner.GetDataType( element.OwnerContext ) : null;

				return type != null ? type : typeof(object);
			}
			set
			{
				this.expectedType = value;
			}
		}

		#endregion ExpectedType

		#region GetEditorValue / GetDisplayValue / SetEditorValueInternal

		/// <summary>
		/// Returns the value the editor holds, before any conversion.
		/// </summary>
		protected abstract object GetEditorValue();

		/// <summary>
		/// Returns the text the editor displays for its value.
		/// </summary>
		protected virtual string GetDisplayValue()
		{
			object value = this.GetEditorValue();

			return value == null || value == DBNull.Value ? string.Empty : value.ToString();
		}

		/// <summary>
		/// Sets the value the editor holds, without conversion or validation. Editors whose
		/// value can be set this way override it.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void SetEditorValueInternal( object newVal )
		{
			throw new NotSupportedException();
		}

		#endregion GetEditorValue / GetDisplayValue / SetEditorValueInternal
	}
}
