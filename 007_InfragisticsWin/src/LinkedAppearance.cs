#region Using directives

using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Design;

using System.Windows.Forms;

using System.Globalization;

using System.Reflection;
using Infragistics.Shared;




#endregion Using directives

namespace Infragistics.Win
{
    /// <summary>
    /// An <see cref="Appearance"/> that is a substitute for another <see cref="Appearance"/>.
    /// </summary>
    /// <remarks>
    /// <p class="body">LinkedAppearance class represents a substitute for another <b>Appearance</b> (the "root"). Like an <b>Appearance</b>, a LinkedAppearance describes the appearance of an object. However, unlike an <b>Appearance</b>, a LinkedAppearance takes its actual appearance settings from the root, so changes to the root are automatically reflected in a LinkedAppearance that references it. Conversely, you can set the value of a property for a LinkedAppearance (like <see cref="AppearanceBase.BackColor"/>) and that value is applied to the <b>Appearance</b> that the LinkedAppearance references. A <b>Appearance</b>'s value is used, however, if both the <b>Appearance</b> and a LinkedAppearance have values set for the same property. This allows you create a master <b>Appearance</b> (the root) and use LinkedAppearance objects to implement complex behaviors that rely on the single point of reference provided by the <b>Appearance</b>.</p>
    /// <p class="body">Linked appearances are used extensively by the UltraDockManager and page navigation controls (UltraTabbedMdiManager, UltraTabControl, UltraTabbedMdiManager, and UltraShortcutBarManager) to allow the various control elements to follow the appearance of the manager control they are associated with. The root appearances managed by the dependent control objects are shared with collection of LinkedAppearance objects so that changes to the root appearances are "inherited" by the  LinkedAppearance objects that reference them.</p>
    /// <p class="body">As an alternative to changing the appearance of an object by repeatedly accessing the settings within a LinkedAppearance, you can make its properties available from objects that use it. Because a LinkedAppearance object is an Appearance object, any object that exposes an Appearance among its properties also exposes a LinkedAppearance (because the Appearance class is the base class for LinkedAppearance). For an example, see  <b>Sharing an Appearance</b> in the <b>Using the Appearance Object's Events</b> topic. </p>
    /// </remarks>
    /// <seealso cref="AppearanceBase"/>
    /// <seealso cref="Appearance"/>
	[TypeConverter(typeof(LinkedAppearance.LinkedAppearanceTypeConverter))]
    public class LinkedAppearance : AppearanceBase
    {
		#region Private Members

		/// <summary>
		/// Null until Initialize is called or RootAppearance is first read. Members written against
		/// this field treat null as "no root" and return a neutral value, while members that go
		/// through RootAppearance create a private root on demand.
		/// </summary>
		private Appearance rootAppearance = null;

		#endregion Private Members

		#region Constructor

        /// <summary>
        /// Initializes a new instance of <see cref="LinkedAppearance"/>.
        /// </summary>
		/// <param name="id">The internal unique ID for the appearance.</param>
        /// <remarks>
        /// <p class="body">The constructor initializes a new instance of the <see cref="LinkedAppearance"/> class. </p> 
        /// </remarks>
		public LinkedAppearance( int id ) : base( id )
		{
		}

		#endregion Constructor

        #region Key

        /// <summary>
        /// Returns the key associated with the appearance (read only)
        /// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override string Key
        { 
			get
            {   
                // Key reflects the root's key, so it reads as empty until a root is attached.
                return this.rootAppearance != null
                        ? this.rootAppearance.Key
                        : string.Empty;
            }
        }

        #endregion Key

		#region ShouldSerialize
		/// <summary>
		/// Override of the existing ShouldSerialize method.
		/// </summary>
		/// <returns>The root appearance's ShouldSerialize method or false if there is no root appearance.</returns>
		/// <remarks><p class="body">Returns false if there is no root appearance.</p></remarks>
		[ EditorBrowsable(EditorBrowsableState.Advanced)]
		public override bool ShouldSerialize()
		{
            // A linked appearance with no root has nothing of its own to persist.
            if ( this.rootAppearance == null )
                return false;

            // A root held in a collection is always serialized, because the designer writes this
            // link as a reference by ID. A free-standing root is serialized only if it has
            // settings of its own.
            return this.rootAppearance.IndexInCollection >= 0 || this.rootAppearance.ShouldSerialize();
		}

   
		#endregion ShouldSerialize

		#region RootAppearance

		/// <summary>
        /// Returns the referencing <see cref="Appearance"/> object
        /// </summary>
        /// <remarks>
		/// <p class="body">Returns the refencing <b>Appearance</b> object. You can use the <b>RootAppearance</b> object to directly access the <b>Appearance</b> object that the <see cref="LinkedAppearance"/> references. See <b>Sharing an Appearance</b> for an example of how to use this property to change the appearance of an object using a <b>LinkedAppearance</b> added to an UltraTree control's Override object.</p>
        /// </remarks>
		[ EditorBrowsable(EditorBrowsableState.Advanced)]
		[Browsable(false)]
		public Appearance RootAppearance
		{
			// Reading this property is never side-effect free. The first read creates a fresh,
			// unshared Appearance and subscribes to it, after which HasRootAppearance returns
			// true. Code that only wants to test for a root should use HasRootAppearance or the
			// field.
			get 
			{
				if ( this.rootAppearance == null )
				{
					this.rootAppearance = new Appearance();

					// Changes to the root's sub objects are forwarded through
					// OnSubObjectPropChanged, so listeners on this linked appearance are notified
					// too.
					this.rootAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.rootAppearance;
			}
		}

        /// <summary>
        /// Returns true if the root appearance has been initialized.
        /// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced)]
		[Browsable(false)]
		public bool HasRootAppearance
		{
			// Does not create a root, unlike RootAppearance.
			get{ return this.rootAppearance != null; }
        }
	
	    /// <summary>
	    /// Rebinds this link to a different root, or to none when null is passed. The old root is
	    /// unsubscribed first, so a swapped-out root stops raising change notifications through
	    /// this object. Passing the current root again leaves exactly one subscription.
	    /// </summary>
	    internal void Initialize( Appearance rootAppearance ) 
	    {
		    if (this.rootAppearance != null) this.rootAppearance.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

		    this.rootAppearance = rootAppearance;

		    if (this.rootAppearance != null) this.rootAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
        }
		#endregion //RootAppearance 

        #region Data

		/// <summary>
		/// Returns the current values for the appearance.
		/// </summary>
		/// <remarks>
		/// <p class="body">The <b>Data</b> property contains an <b>AppearanceData</b> object that stores the actual values of an appearance's settings (for example, <b>BackColor</b> or <b>FontData</b>). The properties that access this information, <see cref="AppearanceBase"/> and its descendants, retrieve and set settings for the appearance through the <b>Data</b> object.</p> <p class="body">You cannot set the values of an <b>Appearance</b>'s <b>Data</b> object directly, but you can set the values of a <see cref="Data"/> provided by <see cref="Infragistics.Win.Appearance">Appearance</see> objects with the <see cref="Infragistics.Win.Appearance.Copy"/> method, providing a one-way copy of the settings in an <b>Appearance</b> object to another. If you only need to update a few settings, you can use the <see cref="Infragistics.Win.Appearance.UpdateData"/> method to update the settings for an <b>Appearance</b>, preserving the settings that are currently defined for an appearance from being overwritten by the update.</p>
        /// </remarks>
		[ EditorBrowsable(EditorBrowsableState.Advanced)]
		[Browsable(false)]
		public override AppearanceData Data
		{
			// Goes through RootAppearance, so reading Data on an unlinked instance creates a
			// private root.
			get { return this.RootAppearance.Data; }
		}

        #endregion Data

        #region SubObjects and PropChange notifications

        /// <summary>
        /// Sub objects will call this to notify the parent objects
        /// that a property has changed
        /// </summary>
        protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
        {
            // Every sub-object change on the root is passed on unchanged. That makes the linked
            // appearance raise the same notifications as the root.
            this.NotifyPropChange (propChange);
        }

        #endregion  // SubObjects and PropChange notifications

        #region ToString

		/// <summary>
		/// Returns a string representation of the appearance.
		/// </summary>
        /// <returns>The <see cref="Infragistics.Win.Appearance"/> that is referenced or <see cref="string.Empty"/> if there is no referenced appearance.</returns>
		/// <remarks>
        /// <p class="note"><b>Note:</b> The <see cref="Appearance"/> that is referenced may come from an <see cref="AppearancesCollection"/>. </p>
		/// </remarks>
		public override string ToString()
		{
			// Written against the field rather than RootAppearance, so converting to text never
			// creates a root as a side effect.
			if ( this.rootAppearance == null )
				return string.Empty;

            // The key is read before the index check, though it is only used for the
            // collection-reference form.
            string key = this.Key;
            
            int index = this.rootAppearance.IndexInCollection;

            // A root that is not in a collection is described by its own text.
            if (index < 0)
                return this.rootAppearance.ToString();

            // The resource string is expected to hold {0} for the index and {1} for the key. For
            // example, index 3 with key "Header" fills in 3 and Header.
            string fromCollectionFormat = SR.GetString("FromAppearancesCollection");

            // If the localized format is malformed, the unformatted resource text is returned
            // instead of throwing from ToString.
            try 
            {
                fromCollectionFormat = String.Format(fromCollectionFormat, index.ToString(), key);
            }
            catch (System.FormatException)
            {
            }

            return fromCollectionFormat;
        }
        #endregion ToString

        #region MergeData

		/// <summary>
		/// Merges the settings from this appearance with the requested properties specified in the target. 
		/// </summary>
		/// <param name="target">The object where settings are merged.</param>
		/// <param name="requestedProps">The properties from this appearance to merge.</param>
		public override void MergeData(ref AppearanceData target, ref AppearancePropFlags requestedProps)
		{
			// With no root, merging contributes nothing, and target and requestedProps are left
			// untouched.
			if ( this.rootAppearance != null )
				this.rootAppearance.MergeData(ref target, ref requestedProps);
		}

		/// <summary>
		/// Merges the settings from this appearance with the requested properties specified in the target while
		/// excluding the specified properties. 
		/// </summary>
		/// <param name="target">The object where settings are merged.</param>
		/// <param name="requestedProps">The properties from this appearance to merge.</param>
		/// <param name="excludedProps">The excluded properties from this appearance to merge.</param>
		public override void MergeDataExclude(ref AppearanceData target, ref AppearancePropFlags requestedProps, ref AppearancePropFlags excludedProps)
		{
			if ( this.rootAppearance != null )
				this.rootAppearance.MergeDataExclude(ref target, ref requestedProps,ref excludedProps);
		}

		/// <summary>
		/// Merges the settings from this appearance with the requested properties specified in the target while
		/// including the specified properties. 
		/// </summary>
		/// <param name="target">The object where settings are merged.</param>
		/// <param name="requestedProps">The properties from this appearance to merge.</param>
		/// <param name="includedProps">The included properties from this appearance to merge.</param>
		public override void MergeDataInclude(ref AppearanceData target, ref AppearancePropFlags requestedProps, ref AppearancePropFlags includedProps)
		{
			if ( this.rootAppearance != null )
				this.rootAppearance.MergeDataInclude(ref target, ref requestedProps, ref includedProps);
		}

		#endregion MergeData

		#region Reset
		/// <summary>
        /// Resets the modified properties of the appearance.
        /// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced)]
		public override void Reset()
        {
			// Resetting clears the shared root, so the change shows in every link to it and in the
			// root itself. An unlinked instance is a no-op and does not create a root.
			if ( this.rootAppearance != null )
				this.rootAppearance.Reset();
        }
		#endregion Reset

		#region Clone
		/// <summary>
		/// Returns a copy of this instance.
		/// </summary>
		public override object Clone()
		{
            // The clone keeps the same internal ID, so it serializes to the same collection
            // reference as the original.
            LinkedAppearance clone = new LinkedAppearance( this.internalIDValue );

			// Key is read-only on this class (it is taken from the root), so this assignment is
			// only meaningful if the base setter stores something.
			clone.Key = this.Key;

			clone.tagValue = this.Tag;

			// The clone shares the same root object rather than a copy. Edits made through either
			// link reach the same settings. The clone has its own subscription to that root.
			if ( this.rootAppearance != null )
				clone.Initialize( this.RootAppearance );
            
			return clone;
		}
		#endregion Clone

		#region Property Accessors


		#region BackColor

		/// <summary>
        /// Returns or sets the color used for the background of the object associated with the <b>Appearance</b>.
        /// </summary>
        /// <remarks>
		/// <p class="body">Use the <b>BackColor</b> property to set the background color of an object associated with the <b>Appearance</b> object to which the property is applied. The color is specified as a 32-bit ARGB encoded color value.</p>
		/// </remarks>
		public override Color BackColor
		{
			get
			{
				// Like the other accessors in this region, both get and set go through
				// RootAppearance. Reading or writing any one of them on an unlinked instance
				// creates a private root.
				return this.RootAppearance.BackColor;
			}
			set
			{
				this.RootAppearance.BackColor = value;
			}
		}

		#endregion BackColor

		#region BackColor2

        /// <summary>
        /// Returns or sets the color used as a second stop in a gradient.
        /// </summary>
        /// <remarks>
        /// <p class="body">The <b>BackColor2</b> property sets the second stop in a background gradient applied to an object associated with the <b>Appearance</b>. Use <see cref="Infragistics.Win.Appearance.BackGradientStyle">BackGradientStyle</see> to control the style of the gradient using settings in the <see cref="GradientStyle"/> enumeration.</p> <p class="note"><b>Note:</b> When specifying colors as property settings in code, use the color structures or the "named color" string representations of colors provided by the Color object.</p>
        /// </remarks>
		public override Color BackColor2
		{
			get
			{
				return this.RootAppearance.BackColor2;
			}
			set
			{
				this.RootAppearance.BackColor2 = value;
			}
		}

		#endregion BackColor2

		#region BackColorDisabled

        /// <summary>
        /// Returns or sets the background color for a disabled object associated with the <b>Appearance</b>.
        /// </summary>
        /// <remarks>
		/// <p class="body">Use the <b>BackColorDisabled</b> property to set the background color for a specific instance of an object when it is disabled and cannot be used. For example, you can use the <b>BackColorDisabled</b> property to change the background color for a column of cells in a grid control by setting the <b>BackColorDisabled</b> property of the <b>CellAppearance</b> of the <b>Band</b> object expose by the <b>UltraGridColumn</b> object that lets you access individual columns.</p>
		/// </remarks>
		public override Color BackColorDisabled
		{
			get
			{
				return this.RootAppearance.BackColorDisabled;
			}
			set
			{
				this.RootAppearance.BackColorDisabled = value;
			}
		}

		#endregion BackColorDisabled

		#region BackColorDisabled2

        /// <summary>
        /// Returns or sets the color used as a second stop in a disabled gradient.
        /// </summary>
        /// <remarks>
		/// <p class="body">Use the <b>BackColorDisabled2</b> property to set the background color of a disabled object supporting an <b>Appearance</b> when a gradient is applied when the object is disabled and cannot be used. The disabled gradient is applied to the object instead of the regular gradient that is applied to the object when it is enabled. You configure the style of the gradient using the <see cref="Infragistics.Win.Appearance.BackGradientStyle">BackGradientStyle</see> property and settings in the <see cref="GradientStyle"/> enumeration.</p>
        /// </remarks>
		public override Color BackColorDisabled2
		{
			get
			{
				return this.RootAppearance.BackColorDisabled2;
			}
			set
			{
				this.RootAppearance.BackColorDisabled2 = value;
			}
		}

		#endregion BackColorDisabled2

		#region BackColorAlpha

		/// <summary>
        /// Returns or sets the transparency of the background of an object used as a wash over the color in a gradient background
        /// </summary>
        /// <value>An <see cref="Alpha"/> value between <b>Alpha.Transparent</b> (fully transparent) and <b>Alpha.Opaque</b> (fully opaque).</value>
        /// <remarks>
        /// <p class="body">Use the <b>BackColorAlpha</b> property to set the transparency level of a gradient applied to an object associated with the <b>Appearance</b>. The <b>BackColorAlpha</b> property controls how visible the gradient background is when it is over another background. The gradient is "washed" by the color of the underlying color and a setting of <b>Alpha.Optique</b> (the default setting) indicates that the background underneath the gradient should not be displayed through the gradient. </p> 
		/// </remarks>
        public override Alpha BackColorAlpha
        {
			get
			{
				return this.RootAppearance.BackColorAlpha;
			}
			set
			{
				this.RootAppearance.BackColorAlpha = value;
			}
        }

		#endregion BackColorAlpha	

		#region BackHatchStyle

        /// <summary>
        /// Returns or sets the style used to draw the optional hatch pattern that is applied to the background of the appearance.
        /// </summary>
        /// <remarks>
        /// <p class="body">Use the <b>BackHatchStyle</b> property to set an optional pattern that is drawn over the background of an object that supports an <b>Appearance</b> object. The hatch can be specified in one of the <see cref="BackHatchStyle"/> values.</p> <p class="note"><b>Note:</b> Because a hatch pattern is more visually busy than just using colors for the background, you may not to want to surround objects displaying the pattern with a 3D border.</p>
        /// </remarks>
		public override BackHatchStyle BackHatchStyle
		{
			get
			{
				return this.RootAppearance.BackHatchStyle;
			}
			set
			{
				this.RootAppearance.BackHatchStyle = value;
			}
		}

		#endregion BackHatchStyle

		#region BackGradientAlignment

        /// <summary>
        /// Returns or sets a value the determines how a gradient is aligned within the object associated with the appearance.
        /// </summary>
        /// <remarks>
        /// <p class="body">Use the <b>BackGradientAlignment</b> property to set the alignment of a gradient within the object associated with the <b>Appearance</b> object. Use <see cref="Appearance.BackGradientStyle">BackGradientStyle</see> to set the style of the gradient that is aligned using one of the values in the <see cref="GradientAlignment"/> enumeration.</p>
        /// </remarks>
		public override GradientAlignment BackGradientAlignment
		{
			get
			{
				return this.RootAppearance.BackGradientAlignment;
			}
			set
			{
				this.RootAppearance.BackGradientAlignment = value;
			}
		}

		#endregion BackGradientAlignment

		#region BackGradientStyle

        /// <summary>
        /// Returns or sets the gradient style used to draw a gradient background.
        /// </summary>
		/// <remarks>
		/// <p class="body">Use the <b>BackGradientStyle</b> property to set the alignment of a gradient within the object associated with the <b>Appearance</b> object. Use <see cref="Appearance.BackGradientAlignment">BackGradientAlignment</see> to set the alignment of the gradient using one of the values in the <see cref="GradientAlignment"/> enumeration.</p>
		/// </remarks>
		public override GradientStyle BackGradientStyle
		{
			get
			{
				return this.RootAppearance.BackGradientStyle;
			}
			set
			{
				this.RootAppearance.BackGradientStyle = value;
			}
		}

		#endregion BackGradientStyle

		#region ForeColor

		/// <summary>
        /// Returns or sets the color used to draw text
        /// </summary>
        /// <remarks>
		/// <p class="body">Use the <b>ForeColor</b> property to set the text color of an object associated with an <b>Appearance</b> object. The color is specified as a 32-bit ARGB encoded color value.</p>
		/// </remarks>
		public override Color ForeColor
		{
			get
			{
				return this.RootAppearance.ForeColor;
			}
			set
			{
				this.RootAppearance.ForeColor = value;
			}
		}

		#endregion ForeColor

		#region ForeColorDisabled

		/// <summary>
        /// Returns or sets the color used to draw text when the control is disabled
        /// </summary>
        /// <remarks>
		/// <p class="body">Use the <b>ForeColorDisabled</b> property to set the color of the text of an object associated with an <b>Appearance</b> to indicate that it cannot be used.</p>
		/// </remarks>
		public override Color ForeColorDisabled
		{
			get
			{
				return this.RootAppearance.ForeColorDisabled;
			}
			set
			{
				this.RootAppearance.ForeColorDisabled = value;
			}
		}

		#endregion ForeColorDisabled

		#region ForegroundAlpha

		/// <summary>
        /// Returns or sets the transparency of the foreground of an object.
        /// </summary>
        /// <value>An <see cref="Alpha"/> value between <b>Alpha.Transparent</b> (fully transparent) and <b>Alpha.Opaque</b> (fully opaque).</value>
        /// <remarks>
		/// <p class="body">Use the <b>ForegroundAlpha</b> property to set the transparency level of text and other graphical elements, like vector images, associated with the <b>Appearance</b>. The <b>ForegroundAlpha</b> property controls how visible an object's foreground is when it is over another background. The foreground is "washed" by the color of the underlying color and a setting of <b>Alpha.Optique</b> (the default setting) indicates that the background underneath the gradient should not be displayed through the foreground. </p> 
        /// </remarks>
        public override Alpha ForegroundAlpha
        {
			get
			{
				return this.RootAppearance.ForegroundAlpha;
			}
			set
			{
				this.RootAppearance.ForegroundAlpha = value;
			}
        }

		#endregion ForegroundAlpha

		#region BorderColor

        /// <summary>
        /// Returns or sets the color used to draw the appearance's border.
        /// </summary>
		/// <remarks>
		/// <p class="body">Use the <b>BorderColor</b> property to set the color used to draw the border of an object associated with the <b>Appearance</b>. The actual border displayed is specified using the <see cref="Appearance.BorderStyle">BorderStyle</see> property and an as a 32-bit ARGB encoded color value specified with <b>BorderColor</b>.</p>
		/// </remarks>
		public override Color BorderColor
		{
			get
			{
				return this.RootAppearance.BorderColor;
			}
			set
			{
				this.RootAppearance.BorderColor = value;
			}
		}

		#endregion BorderColor

		#region BorderColor2

        /// <summary>
        /// Returns or sets the second color used to draw the appearance's border.
        /// </summary>
		/// <remarks>
		/// <p class="body">Use the <b>BorderColor2</b> property to set the second color used to draw the border of an object associated with the <b>Appearance</b>. This color is used with border styles that support control over the color of the border opposite the <b>BorderColor</b>. For example, some border styles draw a "3D" border with a lighter color on top, a darker color at the bottom, and a base color defining the middle of the border. The actual border displayed is specified using the <see cref="Appearance.BorderStyle">BorderStyle</see> property. You can specify colors as either 32-bit ARGB encoded color values or by using a constant from the Color structure.</p>
		/// </remarks>
		public override Color BorderColor2
		{
			get
			{
				return this.RootAppearance.BorderColor2;
			}
			set
			{
				this.RootAppearance.BorderColor2 = value;
			}
		}

		#endregion BorderColor2

		#region BorderColor3DBase

        /// <summary>
        /// Returns or sets the base color to be used to draw an 3d border.
        /// </summary>
		/// <remarks>
		/// <p class="body">Use the <b>BorderColor3DBase</b> property to set the base color used to draw the border of an object associated with the <b>Appearance</b>. This color is used with border styles that draw a "3D" border with a lighter color on top, a darker color at the bottom, and a base color defining the middle of the border. The actual border displayed is specified using the <see cref="Appearance.BorderStyle">BorderStyle</see> property to create a 3D border. You can specify colors as either 32-bit ARGB encoded color values or by using a constant from the Color structure.</p>
		/// </remarks>
		public override Color BorderColor3DBase
		{
			get
			{
				return this.RootAppearance.BorderColor3DBase;
			}
			set
			{
				this.RootAppearance.BorderColor3DBase = value;
			}
		}

		#endregion BorderColor3DBase

		#region BorderAlpha

		/// <summary>
        /// Returns or sets the transparency of the border of an object.
        /// </summary>
        /// <value>An <see cref="Alpha"/> value between <b>Alpha.Transparent</b> (fully transparent) and <b>Alpha.Opaque</b> (fully opaque).</value>
        /// <remarks>
		/// <p class="body">Use the <b>BorderAlpha</b> property to set the transparency level of an object's border associated with the <b>Appearance</b>. The <b>BorderAlpha</b> property controls how visible the border is when it is over another background (like a gradient). A setting of <b>Alpha.Optique</b> (the default setting) indicates that the background underneath should not be displayed through the border. </p> 
        /// </remarks>
        public override Alpha BorderAlpha
        {
			get
			{
				return this.RootAppearance.BorderAlpha;
			}
			set
			{
				this.RootAppearance.BorderAlpha = value;
			}
        }

		#endregion BorderAlpha

		#region TextTrimming

        /// <summary>
        /// Returns or sets the trimming to be applied to text when it does not fit into a given area
        /// </summary>
        /// <remarks>
		/// <p class="body">Use the <b>TextTrimming</b> property to set how text is handled when there is not enough room to display the entire text. For example, if you display text in an object associated with an <b>Appearance</b> such as a cell in an UltraGrid control and the text is longer than the cell can display, you can clip off the text that is leftover by truncating it or just replace it with an ellipsis as described in the <see cref="Infragistics.Win.TextTrimming">TextTrimming</see> enumeration.</p>
        /// </remarks>
		public override TextTrimming TextTrimming 
		{
			get
			{
				return this.RootAppearance.TextTrimming;
			}
			set
			{
				this.RootAppearance.TextTrimming = value;
			}
		}

		#endregion TextTrimming

		#region TextHAlign

		/// <summary>
        /// Returns or sets the horizontal alignment of text within the object
        /// </summary>
		/// <remarks>
		/// <p class="body">Use the <b>TextHAlign</b> property to set the horizontal alignment of text displayed within an object associated with an <b>Appearance</b>. You can specify how text is aligned within an object using the values described in the <see cref="Infragistics.Win.HAlign">HAlign</see> enumeration.</p>
		/// <p class="note"><b>Note:</b> You may not see any change when you set <b>TextHAlign</b> in certain contexts. For example, because cells in an UltraGrid are typically themselves aligned to the left, center, or right of the body area. to see the effect of setting <b>TextHAlign</b> for a cell's <b>CellAppearance</b> object in a column, you must first set the <b>Header</b> object's <see cref="Infragistics.Win.UltraWinGrid.ColumnHeader.CellAlignment"/> property to the default value (<b>StdeardAlign</b>).</p>
		/// </remarks>
		public override HAlign TextHAlign
		{
			get
			{
				return this.RootAppearance.TextHAlign;
			}
			set
			{
				this.RootAppearance.TextHAlign = value;
			}
		}

		#endregion TextHAlign

		#region TextVAlign

		/// <summary>
        /// Returns or sets the vertical alignment of text within the object
        /// </summary>
        /// <remarks>
        /// <p class="body">Sets the vertical alignment of text in a control or item. This property can be any of the VAlign enumeration values: Bottom, Middle, Top.</p>
		/// </remarks>
		public override VAlign TextVAlign
		{
			get
			{
				return this.RootAppearance.TextVAlign;
			}
			set
			{
				this.RootAppearance.TextVAlign = value;
			}
		}

		#endregion TextVAlign

		#region ImageHAlign

        /// <summary>
        /// Gets or sets a value that determines how an <see cref="Appearance"/> objects image is horizontally aligned.
        /// </summary>
        /// <remarks>
        /// <p class="body">This property is used to specify the horizontal alignment of the image.</p>
        /// </remarks>
		public override HAlign ImageHAlign
		{
			get
			{
				return this.RootAppearance.ImageHAlign;
			}
			set
			{
				this.RootAppearance.ImageHAlign = value;
			}
		}
		#endregion ImageHAlign

		#region ImageVAlign

		/// <summary>
		/// Returns or sets the vertical alignment of the image within the object
		/// </summary>
		/// <remarks>
		/// <p class="body">Sets the vertical alignment of image in a control or item. This property can be any of the VAlign enumeration values: Bottom, Middle, Top.</p>
		/// </remarks>
		public override VAlign ImageVAlign
		{
			get
			{
				return this.RootAppearance.ImageVAlign;
			}
			set
			{
				this.RootAppearance.ImageVAlign = value;
			}
		}

		#endregion ImageVAlign

		#region FontData

        /// <summary>
        /// Returns the object that gets or sets describes the font and attributes
        /// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public override FontData FontData
		{
			get{ return this.RootAppearance.FontData; }
		}

        /// <summary>
        /// Used by the designer to determine if the FontData should
        /// be serialized.
        /// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public override bool ShouldSerializeFontData()
		{
			// Goes through RootAppearance, so even a designer serialization check creates a root
			// when none exists.
			return this.RootAppearance.ShouldSerializeFontData();
		}

        /// <summary>
        /// Resets the FontData properties
        /// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public override void ResetFontData()
		{
			this.RootAppearance.ResetFontData();
		}

		#endregion FontData

		#region Cursor

		/// <summary>
		/// Returns or sets the <b>System.Windows.Forms.Cursor</b> that gets displayed when the mouse pointer is over a range.
		/// </summary>
        /// <remarks>
        /// <p class="body">The <b>Cursor</b> value should be one of the static Cursor properties such as <b>Cursors.Arrow</b>. <b>LinkedAppearanceType</b> converts this value to one of the system cursors defined in the CursorConstant enum.</p>
        /// </remarks>
        public override System.Windows.Forms.Cursor Cursor
        {
            get
			{
				return this.RootAppearance.Cursor;
			}
			set
			{
				this.RootAppearance.Cursor = value;
			}
		}

		#endregion Cursor

		#region Image

        /// <summary>
        /// Gets or sets an image to be displayed within the cell or text area
        /// </summary>
        /// <remarks>
        /// <p class="body">This property can be set to a string representing the name of an image from the image list referenced by <b>ImageList</b> or Image this property can be set to an Image instance directly.</p>
        /// </remarks>
        [TypeConverter(typeof(Appearance.AppearanceImageTypeConverter))]
        [Editor(typeof(Infragistics.Win.Design.AppearanceImageEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public override object Image
        {
            get
			{
				return this.RootAppearance.Image;
			}
			set
			{
				this.RootAppearance.Image = value;
			}
        }

        /// <summary>
        /// Returns the current image
        /// </summary>
        /// <param name="imageList">An <see cref="System.Windows.Forms.ImageList">system image list</see> that is the source of the image.</param>
        /// <returns>An image from the specified image list.</returns>
        public override  System.Drawing.Image GetImage(System.Windows.Forms.ImageList imageList )
	    {
            return this.RootAppearance.GetImage( imageList );
        }

		#endregion Image

		#region ImageAlpha

		/// <summary>
        /// Returns or sets the transparency of an object.
        /// </summary>
        /// <value>An <see cref="Alpha"/> value between <b>Alpha.Transparent</b> (fully transparent) and <b>Alpha.Opaque</b> (fully opaque).</value>
        /// <remarks>
		/// <p class="body">Use the <b>ImageAlpha</b> property to set the transparency level of an object's image associated with the <b>Appearance</b>. The <b>ImageAlpha</b> property controls how visible the image is when it is over another background. A setting of <b>Alpha.Optique</b> (the default setting) indicates that the background underneath should not be displayed through the image. </p> 
        /// </remarks>
        public override Alpha ImageAlpha
        {
			get
			{
				return this.RootAppearance.ImageAlpha;
			}
			set
			{
				this.RootAppearance.ImageAlpha = value;
			}
        }

		#endregion ImageAlpha

		#region ImageBackground


        /// <summary>
        /// Gets or sets the image to be used as the background.
        /// </summary>
        /// <remarks>
		/// <p class="body">This property can be set to a string representing the name of an image from the image list referenced by <b>LinkedAppearanceType.ImageList</b> or Image this property can be set to an Image instance directly.</p>
        /// </remarks>
        public override System.Drawing.Image ImageBackground
        {
			get
			{
				return this.RootAppearance.ImageBackground;
			}
			set
			{
				this.RootAppearance.ImageBackground = value;
			}
		}

		#endregion ImageBackground

		#region ImageBackgroundAlpha

		/// <summary>
        /// Returns or sets the transparency of the background image of an object.
        /// </summary>
        /// <value>An <see cref="Alpha"/> value between <b>Alpha.Transparent</b> (fully transparent) and <b>Alpha.Opaque</b> (fully opaque).</value>
        /// <remarks>
		/// <p class="body">Use the <b>ImageBackgroundAlpha</b> property to set the transparency level of the background image for an object associated with the <b>Appearance</b>. The <b>ImageBackgroundAlpha</b> property controls how visible the object's background image is when it is over another background. A setting of <b>Alpha.Optique</b> (the default setting) indicates that the background underneath should not be displayed through the background image. </p> 
        /// </remarks>
        public override Alpha ImageBackgroundAlpha
        {
			get
			{
				return this.RootAppearance.ImageBackgroundAlpha;
			}
			set
			{
				this.RootAppearance.ImageBackgroundAlpha = value;
			}
        }

		#endregion ImageBackgroundAlpha

		#region ImageBackgroundOrigin

        /// <summary>
        /// Returns or sets the origin of the background image.
        /// </summary>
		/// <remarks>
		/// <p class="body">Use the <b>ImageBackgroundOrigin</b> property to set the origin of the background image of an object associated with the <b>Appearance</b>. The origin determines where the background image is anchored within the object. You can set the origin to one of the values described in the <see cref="ImageBackgroundOrigin"/> enumeration.</p>
		/// </remarks>
		public override ImageBackgroundOrigin ImageBackgroundOrigin
        {
			get
			{
				return this.RootAppearance.ImageBackgroundOrigin;
			}
			set
			{
				this.RootAppearance.ImageBackgroundOrigin = value;
			}
		}

		#endregion ImageBackgroundOrigin

		#region ImageBackgroundStyle

        /// <summary>
        /// Returns or sets the style in which the image background should be drawn.
        /// </summary>
        /// <remarks>
		/// <p class="body">Use the <b>ImageBackgroundStyle</b> to set the style of the background image when you have set the <see cref="Infragistics.Win.Appearance.ImageBackground"/> property of an object associated with the <b>Appearance</b>. The object's background image can be set to one of the values in the <see cref="ImageBackgroundStyle"/> enumeration to control how the background image is displayed.</p>
        /// </remarks>
        public override ImageBackgroundStyle ImageBackgroundStyle
        {
			get
			{
				return this.RootAppearance.ImageBackgroundStyle;
			}
			set
			{
				this.RootAppearance.ImageBackgroundStyle = value;
			}
        }

		#endregion ImageBackgroundStyle

		#region AlphaLevel

        /// <summary>
        /// Specifies an alpha blending level for the appearance properties. 0 = invisible (showing nothing but background), 255 = no transparency.        
        /// </summary>
		/// <remarks>
		/// <p class="body">The <b>AlphaLevel</b> property is obsolete and has been replaced by the <see cref="Appearance.BackColorAlpha"/>. Though this property is still available, it should not be used, so the <b>Appearance</b> object may be removed from future versions of the product.</p>
		/// </remarks>
        [ Editor( typeof(Infragistics.Win.Design.AlphaLevelEditor) , typeof( System.Drawing.Design.UITypeEditor ))]
		public override short AlphaLevel
		{
			get
			{
				return this.RootAppearance.AlphaLevel;
			}
			set
			{
				this.RootAppearance.AlphaLevel = value;
			}
		}

		#endregion AlphaLevel

		#region ThemedElementAlpha

		/// <summary>
        /// Returns or sets the alpha level for the themed portion of an element when displaying using themes.
        /// </summary>
        /// <value>An <see cref="Alpha"/> value between <b>Alpha.Transparent</b> (fully transparent) and <b>Alpha.Opaque</b> (fully opaque).</value>
        public override Alpha ThemedElementAlpha
        {
			get
			{
				return this.RootAppearance.ThemedElementAlpha;
			}
			set
			{
				this.RootAppearance.ThemedElementAlpha = value;
			}
        }

		#endregion ThemedElementAlpha

		#region HasFontData

        /// <summary>
        /// Returns a boolean indicating if the FontData object has any properties set on it.
        /// </summary>
        public override bool HasFontData
        {
			get
			{
				return this.RootAppearance.HasFontData;
			}
        }

		/// <summary>
		/// Returns a boolean indicating if the specified value has been set on the object.
		/// </summary>
		public override bool HasPropertyBeenSet( AppearancePropFlags requestedProp )
		{
			return this.RootAppearance.HasPropertyBeenSet( requestedProp );
		}

		/// <summary>
		/// Returns a boolean indicating if any of the specified values have been set on the object.
		/// </summary>
        public override bool HavePropertiesBeenSet(AppearancePropFlags propertiesToCheck)
		{
			return this.RootAppearance.HavePropertiesBeenSet ( propertiesToCheck );
		}

		/// <summary>
        /// Creates a scaled sized font with the font attributes defined in the appearance.
        /// </summary>
		/// <param name="baseFont">The font used to base the return font.</param>
		/// <param name="scalingFactor">The font will be scaled to its current size multiplied by this factor.  For instance, the font will be twice as large if the scalingFactor is 2.0.</param>
		/// <returns>A font the size of baseFont scaled by scaleingFactor with the attributes in this Appearance.</returns>
        public override System.Drawing.Font CreateFont(	System.Drawing.Font baseFont, 
														float scalingFactor)
		{
			// Font creation is delegated entirely to the root. The caller owns the returned Font
			// as with the root's own CreateFont.
			return this.RootAppearance.CreateFont( baseFont, scalingFactor );
		}

        /// <summary>
        /// Creates a font with the font attributes defined in the appearance.
        /// </summary>
        /// <param name="baseFont">The font used to base the return font on.</param>
		/// <returns>A font with the attributes in this Appearance.</returns>
        public override  System.Drawing.Font	CreateFont( System.Drawing.Font baseFont)
		{
			return this.RootAppearance.CreateFont( baseFont );
		}
		#endregion HasFontData

		#region ImageBackgroundStretchMargins

        /// <summary>
        /// Returns or sets the margins to stretch the image.
        /// </summary>
		/// <remarks>
		/// <p class="body">Use the <b>ImageBackgroundStretchMargins</b> to set the margin between the edge of an object associated with the <b>Appearance</b> where the image left can begin to be stretched to cover the entire background of the object or the middle of the background can begin to be stretched. When setting the <see cref="Appearance.ImageBackgroundStyle"/> to <see cref="ImageBackgroundStyle">ImageBackgroundStyle.ResizeMargins</see> (obsolete), this property is used to set the start point of the stretching.</p>
		/// <p class="note"><b>Note:</b> The <b>ImageBackgroundStretchMargins</b> property expects a delimited string such as "123, 310, 41, 1" where the first item in the list represents the left margin, the second item is the top margin, the third item is the right margin, and the fourth number is the top margin.</p>
		/// </remarks>
        public override ImageBackgroundStretchMargins ImageBackgroundStretchMargins
		{
			get
			{
				return this.RootAppearance.ImageBackgroundStretchMargins;
			}
			set
			{
				this.RootAppearance.ImageBackgroundStretchMargins = value;
			}
		}
		#endregion ImageBackgroundStretchMargins

		#region NonDefaultSettings

		/// <summary>
		/// Returns the AppearancePropFlags that specify which appearance properties have non-default values
		/// for this appearance.
		/// </summary>
		/// <remarks>
		/// <p class="body">Gets the <see cref="Infragistics.Win.AppearancePropFlags"/> that specify which appearance properties of an <b>Appearance</b> have non-default settings.</p>
		/// </remarks>
	    [ EditorBrowsable(EditorBrowsableState.Advanced) ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		[ Browsable (false) ]
	    public override AppearancePropFlags NonDefaultSettings
		{
			get
			{
				return this.RootAppearance.NonDefaultSettings;
			}
		}
		#endregion NonDefaultSettings

		#region ImageBackgroundDisabled

        /// <summary>
        /// Returns or sets the background image for a disabled object
        /// </summary>
        /// <remarks>
        /// <p class="body">Use the <b>ImageBackgroundDisabled</b> property to set the background image of an object that appears when the object is disabled. When the object is disabled, this image will appear instead of the default <see cref="Appearance.ImageBackground"/>.</p>
        /// </remarks>
        public override System.Drawing.Image ImageBackgroundDisabled
        {
			get
			{
				return this.RootAppearance.ImageBackgroundDisabled;
			}
			set
			{
				this.RootAppearance.ImageBackgroundDisabled = value;
			}
		}
		/// <summary>
		/// Gets the appropriate ImageBackground based on the enabled state.
		/// </summary>
		/// <param name="enabled">Determines whether the element is enabled or not.</param>
		/// <returns>Returns the ImageBackgroundDisabled if the element is not enabled. Otherwise, it returns the ImageBackground.</returns>
		/// <remarks>
		/// <p class="body">Use the <b>GetImageBackground</b> property to get the appropriate background image for an object that appears based on its state. When the object is disabled, resolving it's state using this method will return the <see cref="Appearance.ImageBackgroundDisabled"/> if it is defined and the <see cref="Appearance.ImageBackground"/> otherwise.</p>
		/// </remarks>
		public override System.Drawing.Image GetImageBackground( bool enabled )
		{
			return this.RootAppearance.GetImageBackground( enabled );
		}
		#endregion //ImageBackgroundDisabled

		#region StyleLibraryName

		/// <summary>
        /// A string (CaseInsensitive) containing the name of a StyleLibrary member
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// <b>StyleLibraryName</b> is the collection key of a specific style library instance 
        /// in the Infragistics.Win.Appearance.StyleLibraries collection which is a collection of Stylelibrary instances.  It is used to scope a specific 
        /// appearance to a particular style library.  This allows the application to be 
        /// "skinnable" by changing out styles that are added.
        /// </p>
        /// </remarks>
        public override string StyleLibraryName
		{
			get
			{
				return this.RootAppearance.StyleLibraryName;
			}
			set
			{
				this.RootAppearance.StyleLibraryName = value;
			}
        }

		/// <summary>
        /// A string (CaseInsensitive) containing the name of a specific appearance object from a StyleLibrary member
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// Appearance objects can be pulled from a style library.  Thus, rather than create an Appearance
        /// the target object (i.e. UltraButton, or UltraMaskedEdit), it is possible to use the StyleResourceName
        /// to retrieve the object named in StyleLibraryName.GetAppearance( StyleResourceName ). 
        /// </p>
        /// </remarks>
		public override string StyleResourceName
		{
			get
			{
				return this.RootAppearance.StyleResourceName;
			}
			set
			{
				this.RootAppearance.StyleResourceName = value;
			}
		}
		#endregion //StyleResourceName

		#endregion Property Accessors

        #region LinkedAppearanceTypeConverter

		/// <summary>
		/// Converts <see cref="LinkedAppearance"/> to other types.
		/// </summary>
		/// <seealso cref="ComponentModel.ExpandableObjectConverter Class"/>
		/// <seealso cref="Appearance.AppearanceTypeConverter Class"/>
		public sealed class LinkedAppearanceTypeConverter : ExpandableObjectConverter
        {
			#region CanConvertTo

			/// <summary>
			/// Returns whether this converter can convert an object of the given type to the type of this converter.
			/// </summary>
			/// <param name="context">An <see cref="ComponentModel.ITypeDescriptorContext"/> that provides a format context.</param>
			/// <param name="destinationType">A <see cref="Type"/> that represents the destination type.</param>
			/// <returns>True if this converter can convert from the provided type, false if not.</returns>
			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
			{
				// InstanceDescriptor support lets the designer write this object as a constructor
				// call in generated code.
				if (destinationType == typeof(InstanceDescriptor))
					return true;

				return base.CanConvertTo(context, destinationType);

			}

			#endregion CanConvertTo

			#region ConvertTo

			/// <summary>
			/// Converts the provided value to the destination type.
			/// </summary>
			/// <param name="context">An <see cref="ComponentModel.ITypeDescriptorContext"/> that provides a format context.</param>
			/// <param name="culture">A <see cref="CultureInfo"/></param>
			/// <param name="value">The value that is to be converted.</param>
			/// <param name="destinationType">The type to convert the value to.</param>
			/// <returns>An <see cref="object"/> that is the converted value.</returns>
			/// <exception cref="ArgumentNullException">destinationType is null.</exception>
			public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
			{
				if (destinationType == null)
				{
					// The destination type must be non-null; the check runs before any conversion
					// is attempted.
					throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_0"));
				}

				if (destinationType == typeof(InstanceDescriptor) &&
							value is LinkedAppearance)
				{
					LinkedAppearance linkedAppearance = (LinkedAppearance)value;

					ConstructorInfo constructor;

					// If the Appearance object is referenced by a collection item we can re-serialize it out
					// with a collection reference instead of as a Appearance item directly.
					bool isLinkedToCollection = linkedAppearance.rootAppearance != null && 
						linkedAppearance.rootAppearance.IndexInCollection >= 0;

					Type typeDescriptor = typeof(LinkedAppearance);
					// Relies on the public LinkedAppearance(int id) constructor. If its signature
					// changes, GetConstructor returns null and the code falls through to the base
					// converter.
					constructor = typeDescriptor.GetConstructor(new Type[]{typeof(int)});

					if (constructor != null)
					{
						if (isLinkedToCollection)
						{
							// Complete is true, so the designer emits the construction with the
							// internal ID and nothing more. The link is expected to be
							// re-established from that ID.
							return new InstanceDescriptor(constructor, new object[]{linkedAppearance.InternalID}, true);
						}
						else
						{
							// Complete is false with ID 0. The designer constructs a placeholder
							// and then serializes the visible properties, which write through to a
							// newly created root.
							return new InstanceDescriptor(constructor, new object[]{0}, false);
						}
					}
				}

				return base.ConvertTo(context, culture, value, destinationType);
			}
			#endregion ConvertTo
		}
        #endregion LinkedAppearanceTypeConverter
	}
}
