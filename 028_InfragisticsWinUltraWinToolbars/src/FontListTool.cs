#region Using directives

using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;
using System.Security;
using System.Security.Permissions;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;

using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinToolTip;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.AppStyling;

#endregion // Using directives

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// A combobox tool that displays available fonts.
    /// </summary>
    /// <remarks>
    /// <p class="body">This tool displays a combo box that allows for the selecting of a font to be applied to 
    /// the target control. The fonts that were used most recently are maintained in the <see cref="MruItems"/> collection.</p>
    /// </remarks>
    [Serializable()]
    [TypeConverter( typeof( FontListTool.FontListToolConverter ) )]    
    public class FontListTool : ComboBoxTool, System.Runtime.Serialization.ISerializable
    {
        /// <summary>
        /// Holds the tool state that lives once per root tool and is shared by every instance of
        /// it, which for now is only the MRU collection.
        /// </summary>
        private class FontListToolExtraSharedProps : SubObjectBase
        {
            /// <summary>
            /// The tool whose sub-object change handler is hooked to the collection. The
            /// ExtraSharedProps getter passes the root tool here when there is one, so
            /// notifications reach the root.
            /// </summary>
            private FontListTool owningTool;
            #region Member Variables
    
            /// <summary>
            /// Left null until first read. Initialize assigns it directly so that a deserialized
            /// collection can replace the lazy one.
            /// </summary>
            internal FontListMruItemsCollection mruItems;
    
            #endregion // Member Variables
            /// <summary>
            /// The owner has to be known before the collection is created, because the collection
            /// is built with it and hooks the owner's handler.
            /// </summary>
            internal FontListToolExtraSharedProps(FontListTool owningTool)        
            {
                this.owningTool = owningTool;
            }
    
            #region Properties (Internal)
            /// <summary>
            /// Creates the collection on first access and hooks it to the owning tool. A read never
            /// returns null.
            /// </summary>
            internal FontListMruItemsCollection MruItems
            {
                get
                {
                    // The handler is hooked only here, when the collection is created. Assigning
                    // the field directly (as Initialize does) has to hook it separately.
                    if (this.mruItems == null)
                    {
                        this.mruItems = new FontListMruItemsCollection(owningTool);
                        mruItems.SubObjectPropChanged += owningTool.GetSubObjectPropChangeHandler();
                    }
    
                    return this.mruItems;
                }
            }
    
            #endregion // Properties (Internal)
    
            #region OnDispose
    
            /// <summary>
            /// Invoked when this object is being disposed.
            /// </summary>
            protected override void OnDispose()
            {
                // This unhooks this object's own SubObjectPropChangeHandler, while the getter
                // hooks the owning tool's handler. Both are left as they are.
                if (null != this.mruItems)
                {
                    this.mruItems.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                    this.mruItems.Dispose();
                    // The field is nulled so that a read after disposal builds a new collection
                    // instead of returning the disposed one.
                    this.mruItems = null;
                }
    
                base.OnDispose();
            }
            #endregion // OnDispose
        }

        #region Member Variables

        // serialized member which will get copied into the extra shared props and 
        // set to null when the tool is hooked up after deserialization.
        //
        private FontListMruItemsCollection serializedMruItems = null;

        #endregion // Member Variables

        #region Constructor(s)

        /// <summary>
        /// Initializes a new <b>FontListTool</b>
        /// </summary>
		/// <param name="key">The key for the tool.</param>
		/// <remarks>
		/// <p class="body">The key for a tool must be unique in a given <b>ToolsCollection</b>, otherwise an exception will be thrown.</p>
		/// </remarks>
        public FontListTool(string key) : base(key) {}

		/// <summary>
		/// Used during deserialization to initialize the FontListTool's state.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
        protected FontListTool(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // The entries are enumerated instead of fetched with GetValue, so a stream with no
            // "MruItems" entry simply leaves the field null and raises no exception.
            SerializationInfoEnumerator sie = info.GetEnumerator();
            while (sie.MoveNext())
            {
                SerializationEntry entry = sie.Current;
                string n = entry.Name;

                switch (n)
                {
                    case "MruItems":
                        // The data is parked here because the shared props cannot be reached until
                        // the tool is attached to a collection. Initialize moves it later.
                        this.serializedMruItems = (FontListMruItemsCollection)Utils.DeserializeProperty(entry, typeof(FontListMruItemsCollection), null);
                        break;
                }
            }
        }

        #endregion Constructor(s)

        #region IUltraSerializable Members

        /// <summary>
        /// The explicit interface implementation only forwards to the protected virtual
        /// GetObjectData, so that subclasses take part through the override chain.
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            this.GetObjectData(info, context);
        }

        #endregion IUltraSerializable Members

        #region MruItems

		/// <summary>
		/// Returns the collection of <b>FontListMruItem</b> objects which maintains information about the mru items for this tool.
		/// </summary>
		/// <remarks>
		/// <p class="body">Each <b>FontListTool</b> maintains a collection of <b>FontListMruItem</b> objects, which describe the mru items for the tool. This collection is empty by default. Each item represents an item that will appear in the mru list of the tool.</p>
		/// </remarks>
        [LocalizedDescription("LD_FontListTool_P_MruItems")]
        [LocalizedCategory("LC_Data")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Browsable(false)]
        public FontListMruItemsCollection MruItems
        {
            // This goes through the shared props, so every instance of the same root tool sees the
            // same collection.
            get { return this.ExtraSharedProps.MruItems; }
        }

		/// <summary>
		/// Used to determine whether to serialize this object's MruItems property.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeMruItems()
        {
            // Only the root tool writes MRU items, which keeps the shared list from being stored
            // once for each instance. Reading MruItems creates an empty collection when needed, so
            // the null test never fails.
            if (this.IsRootTool && this.MruItems != null && this.MruItems.Count > 0)
                return true;

            return false;
        }

		/// <summary>
		/// Resets the object's MruItems property to its default value. 
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetMruItems()
        {
            // Clearing the shared collection empties the MRU list for every instance that shares
            // it.
            this.MruItems.Clear();
        }
        #endregion MruItems
        
        #region ValueList

        /// <summary>
        /// ValueList that defines the combo items
        /// </summary>
        /// <value>A <see cref="Infragistics.Win.ValueList"/> containing value-display item pairs associated with the tool.</value>
        /// <remarks>
        /// <p class="body">This property value is read-only and is provided through the Editor property.</p>
        /// </remarks>
        /// <seealso cref="ComboBoxTool.ValueList"/>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public override Infragistics.Win.ValueList ValueList
        {
            get
            {
                // The list always comes from the editor. When there is no toolbars manager, or the
                // editor is not a FontNameEditor, the result is null.
                FontNameEditor fontEditor = this.Editor as FontNameEditor;
                if (fontEditor != null)
                    return fontEditor.ValueList as Infragistics.Win.ValueList;
                return null;
            }
            set
            {
				// Any assignment throws, including one made by the designer or by a copy from a
				// base ComboBoxTool, so the property can only be read.
				throw new Exception( SR.GetString("FontListTool_Exception_CannotSetValueList") );
            }
        }
        
        /// <summary>
        /// Returns true if value list has changed from its original setting.
        /// </summary>
        /// <returns>False</returns>
        protected bool ShouldSerializeValueList()
        {
            // The list is built by the editor, so there is never anything to persist.
            return false;
        }
        
        /// <summary>
        /// Resets the <see cref="Infragistics.Win.UltraWinToolbars.FontListTool.ValueList"/> back to the default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetValueList()
        {
        }

        #endregion // ValueList
        
        #region CloneValueListItems

        /// <summary>
        /// Indicates whether the items of the ValueList should be cloned.
        /// </summary>
        protected internal override bool CloneValueListItems
        {
            // The items are used directly rather than copied when the base builds its value list.
            get { return false; }
        }
        #endregion
        
        #region DefaultDropDownStyle

        /// <summary>
        /// Gets the default DropDownStyle value for the combo.
        /// </summary>
        protected internal override Infragistics.Win.DropDownStyle DefaultDropDownStyle
        {
            get { return Infragistics.Win.DropDownStyle.DropDown; }
        }
        #endregion DefaultDropDownStyle

        #region Editor

        /// <summary>
        /// Gets the FontNameEditor
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// An editor provides the functionality bound to a specific control in an area. For example,
        /// an Editor defines the combo's valuelist, whether the combo is readonly or editable as well
        /// as the gridline style used when a dropdown is displayed.
        /// </p>
        /// </remarks>
        protected internal override Infragistics.Win.EmbeddableEditorBase Editor
        {
            get
            {
                // The editor comes from the manager, so it is shared by every font list on that
                // manager.
                UltraToolbarsManager tm = this.ToolbarsManager;

                if (tm == null)
                    return null;
                
                // When merged into an MDI parent, the parent's editor is used so that merged tools
                // show the same font list.
                if (null != tm.MdiParentManagerInternal && tm.IsMdiMerged)
                    return tm.MdiParentManagerInternal.FontEditor;

                return tm.FontEditor;
            }
        }

        #endregion // Editor
        
        #region EditType

        /// <summary>
        /// Gets the type of the edit value (which is always string).
        /// </summary>
        protected internal override Type EditType    { get { return typeof( string ); } }
        #endregion EditType

        /// <summary>
        /// Indicates whether AutoComplete property should have a default value of true.
        /// </summary>
        protected internal override bool AutoCompleteDefaultValue
        {
            get 
            {
                return true; 
            }
        }

        #region Reset

        /// <summary>
        /// Resets all of the properties on this object that would get serialized to their
        /// default values.
        /// </summary>
        /// <remarks>
        /// <para class="body">When invoked, this method will reset all properties that would be seralized with the tool back to 
        /// their default values, including the <see cref="MruItems"/> of the root tool.</para>
        /// </remarks>
        public override void Reset()
        {
            // Only the root owns the shared MRU list, so resetting an instance leaves the other
            // instances' list alone.
            if (this.IsRootTool)
                this.ResetMruItems();

            base.Reset();
        }

        #endregion Reset
        #region Clone

        /// <summary>
        /// Creates a copy of the object auto-generating a unique key.
        /// </summary>
        /// <returns>The tool that can be added to the ToolbarsManager.Tools collection.</returns>
        /// <remarks>
        /// <p class="body">This is useful if you want to add the same tool to more than one toolbar or 
        /// menu. By setting the properties of the tool object prior to cloning it, you 
        /// can create variations of existing tools on the fly.
        /// </p>
        /// </remarks>	
        protected internal override ToolBase Clone(bool cloneNewInstance)
        {
            // create a new instance
            //
            FontListTool source = new FontListTool(this.Key);

            // initialize it from ourselves
            //
            source.InitializeFrom(this, cloneNewInstance);

            return source;
        }
        #endregion Clone



        #region GetObjectData

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        protected override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            // MruItems
            //
            if (this.ShouldSerializeMruItems())
                Utils.SerializeProperty(info, "MruItems", this.MruItems);
        }
        #endregion

        #region GetRibbonToolUIElement

        /// <summary>
        /// Returns a ribbon tool ui element given a parent element and a previous element that may cause a new tool ui element to be created.
        /// </summary>
        /// <param name="tool">The tool for which an element is to be created/reused.</param>
        /// <param name="parentElement">The parent element</param>
        /// <param name="previousElement">The tool ui element that may be reused.</param>
        /// <param name="drawAsActive">If true, draw the tool as if it is active.</param>
        /// <param name="drawAsPressed">If true, draw the tool as if it is pressed.</param>
        /// <returns></returns>
		/// <remarks>
		/// <para class="body">
		/// <b>Note</b> You may not call this method at any time. It is called internally during 
		/// initialization of the managed objects instances as well as during invocation of the 
		/// <see cref="UltraToolbarBase.InitElementsRecursive()"/> method.
		/// </para>
		/// </remarks>
        protected internal override UIElement GetRibbonToolUIElement(ToolBase tool, UIElement parentElement, UIElement previousElement, bool drawAsActive, bool drawAsPressed)
        {
            // Ribbon and horizontal toolbars share one element builder, so they get the same
            // element type.
            return FontListTool.GetToolUIElement(tool, parentElement, previousElement, drawAsActive, drawAsPressed);
        }

        /// <summary>
        /// Returns the type of ui element associated with this ribbon tool.
        /// </summary>
        /// <returns></returns>
        protected internal override Type GetRibbonToolUIElementType()
        {
            return typeof(FontListToolUIElement);
        }

        #endregion //GetRibbonToolUIElement

        #region GetToolbarUIElement

        /// <summary>
        /// Returns a toolbar ui element given a parent element and a previous element that may cause a new tool ui element to be created.
        /// </summary>
        /// <param name="tool">The tool for which an element is to be created/reused.</param>
        /// <param name="parentElement">The parent element</param>
        /// <param name="previousElement">The tool ui element that may be reused.</param>
        /// <param name="drawAsActive">If true, draw the tool as if it is active.</param>
        /// <param name="drawAsPressed">If true, draw the tool as if it is pressed.</param>
        /// <returns></returns>
		/// <remarks>
		/// <para class="body">
		/// <b>Note</b> You may not call this method at any time. It is called internally during 
		/// initialization of the managed objects instances as well as during invocation of the 
		/// <see cref="UltraToolbarBase.InitElementsRecursive()"/> method.
		/// </para>
		/// </remarks>
        protected internal override UIElement GetToolbarUIElement(ToolBase tool, UIElement parentElement, UIElement previousElement, bool drawAsActive, bool drawAsPressed)
        {
            // A vertical toolbar cannot host a combo, so the tool is drawn as a button. This must
            // match GetToolbarUIElementType.
            if ( this.IsVertical )
                return this.GetToolbarButtonUIElement(tool, parentElement, previousElement, drawAsActive, drawAsPressed);

            UltraToolbarBase t = this.OwningToolbarInternal;

            // A horizontal element needs an owning toolbar, so calling this without one is a usage
            // error.
            if ( null == t )
                throw new System.InvalidOperationException( SR.GetString("LE_V2_Exception_1") );

            return FontListTool.GetToolUIElement(tool, parentElement, previousElement, drawAsActive, drawAsPressed);
        }

        #region GetToolUIElement

        /// <summary>
        /// Common method to return a tool ui element for either toolbars or ribbon, position being vertical or horizontal.
        /// </summary>
        /// <param name="tool">The tool for which to retrieve a ui element.</param>
        /// <param name="parentElement">The parent ui element if the element needs to be created.</param>
        /// <param name="previousElement">The previous element which will be used if it is the correct type, parent, etc.</param>
        /// <param name="drawAsActive">True to draw the element as active.</param>
        /// <param name="drawAsPressed">True to draw the element as pressed.</param>
        /// <returns></returns>
        private static UIElement GetToolUIElement(ToolBase tool, UIElement parentElement, UIElement previousElement, bool drawAsActive, bool drawAsPressed)
        {
            FontListToolUIElement element = null;

            // The exact type is compared, so an element of a derived type is never reused.
            if (null != previousElement && previousElement.GetType() == typeof(FontListToolUIElement))
                element = previousElement as FontListToolUIElement;
            // Reusing an element that has a different parent would reattach it to the wrong tree,
            // so a new one is built.
            if (element == null || element.Parent != parentElement)
            {
                element = new FontListToolUIElement(parentElement, tool);
            }
            else
                element.InitializeElement(tool);

            return element;

        }

        #endregion //GetToolUIElement

        /// <summary>
        /// Used to return the type of tool user interface element to use when calling the GetUIElement method.
        /// </summary>
        /// <returns>Type of tool ui element to create if a new ui element is required.</returns>
        /// <remarks>
		/// <para class="body">
		/// <b>Note</b> You may not call this method at any time. It is called internally during 
		/// initialization of the managed objects instances as well as during invocation of the 
		/// <see cref="UltraToolbarBase.InitElementsRecursive()"/> method.
		/// </para>
		/// </remarks>
        protected internal override Type GetToolbarUIElementType()
        {
            // This must agree with GetToolbarUIElement, or the element that gets reused will not
            // match the one expected.
            if (this.IsVertical)
                return typeof(ButtonToolUIElement);

            return typeof(FontListToolUIElement);
        }

        #endregion //GetToolbarUIElement

        #region Initialize
    
        /// <summary>
        /// Initializes the tool after it has been parsed from the layout file.
        /// </summary>
        /// <param name="parentCollection">The tools collection that is now hosting the deserialized tool.</param>
        /// <remarks>
		/// <para class="body">
		/// <b>Note</b> You may not call this method at any time. It is called internally during 
		/// initialization of the managed objects instances as well as during invocation of the 
		/// <see cref="UltraToolbarBase.InitElementsRecursive()"/> method.
		/// </para>
		/// </remarks>
        protected internal override void Initialize(ToolsCollectionBase parentCollection)
        {
            // The base hooks up the shared props first. Reading ExtraSharedProps before that would
            // create them against the wrong root.
            base.Initialize(parentCollection);
    
            // now that we have hooked-up the tool, we have to copy the
            // deserialized data into our extra shared props object.
            //
            if ( null != this.serializedMruItems )
            {
                this.ExtraSharedProps.mruItems = this.serializedMruItems;
                // Assigning the field skips the hookup done by the lazy getter, so the handler is
                // attached here instead.
                this.ExtraSharedProps.mruItems.SubObjectPropChanged += SubObjectPropChangeHandler;

                // The field is cleared so that a second Initialize call does not attach the same
                // collection again and subscribe twice.
                this.serializedMruItems = null;
            }
        }
    
        #endregion Initialize
    
        #region InitializeFrom(ToolBase sourceTool, 
    
        /// <summary>
        /// Copies the properties of the specified tool to this instance.
        /// </summary>
        /// <param name="sourceTool">The tool whose properties are to be copied to this instance.</param>
		/// <param name="cloneNewInstance">True if the source tool should be cloned from an existing tool such as when a tool is cloned.</param>
        /// <remarks>
		/// <para class="body">
		/// <b>Note</b> You may not call this method at any time. It is called internally during 
		/// initialization of the managed objects instances as well as during invocation of the 
		/// <see cref="UltraToolbarBase.InitElementsRecursive()"/> method.
		/// </para>
		/// </remarks>
        protected internal override void InitializeFrom( ToolBase sourceTool, bool cloneNewInstance )
        {
            base.InitializeFrom( sourceTool, cloneNewInstance );
    
            FontListTool sourceFontListTool = sourceTool as FontListTool;
    
            if ( null == sourceFontListTool )
                return;
    
            // A new clone gets an empty MRU list. Otherwise the items are appended to the list
            // already present, not put in place of it, so a target that already has items ends up
            // with duplicates.
            if ( false == cloneNewInstance )
            {
                int i;
    
                // MruItems
                //
                for ( i = 0; i < sourceFontListTool.ExtraSharedProps.MruItems.Count; i++ )
                    this.ExtraSharedProps.MruItems.Add( sourceFontListTool.ExtraSharedProps.MruItems[i] );
            }
        }

        #endregion // InitializeFrom
    
        #region OnSubObjectPropChanged

        /// <summary>
        /// Called when an object subordinate to this one has had one of its properties (except IUltraPropertyList) changed.
        /// </summary>
        /// <param name="propChange">Provides information about the change that has occurred to one of the object's properties.</param>
        protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
        {
            // The field is compared rather than the property, so this check never creates the
            // collection. A change from the MRU list is reported as MruItems and is not passed on
            // to the base.
            if ( propChange.Source == this.ExtraSharedProps.mruItems )
            {
                this.NotifyPropChange( PropertyIds.MruItems, propChange );
                return;
            }

            base.OnSubObjectPropChanged( propChange );
        }

        #endregion // OnSubObjectPropChanged

        #region UIRoleForEditArea

        /// <summary>
        /// Gets the object that defines how the <see cref="FontListTool"/> be formatted when displayed in the <see 
        /// cref="ToolbarBase"/> edit area.
        /// </summary>
        public override UIRole UIRoleForEditArea
        {
            get
            {
                return StyleUtils.GetRole(this.ToolbarsManagerInControl, StyleUtils.Role.ToolbarEditAreaFontList);
            }
        }
        #endregion UIRoleForEditArea

        #region UIRoleOnMenus

        /// <summary>
        /// Gets the object that defines how the <see cref="FontListTool"/> be formatted when displayed on a 
        /// <see cref="PopupMenuTool"/>.
        /// </summary>
        public override UIRole UIRoleOnMenus
        {
            get
            {
                return StyleUtils.GetRole(this.ToolbarsManagerInControl, StyleUtils.Role.MenuItemFontList);
            }
        }
        #endregion UIRoleOnMenus

        #region UIRoleOnRibbonGroups

        /// <summary>
        /// Gets the object that defines how the <see cref="FontListTool"/> be formatted when displayed in 
        /// <see cref="RibbonGroup"/>s on the <see cref="RibbonTab"/>s in a <see cref="UltraToolbarsManager"/>'s
        /// <see cref="RibbonBar"/>.
        /// </summary>
        public override UIRole UIRoleOnRibbonGroups
        {
            get
            {
                UltraToolbarsManager tbm = this.ToolbarsManagerInControl;
                // Without a manager in the control, the result is null instead of a role looked up
                // without a manager.
                if (null != tbm)
                    return StyleUtils.GetRole(tbm, StyleUtils.Role.RibbonGroupItemFontList);

                return null;
            }
        }
        #endregion UIRoleOnRibbonGroups

        #region UIRoleOnToolbars

        /// <summary>
        /// Gets the object that defines how the <see cref="FontListTool"/> be formatted when displayed on a 
        /// <see cref="UltraToolbarBase"/>.
        /// </summary>
        public override UIRole UIRoleOnToolbars
        {
            get
            {
                return StyleUtils.GetRole(this.ToolbarsManagerInControl,
                    StyleUtils.Role.ToolbarItemFontList);
            }
        }
        #endregion UIRoleOnToolbars

 
        
        #region ExtraSharedPropsCount

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]        
        protected override int ExtraSharedPropsCount
        {
            // One slot is reserved past the base's slots. Its index is the base count, which
            // ExtraSharedProps uses.
            get { return base.ExtraSharedPropsCount + 1; }
        }
        #endregion ExtraSharedPropsCount

        #region ExtraSharedProps
    
        private FontListToolExtraSharedProps ExtraSharedProps
        {
            get
            {
                // The slot index must stay equal to base.ExtraSharedPropsCount, so that it matches
                // the count reported above.
                FontListToolExtraSharedProps extraSharedProps = this.GetExtraSharedProps( base.ExtraSharedPropsCount ) as FontListToolExtraSharedProps;

                if ( null == extraSharedProps )
                {
                    // When there is a root, the root is made the owner so that change
                    // notifications reach it. The cast gives null if the root is not a
                    // FontListTool.
                    if (this.SharedProps.RootTool != null)
                        extraSharedProps = new FontListToolExtraSharedProps((this.SharedProps.RootTool as FontListTool));
                    else
                        extraSharedProps = new FontListToolExtraSharedProps(this);

                    this.SetExtraSharedProps( extraSharedProps, base.ExtraSharedPropsCount );
                }

                return extraSharedProps;
            }
        }
        #endregion ExtraSharedProps
        #region FontListToolConverter

        /// <summary>
        /// TypeConverter for fontlist tool.
        /// </summary>
        public class FontListToolConverter : ExpandableObjectConverter
        {
            /// <summary>
            /// Gets a value indicating whether this converter can convert the object to a value of the specified type, using the specified context.
            /// </summary>
            /// <param name="context">
            /// An <see cref="System.ComponentModel.ITypeDescriptorContext"/>
            /// that provides a format context.
            /// </param>
            /// <param name="destinationType">
            /// The type to which to convert the value.
            /// </param>
            /// <returns>
            /// true if this converter can perform the conversion; otherwise, false.
            /// </returns>
            public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
            {
                // Reporting InstanceDescriptor support lets the designer generate constructor code
                // for the tool.
                if (destinationType == typeof(InstanceDescriptor)) 
                    return true;

                return base.CanConvertTo(context, destinationType);
            }

            /// <summary>
            /// Converts the value to the specified type.
            /// </summary>
            /// <param name="context">
            /// An <see cref="System.ComponentModel.ITypeDescriptorContext"/>
            /// that provides a format context.
            /// </param>
            /// <param name="culture">
            /// A <see cref="System.Globalization.CultureInfo"/>
            /// object that indicates
            /// the specified culture.
            /// </param>
            /// <param name="value">
            /// The value to convert.
            /// </param>
            /// <param name="destinationType">
            /// The type to which to convert the value.
            /// </param>
            /// <returns>
            /// An <see cref="object"/>
            /// that represents the converted value.
            /// </returns>
            public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
            {
                if (destinationType == typeof(InstanceDescriptor)) 
                {
                    // Only the key is passed to the constructor. Every other property has to be
                    // written by the serializer as separate statements, which is why the
                    // descriptor is marked incomplete.
                    ConstructorInfo constructor = typeof(FontListTool).GetConstructor(new Type[] {typeof(string)});
                    FontListTool fontListTool = (FontListTool)value;

                    return new InstanceDescriptor(constructor, new object[] {fontListTool.Key}, false);
                }

                return base.ConvertTo(context, culture, value, destinationType);
            }
        
        } // class FontListToolConverter
		#endregion FontListToolConverter

    }
}
