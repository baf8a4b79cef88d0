using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Security.Permissions;
using System.Windows.Forms; using System.Runtime.Serialization;
using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Shared.Serialization;

#pragma warning disable
namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// Specifies settings for a checked list.
	/// </summary>
	public class CheckedListSettings : EditorCheckedListSettings, 
		ISerializable
	{
		#region Constants

		/// <summary>
		/// These defaults must match the field initializers and the checks in GetObjectData, or
		/// values would serialize and reset inconsistently.
		/// </summary>
		private const CheckStyle defaultCheckBoxStyle = CheckStyle.None;
		private const ContentAlignment defaultCheckBoxAlignment = ContentAlignment.MiddleLeft;

		#endregion // Constants

		#region Members

		// controls
		UltraComboEditor ultraComboEditor = null;

		// Other
		private CheckStyle checkBoxStyle = CheckStyle.None;
		private ContentAlignment checkBoxAlignment = ContentAlignment.MiddleLeft;

		private string controlText = string.Empty;

		#endregion // Members

		#region Constructor

		internal CheckedListSettings( UltraComboEditor ultraComboEditor )
		{
			if ( null == ultraComboEditor )
				throw new ArgumentNullException( "ultraComboEditor" );

			this.ultraComboEditor = ultraComboEditor;
			// The settings listen to the value list so a change in the selected item keeps the
			// control text in sync; Dispose removes this handler.
			this.ultraComboEditor.ValueList.SubObjectPropChanged +=
				new SubObjectPropChangeEventHandler( this.OnValueListSubObjectPropChanged );
		}

		#endregion // Constructor

		#region Public Properties

		#region CheckBoxStyle

		/// <summary>
		/// Returns or sets the checkbox style for the UltraCombo.
		/// </summary>
		[ LocalizedDescription("LD_CheckedListSettings_P_CheckBoxStyle") ]
		[ LocalizedCategory("LC_Behavior") ]
		public CheckStyle CheckBoxStyle
		{
			get
			{
				return this.checkBoxStyle;
			}
			set
			{
				// The change notification is raised only when the value actually changes, so
				// setting the same value does not cause redundant repaints or serialization.
				if ( value != this.checkBoxStyle )
				{
					this.checkBoxStyle = value;
					this.NotifyPropChange( PropertyID.CheckBoxStyle );
				}
			}
		}

		/// <summary>
		/// Returns true if CheckBoxStyle should be serialized.
		/// </summary>
		protected bool ShouldSerializeCheckBoxStyle()
		{
			return defaultCheckBoxStyle != this.checkBoxStyle;
		}

		/// <summary>
		/// Resets CheckBoxStyle to its default value.
		/// </summary>
		public void ResetCheckBoxStyle()
		{
			this.CheckBoxStyle = defaultCheckBoxStyle;
		}

		#endregion // CheckBoxStyle

		#region CheckBoxAlignment

		/// <summary>
		/// Returns or sets the alignment of the checkbox associated with each item.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// NOTE: This property only applies if the <see cref="CheckBoxStyle"/> is not set to <b>None</b>
		/// </para>
		/// </remarks>
		[ LocalizedDescription("LD_CheckedListSettings_P_CheckBoxAlignment") ]
		[ LocalizedCategory("LC_Appearance") ]
		public ContentAlignment CheckBoxAlignment
		{
			get
			{
				return this.checkBoxAlignment;
			}
			set
			{
				if ( value != this.checkBoxAlignment )
				{
					this.checkBoxAlignment = value;
					this.NotifyPropChange( PropertyID.CheckBoxAlignment );
				}
			}
		}

		/// <summary>
		/// Returns true if CheckBoxAlignment should be serialized.
		/// </summary>
		protected bool ShouldSerializeCheckBoxAlignment()
		{
			return defaultCheckBoxAlignment != this.checkBoxAlignment;
		}

		/// <summary>
		/// Resets CheckBoxAlignment to its default value.
		/// </summary>
		public void ResetCheckBoxAlignment()
		{
			this.CheckBoxAlignment = defaultCheckBoxAlignment;
		}

		#endregion // CheckBoxAlignment		

		#endregion // Public Properties

		#region Public Methods

		#region ShouldSerialize

		/// <summary>
		/// Returns true if any properties are set.
		/// </summary>
		/// <returns>True if any property differs from its default value.</returns>
		public override bool ShouldSerialize( )
		{
			// Any one property that differs from its default, including base properties, marks the
			// whole settings object for serialization.
			return  this.ShouldSerializeCheckBoxAlignment() ||
				this.ShouldSerializeCheckBoxStyle() ||
				base.ShouldSerialize();
		}

		#endregion // ShouldSerialize

		#region Reset

		/// <summary>
		/// Resets all properties to their default values.
		/// </summary>
		public override void Reset( )
		{
			this.ResetCheckBoxStyle();
			this.ResetCheckBoxAlignment();
			
			//	Reset base class properties too.
			base.Reset();
		}

		#endregion // Reset

		#endregion // Public Methods

		#region Internal Methods

		// Synchronizes the checked items of the list with the specified control text.
		//
		internal void SetControlTextHelper( string value )
		{
			this.SetControlTextHelper( value, true );
		}

		internal void SetControlTextHelper( string value, bool synchronizeValue )
		{
			// Passing false stores the text only, without changing which items are checked; this
			// keeps the cached text current when the text comes from the list itself.
			if ( !synchronizeValue )
			{
				this.controlText = value;
				return;
			}

			// Unchanged text skips the rebuild, so an echo of the current text leaves the value
			// alone.
			if ( value != this.controlText )
			{
				// The separator is trimmed, and each of its characters acts as a split point. For
				// example, with separator ", " the text "a, b,,A" splits on the comma into "a", "
				// b" and "A"; empty entries are dropped and the rest are trimmed.
				string listSeparator = this.ListSeparatorResolved.Trim( );
				string[] texts = value.Split( listSeparator.ToCharArray( ), StringSplitOptions.RemoveEmptyEntries );
				// Matching ignores case, so "a" and "A" collapse into one key and check a single
				// item.
				Dictionary<string, object> textsHash = new Dictionary<string, object>( StringComparer.InvariantCultureIgnoreCase );
				foreach ( string txt in texts )
				{
					string trimmed = txt.Trim( );
					if ( !textsHash.ContainsKey( trimmed ) )
						textsHash.Add( trimmed, null );
				}

				ValueListItemsCollection items = this.ultraComboEditor.Items;
				int count = texts.Length;
				int countFound = 0;
				// Values are added in item order, not in the order typed.
				List<object> checkedItemValues = new List<object>( count );
				foreach ( ValueListItem item in items )
				{
					string displayText = item.DisplayText;
					object dataValue = item.DataValue;

					// If display text is empty then use tostring of the data value.
					// 
					displayText = ! string.IsNullOrEmpty( displayText )
						? displayText
						: ( null != dataValue ? dataValue.ToString( ) : string.Empty );

					// If display text is still empty then simply skip that item.
					// 
					if ( !string.IsNullOrEmpty( displayText ) )
					{
						// A matched key is removed, so when several items share a display text
						// only the first is checked.
						if ( textsHash.ContainsKey( displayText ) )
						{
							countFound++;
							textsHash.Remove( displayText );
							checkedItemValues.Add( dataValue );
						}

						// The loop stops early once every split entry has been consumed; if
						// duplicates were collapsed, countFound never reaches count and the loop
						// scans all items.
						if ( countFound == count )
							break;
					}
				}

				// A fresh list is always assigned, so text that matches nothing produces an empty
				// list rather than null.
				this.ultraComboEditor.Value = checkedItemValues;
			}
		}



		#endregion // Internal Methods

		#region Private Methods

		private void OnValueListSubObjectPropChanged( PropChangeInfo propChange )
		{
			// If the editor itself is in edit mode don't resync the text.
			// 
			if ( this.ultraComboEditor.Editor.IsInEditMode )
				return;

			// Only a change whose root trigger is the value list's selected item index is acted
			// on; other nested property changes are ignored.
			PropChangeInfo trigger = propChange.FindTrigger( null );
			if ( null != trigger && trigger.PropId is ValueListPropIds )
			{
				ValueListPropIds valueListPropId = (ValueListPropIds)trigger.PropId;

				if ( valueListPropId == ValueListPropIds.SelectedItemIndex )
				{
					// Need to fire the value changed event first as that will cause all controlling
					// data sources and/or styles to be updated, and cause the items to be filled in
					// from the controlling source. If the text change event were to fire first, then
					// the item wouldn't be checked since the Items collection is empty.
					//
					this.ultraComboEditor.FireValueChanged( EventArgs.Empty );
					
					this.RaiseTextChanged();

					UIElement mainElement = this.ultraComboEditor.UIElement;
					if ( null != mainElement )
						mainElement.DirtyChildElements( true );
				}
			}
		}

		private void RaiseTextChanged()
		{
			ICheckedItemList checkedItemList = this.ultraComboEditor.ValueList as ICheckedItemList;
			// The text is rebuilt from the checked values using the same separator that parsing
			// uses, so the round trip stays consistent.
			string cltext = checkedItemList.GetText(checkedItemList.Value, this.ListSeparatorResolved);
			// TextChanged is raised only when the rebuilt text differs from the cached text.
			if ( !string.Equals(cltext, this.controlText) )
			{
				this.controlText = cltext;
				this.ultraComboEditor.RaiseTextChanged( );
			}
		}

		#endregion // Private Methods

		#region Base Overrides

		#region Dispose

		/// <summary>
		///Disposes of the object.
		/// </summary>
		public override void Dispose( )
		{
			// The null check makes a second Dispose call harmless, because the reference is
			// cleared below.
			if ( null != this.ultraComboEditor )
				this.ultraComboEditor.ValueList.SubObjectPropChanged -=
					new SubObjectPropChangeEventHandler( this.OnValueListSubObjectPropChanged );

			this.ultraComboEditor = null;
		}

		#endregion // Dispose

		#endregion // Base Overrides

		#region ISerializable interface implementation

		#region ~ ctor

		/// <summary>
		/// ISerializable implementation. This member supports the obfuscator infrastructure and is not intended to be 
		/// used directly from your code.
		/// </summary>
		/// <param name="info">Serialization info</param>
		/// <param name="context">Serialization context</param>
		protected CheckedListSettings( SerializationInfo info, StreamingContext context ) : base( info, context )
		{
			// Entries are matched by name, so unknown or missing names leave the current value,
			// which is the field default.
			SerializationInfoEnumerator e = info.GetEnumerator( );

			while ( e.MoveNext( ) )
			{
				SerializationEntry entry = e.Current;
				switch ( entry.Name )
				{
					case "CheckBoxStyle":
						this.checkBoxStyle = (CheckStyle)Utils.DeserializeProperty(entry, typeof(CheckStyle), this.checkBoxStyle);
						break;
					case "CheckBoxAlignment":
						this.checkBoxAlignment = (ContentAlignment)Utils.DeserializeProperty(entry, typeof(ContentAlignment), this.checkBoxAlignment);
						break;
				}
			}
			
			
			
		}

		#endregion // ~ ctor

		#region GetObjectData

		/// <summary>
		/// Implemented by ISerializable interface. This method supports the obfuscator infrastructure and is not intended to be 
		/// used directly from your code.
		/// </summary>
		/// <param name="info">Serialization info</param>
		/// <param name="context">Serialization context</param>
		[ SecurityPermission(SecurityAction.Demand, Flags=SecurityPermissionFlag.SerializationFormatter) ]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// Default values are not written, which mirrors ShouldSerialize and keeps the stored
			// data small.
			if ( this.checkBoxStyle != CheckStyle.None )	
				Utils.SerializeProperty( info, "CheckBoxStyle", this.checkBoxStyle );

			if ( this.checkBoxAlignment != ContentAlignment.MiddleLeft )	
				Utils.SerializeProperty( info, "CheckBoxAlignment", this.checkBoxAlignment );
			
			
			base.GetObjectData( info, context );
		}
		#endregion //GetObjectData

		#endregion
	}
}
