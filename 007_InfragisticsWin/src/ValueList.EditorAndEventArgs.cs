namespace Infragistics.Win
{
    using Infragistics;
    using Infragistics.Shared;

    using System;

    using System.Windows.Forms.Design;
    using System.ComponentModel.Design;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Windows.Forms;
    using Infragistics.Win.Design;
    using System.ComponentModel;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Collections.Generic;

    #region IValueListTypeConverter class

    /// <summary>
    /// Converts an object of type <see cref="IValueList"/> (<see cref="ValueList"/>, <see cref="ValueList"/>) to other types.
    /// </summary>
    public sealed class IValueListTypeConverter : TypeConverter
	{
		/// <summary>
		/// Gets a value that indicates whether this <see cref="IValueListTypeConverter"/> can convert the specified object to the specified type.
		/// </summary>
		/// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
		/// <param name="destinationType">A <see cref="System.Type"/> that represents the type you want to convert from.</param>
		/// <returns><b>True</b> if <paramref name="destinationType"/> is <b>string</b>; otherwise returns the result of calling <b>CanConvertTo</b> on the base class.</returns>
		public override bool CanConvertTo(
			ITypeDescriptorContext context,
			Type destinationType)
		{
			if (destinationType == typeof(string))
				return true;

			return base.CanConvertTo(context, destinationType);
		}

		/// <summary>
        /// Converts an object of type <see cref="IValueList"/> (<see cref="ValueList"/>, <see cref="ValuePresenter"/>) to another type.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
        /// <param name="culture">A <see cref="System.Globalization.CultureInfo"/> that specifies the culture to represent this object in.</param>
        /// <param name="value">The <see cref="IValueList"/> object to convert.</param>
        /// <param name="destinationType">A <see cref="System.Type"/> that represents the type to convert this object to.</param>
        /// <returns>If <paramref name="destinationType"/> is of type <b>string</b> then the <i>description</i> of the <see cref="ValueList"/> is returned; otherwise, the result of the base class conversion.</returns>
        public override object ConvertTo(
			ITypeDescriptorContext context,
			System.Globalization.CultureInfo culture,
			object value, 
			Type destinationType )
		{
			// The argument check runs before any conversion, so a null destinationType throws even
			// when value is null.
			if ( null == destinationType )
				throw new ArgumentNullException( SR.GetString("LE_ArgumentNullException_173") );

			if (destinationType == typeof(string))
			{
				// The null text here matches the empty entry's text in ValueListEditor.
				if (value == null)
					return SR.GetString("ValueListNull");

				if (value is ValueList)
				{
					ValueList list = (ValueList)value;
					return  list.ToString();
				}

				// A Control is represented by its name.
				if (value is Control)
					return ((Control)value).Name;
					
				return value.ToString();
			}

			return base.ConvertTo( context, culture, value, destinationType );
		}
    }

    #endregion // IValueListTypeConverter class

	#region ValueListEditor
	/// <summary>
	/// Provides a user interface for selecting an <see cref="IValueList"/>
	/// </summary>
	[ComVisible( false )]
	public class ValueListEditor 
		: System.Drawing.Design.UITypeEditor
	{
        /// <summary>
        /// The service is kept in a field so that OnListClick can close the drop-down that
        /// EditValue opened.
        /// </summary>
        private IWindowsFormsEditorService    edSvc;

        /// <summary>
        /// Gets the style of the <see cref="ValueListEditor"/> (DropDown).
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
        /// <returns><see cref="System.Drawing.Design.UITypeEditorEditStyle.DropDown"/></returns>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        /// <summary>
        /// Opens a drop-down UI that displays a list of the selectable <see cref="ValueList"/> objects that can be applied to an instance of <see cref="ValuePresenter"/>.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
        /// <param name="provider">An <see cref="IServiceProvider"/> that the editor running this dialog should use to communicate with the UI designer.</param>
        /// <param name="value">An instance of <see cref="ValueList"/>.</param>
        /// <returns>The <see cref="ValueList"/> of the <see cref="ValuePresenter"/>.</returns>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
            if (context!=null && context.Instance!=null && provider!=null)
			{
                edSvc = (IWindowsFormsEditorService) provider.GetService(typeof(IWindowsFormsEditorService));
                if (edSvc!=null)
				{
                    IValueListOwner owner = context.Instance as IValueListOwner;
					IValueListsCollectionProvider alternateProvider = context.Instance as IValueListsCollectionProvider;

					// The value comes back unchanged unless the owner has a control and a
					// ValueLists collection, or the alternate provider has a control. Because of
					// this check, the else branch further down only runs when alternateProvider
					// and its Control are non-null.
					if (owner == null || owner.Control == null || null == owner.ValueLists)
					{
						if (alternateProvider == null || alternateProvider.Control == null)
							return value;
					}

					string valueListKey;

					if (value is IValueList)
					{
						// The key is the same converter text that ValueListData uses for its
						// display string, so FindDefaultItem can match the current value by
						// comparing strings. A null or non-IValueList value gets an empty key,
						// which selects no item, not even the trailing "none" entry.
						valueListKey = TypeDescriptor.GetConverter(typeof(IValueList)).ConvertTo(
										value, 
										typeof(string)) as string;
					}
					else
						valueListKey = string.Empty;
                    DropDownListBox listBox = null;

                    // Retrieve the design host.
                    System.ComponentModel.Design.IDesignerHost dHost =
                        (System.ComponentModel.Design.IDesignerHost)provider.GetService(
                        typeof(System.ComponentModel.Design.IDesignerHost));

                    Control rootControl;

                    // The designer host's root component is preferred as the form to scan. Outside
                    // a designer, the top-level control of whichever source is available is used
                    // instead.
                    if (dHost != null)
                        rootControl = dHost.RootComponent as Control;

                    else if (owner != null && owner.Control != null)
                        rootControl = GetTopLevelControl(owner.Control);

                    else if (alternateProvider != null && alternateProvider.Control != null)
                        rootControl = GetTopLevelControl(alternateProvider.Control);
                    else	// Should never get here
                        rootControl = null;


					    // The owner's collection takes precedence. The alternate provider is used
					    // only when the owner cannot supply both a control and value lists.
					    if ( owner != null && owner.Control != null && null != owner.ValueLists )
					    {
						    listBox = CreateListBox( 
											    owner.Control, 
											    owner.ValueLists, 
											    valueListKey, 
											    rootControl);
					    }
					    else
					    {
                            listBox = CreateListBox(alternateProvider.Control,
                                                    alternateProvider.ValueLists,
                                                    valueListKey, rootControl);
					    }

                    // This blocks until the drop-down closes, either through OnListClick or by the
                    // user dismissing it.
                    edSvc.DropDownControl(listBox);

                    // Make sure there is a selected item and that it was actually
                    // clicked (we don't want a cancelled drop down to change the selection)
                    //
                    if (listBox.SelectedItem!=null && listBox.WasItemClicked)
                    {
                        // The trailing empty entry carries a null Value, so picking it sets the
                        // property to null.
                        ValueListData data = listBox.SelectedItem as ValueListData;

                        if (data != null)
                            value = data.Value;
					}
				}
			}
			return value;
		}

        /// <summary>
        /// This returns null when the caller lacks permission to walk up to the top-level control.
        /// GetValueListItems then skips the form scan and offers only the owner's lists plus the
        /// empty entry.
        /// </summary>
        private static Control GetTopLevelControl(Control control)
        {
            try
            {
                return control.TopLevelControl;
            }
            catch (System.Security.SecurityException)
            {
                // may not have suffcicient security
                return null;
            }
        }

        /// <summary>
        /// This builds the drop-down from the collected items and preselects the one whose text
        /// equals valueListKey. If nothing matches, the list opens with no preselection.
        /// </summary>
        private DropDownListBox CreateListBox(Control ctrl, ValueListsCollection valueLists,
                                              string valueListKey, Control rootControl)
		{
			DropDownListBox lb = null;

			ValueListEditor.ValueListData[] items = this.GetValueListItems(ctrl, valueLists, rootControl);

			ValueListEditor.ValueListData listOut = FindDefaultItem(items, valueListKey);
			
			
			lb = new DropDownListBox(items, listOut );

			lb.Click += new EventHandler(this.OnListClick);
			return lb;
		}
        /// <summary>
        /// This returns the first item whose display text equals the key, so two lists with the
        /// same text resolve to the earlier one. It returns null for a null or empty key or an
        /// empty item array.
        /// </summary>
        private static ValueListEditor.ValueListData FindDefaultItem(ValueListEditor.ValueListData[] items, string valueListKey)
		{
            if (items == null || items.Length == 0 ||
                valueListKey == null || valueListKey.Length == 0)
				return null;
			
			for (int i = 0; i < items.Length; i++)
			{
                if (valueListKey.Equals(items[i].ToString()))
					return items[i];
			}		
			return null;
		}
		/// <summary>
		/// The order of items is: the lists from the collection, then IValueList controls found on
		/// the form, then one empty entry. For example, two owned lists and one list control on the
		/// form give four items.
		/// </summary>
		private ValueListEditor.ValueListData[] GetValueListItems( Control ctrl, ValueListsCollection valueLists, Control rootControl )
		{
            List<ValueListEditor.ValueListData> items = new List<ValueListEditor.ValueListData>(6);

            if (valueLists != null)
			{
                // The enumerator is disposed in the finally block if it implements IDisposable,
                // even when enumeration throws partway through.
                ValueListEnumerator enumerator = valueLists.GetEnumerator();

                try
                {
                    while ( enumerator.MoveNext() )
                    {
                        ValueList valueList = enumerator.Current;

                        items.Add(new ValueListEditor.ValueListData(valueList));
                    }
                }
                finally
                {
                    IDisposable disposable = enumerator as IDisposable;

                    if (null != disposable)
                        disposable.Dispose();
                }
			}

			// now get all the valuelists on the form
			// hosting ctrl
			try
			{
				// Any exception raised while walking the form's controls is swallowed. Items
				// already gathered are kept, and the empty entry is still appended.
				if ( null != rootControl )
					CheckControlsCollection( items, rootControl.Controls );
			}
			catch( Exception )
			{
			}
		
			// add an empty list item at the end
			//
			items.Add(new ValueListEditor.ValueListData(null));

			return items.ToArray();
		}
        /// <summary>
        /// This recursively collects IValueList controls. A control that qualifies is added and its
        /// children are not searched. A control that does not qualify has its own Controls searched
        /// instead.
        /// </summary>
        private void CheckControlsCollection(List<ValueListEditor.ValueListData> items, Control.ControlCollection controls)
		{
			if (controls == null )
				return;

			foreach (Control control in controls)
			{
				bool isValueList = control is IValueList;
				if ( isValueList )
				{
					// A ValueListBindableAttribute on the control's type decides
					// whether it may be offered in the list.
					//
					ValueList.ValueListBindableAttribute attr = null;
					// Inherited attributes are included. The first ValueListBindableAttribute
					// found decides the result. A type with no such attribute keeps the default of
					// being offered.
					object[] attArray = control.GetType().GetCustomAttributes(true);
					if ( null != attArray )
					{
						for (int i=0;i<attArray.Length;i++)
						{        
							attr = attArray[i] as ValueList.ValueListBindableAttribute;
							if ( null != attr)
							{
								isValueList = attr.Bindable;
								break;
							}
						}

					}
				}
			
				if ( isValueList )
				{
					items.Add(new ValueListEditor.ValueListData((IValueList)control));
				}
				else
					this.CheckControlsCollection(items, control.Controls);
			}
		}
		/// <summary>
		/// A click closes the drop-down. WasItemClicked then distinguishes this from a cancelled
		/// drop-down, so only a click changes the value.
		/// </summary>
		private void OnListClick(object sender, EventArgs e)
		{
			if (edSvc != null)
				edSvc.CloseDropDown();
		}

        /// <summary>
        /// This wraps one IValueList for display in the drop-down. A null list stands for "no value
        /// list" and shows the same text the converter gives for null.
        /// </summary>
        private class ValueListData
        {
            private IValueList		valueList;
            private string			displayString;

            public ValueListData(IValueList valueList)
            {
                this.valueList = valueList;

                if (valueList == null)
                {
                    this.displayString = SR.GetString("ValueListNull");
                    return;
                }

                // Using the converter keeps list entries consistent with how the property grid
                // shows the current value, including a Control's Name.
                this.displayString = TypeDescriptor.GetConverter(typeof(IValueList)).ConvertTo(
                                        valueList, 
                                        typeof(string)) as string;
            }

            public IValueList Value
            { 
                get { return this.valueList; }
            }

            override public string ToString()
            {
                return this.displayString;
            }
        } // end class ValueListData
	} 
	#endregion // ValueListEditor

	#region DrawValueListItemEventArgs Class

	/// <summary>
	/// Event arguments for the <see cref="ValueListDropDown.BeforeDrawItem"/> event.
	/// </summary>
	public class DrawValueListItemEventArgs : System.EventArgs
	{
		private AppearanceData                          resolvedAppearance;
		private System.Windows.Forms.DrawItemEventArgs  drawItemEventArgs;
		private ValueListItem                           valueListItem;
		private UIElementDrawParams                     drawParams;
		/// <summary>
		/// Default drawing happens unless a handler sets this to false.
		/// </summary>
		private bool                                    doDefaultDrawing = true;

		private Rectangle textAndImageAreaBounds = System.Drawing.Rectangle.Empty;
		private Rectangle checkBoxBounds = System.Drawing.Rectangle.Empty;

		/// <summary>
		/// Initializes a new instance of the <see cref="DrawValueListItemEventArgs"/> class.
		/// </summary>
		/// <param name="drawItemEventArgs">A <see cref="System.Windows.Forms.DrawItemEventArgs"/> that contains the persisted properties of the object being drawn.</param>
		/// <param name="valueListItem">The <see cref="ValueListItem"/> whose appearance is being affected.</param>
		/// <param name="resolvedAppearance">The <see cref="Appearance"/> of the <see cref="ValueListItem"/>.</param>
		/// <param name="drawParams">Palette colors and methods.</param>
		public DrawValueListItemEventArgs(
			System.Windows.Forms.DrawItemEventArgs      drawItemEventArgs, 
			ValueListItem                               valueListItem,
			AppearanceData                              resolvedAppearance,
			ref UIElementDrawParams                     drawParams)
		{
			this.drawItemEventArgs  = drawItemEventArgs;
			this.valueListItem      = valueListItem;
			this.resolvedAppearance = resolvedAppearance;
			this.drawParams         = drawParams;
		}

		/// <summary>
		/// When true (default) draws the item using the settings of the drawing itself. Specify false to avoid default drawing behavior and write your own code to control the drawing of the item.
		/// </summary>
		public bool DoDefaultDrawing
		{
			get { return this.doDefaultDrawing; }
			set { this.doDefaultDrawing = value; }
		}
		
		/// <summary>
		/// Returns a copy of the item's resolved <see cref="Appearance"/>. They may be modified to provide a customized appearance for the item. ‘Important: Use the drawParams object for interacting with the current ColorScheme object.
		/// </summary>
		public AppearanceData ResolvedAppearance	
		{
			get { return this.resolvedAppearance; }
			// The setter lets a handler replace the appearance used for this item's drawing.
			set { this.resolvedAppearance = value;}
		}
		
        /// <summary>
        /// Returns a <see cref="DrawItemEventArgs"/> object that encapsulates the maintained state information and drawn graphics.
        /// </summary>
        public System.Windows.Forms.DrawItemEventArgs DrawItemEventArgs
		{
			get { return this.drawItemEventArgs; }
		}

		/// <summary>
		/// Returns the <see cref="ValueListItem"/> being drawn.
		/// </summary>
		public ValueListItem ValueListItem
		{
			get { return this.valueListItem;}
		}

		/// <summary>
		/// Returns the Rectangular area within which the text and image will be drawn.
		/// </summary>
		public System.Drawing.Rectangle TextAndImageAreaBounds
		{
			get 
			{ 
				// An explicitly set area takes precedence. While it is empty, the full item bounds
				// from the draw arguments are returned. If those arguments are null, the empty
				// rectangle is returned.
				if ( !this.textAndImageAreaBounds.IsEmpty ||
					 this.drawItemEventArgs == null )
					return this.textAndImageAreaBounds;

				return this.drawItemEventArgs.Bounds;
			}
            // The setter is internal, so handlers can read the area but only the drawing code
            // inside the assembly sets it.
            internal set
			{
				this.textAndImageAreaBounds = value;
			}
		}

		/// <summary>
		/// Returns the Rectangular area within which the check box will be drawn.
		/// </summary>
		public System.Drawing.Rectangle CheckBoxBounds
		{
			get { return this.checkBoxBounds;}
            // This stays Rectangle.Empty unless the drawing code inside the assembly sets it.
            internal set { this.checkBoxBounds = value; }			
		}

		/// <summary>
		/// Returns UIElement draw params.
		/// </summary>
		public UIElementDrawParams DrawParams
		{
			get { return this.drawParams; }			
		}
	}
	#endregion
	
	#region ValueListChangedEventArgs Class

	/// <summary>
	/// Provides information when a <see cref="ValueList"/> has changed
	/// </summary>		
	public class ValueListChangedEventArgs : System.EventArgs
	{
		private ValueListChangeType	changeType;
		private ValueListItem		valueListItem;

		/// <summary>
		/// Initializes a new instance of the <see cref="ValueListChangedEventArgs"/> class.
		/// </summary>
		public ValueListChangedEventArgs()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ValueListChangedEventArgs"/> class.
		/// </summary>
		/// <param name="changeType">The <see cref="ValueListChangeType"/> of the change.</param>
		/// <param name="valueListItem">The <see cref="ValueListItem"/> that has change.</param>
		public ValueListChangedEventArgs( ValueListChangeType changeType, ValueListItem valueListItem )
		{
			this.changeType		= changeType;
			this.valueListItem	= valueListItem;
		}

		/// <summary>
		/// Gets the ValueList's reason for firing this event.
		/// </summary>
		public ValueListChangeType ChangeType
		{
			get{ return this.changeType; }
		}

		/// <summary>
		/// Gets the ValueList item that has changed.
		/// </summary>
		public ValueListItem ValueListItem
		{
			get{ return this.valueListItem; }
		}
	}
	#endregion ValueListChangedEventArgs Class

	#region MeasureValueListItemEventArgs Class

    /// <summary>
    /// Provides information when a <see cref="ValueListItem"/> is being measured.
    /// </summary>
    public class MeasureValueListItemEventArgs : System.EventArgs
	{
		private AppearanceData                              resolvedAppearance;
        private System.Windows.Forms.MeasureItemEventArgs   measureItemEventArgs;
		private ValueListItem                               valueListItem;
		/// <summary>
		/// Default measuring happens unless a handler sets this to false.
		/// </summary>
		private bool                                        doDefaultMeasuring = true;

		/// <summary>
		/// Initializes a new instance of <see cref="MeasureValueListItemEventArgs"/>.
		/// </summary>
		/// <param name="measureItemEventArgs">A <see cref="MeasureItemEventArgs"/> that contains the persisted properties of the object being measured.</param>
		/// <param name="valueListItem">The <see cref="ValueListItem"/> whose appearance is being affected.</param>
		/// <param name="resolvedAppearance">The <see cref="Appearance"/> of the <see cref="ValueListItem"/>.</param>
		public MeasureValueListItemEventArgs(
            System.Windows.Forms.MeasureItemEventArgs   measureItemEventArgs, 
			ValueListItem                               valueListItem,
			AppearanceData                              resolvedAppearance)
		{
			this.measureItemEventArgs   = measureItemEventArgs;
			this.valueListItem          = valueListItem;
			this.resolvedAppearance     = resolvedAppearance;
		}

		/// <summary>
		/// When true (default) measures the item using the settings of the measuring item itself. Specify false to avoid default measuring behavior and write your own code to control the measuring of the item.
		/// </summary>
		public bool DoDefaultMeasuring
		{
			get { return this.doDefaultMeasuring; }
			set { this.doDefaultMeasuring = value; }
		}
		
		/// <summary>
		/// Returns a copy of the item's resolved <see cref="Appearance"/>. They may be modified to provide a customized appearance for the item.
		/// </summary>
		public	AppearanceData	ResolvedAppearance	
		{
			get { return this.resolvedAppearance; }									
		}
		
        /// <summary>
        /// Returns a <see cref="MeasureItemEventArgs"/> object that encapsulates the maintained state information and sizing dimensions.
        /// </summary>
        public System.Windows.Forms.MeasureItemEventArgs MeasureItemEventArgs
		{
			get { return this.measureItemEventArgs; }			
		}

		/// <summary>
		/// Returns the <see cref="ValueListItem"/> getting sized.
		/// </summary>
		public ValueListItem ValueListItem
		{
			get { return this.valueListItem; }			
		}
	}
	#endregion
}
