using System;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.ComponentModel;
using System.Drawing.Imaging;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.Printing
{
	#region PageSection class
	
	[Serializable]
	[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
	public class PageSection : SubObjectBase,
		ISerializable, IDeserializationCallback
	{
		#region Private Vars
		
        private UIElementBorderStyle borderStyle;
		private Border3DSide borderSides = Border3DSide.All;
        private AppearanceHolder appearanceHolder;
        private Margins padding;
        private Margins margins;
        private UltraPrintDocument document;

        #endregion Private Vars

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        ///<param name="document">Reference to the parent document</param>
        public PageSection(UltraPrintDocument document)
        {
            // A section must always belong to a document. Only the deserialization constructor can
            // leave Document null, which is why the other members check it for null.
            if (document == null) throw new ArgumentNullException("document");
            this.document = document;
        }

		#region Deserialization Constructor

		/// <summary>Constructor used during deserialization</summary>
		/// <param name="info">Serialization information</param>
		/// <param name="context">Streaming context</param> 
		protected PageSection(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			// Only entries that were written are present, because GetObjectData skips default
			// values. Any field without an entry keeps its initializer, such as BorderSides = All.
			// Unknown entry names are ignored.
			foreach (SerializationEntry entry in info)
			{ 
				switch (entry.Name)
				{
					case "Margins":
						// Sub-objects rebuilt here are not hooked to SubObjectPropChangeHandler
						// yet. That happens in IDeserializationCallback.OnDeserialization, after
						// the whole graph is built.
						margins = (Margins)Utils.DeserializeProperty(entry, typeof(Margins), null);
						break;
					case "Padding":
						padding = (Margins)Utils.DeserializeProperty(entry, typeof(Margins), null);
						break;
					case "BorderSides":
						this.borderSides = (Border3DSide)Utils.DeserializeProperty(entry, typeof(Border3DSide), this.borderSides);
						break;
					case "BorderStyle":
						this.borderStyle = (UIElementBorderStyle)Utils.DeserializeProperty(entry, typeof(UIElementBorderStyle), this.borderStyle);
						break;
					case "Tag":
						base.DeserializeTag(entry);
						break;
					case "Appearance":
						this.appearanceHolder = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null);
						break;
				}
			}
		}
		#endregion Deserialization Constructor

		#endregion Constructor
		

		#region Appearance

        /// <summary>
        /// Accesses the PageSection's 'Appearance' colors, images, etc.
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_PageSection_P_Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public AppearanceBase Appearance
        {
            get 
            { 
                // The getter creates the holder on demand, so reading Appearance allocates it.
                // Code that only wants to test for one should use HasAppearance, which never
                // allocates.
                if (null == this.appearanceHolder)
                    this.CreateAppearanceHolder(ref this.appearanceHolder);

                return this.appearanceHolder.Appearance; 
            }
            set
            {
                // Notification fires even when SetAppearanceHolder left the holder unchanged.
                this.SetAppearanceHolder(ref this.appearanceHolder, value);
                this.NotifyPropChange(UltraPrintDocumentPropertyIds.Appearance);
            }
        }

		/// <summary>
		/// Indicates if this PageSection has an appearance.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasAppearance
		{
			// Reads the field, not the property, so this check never creates a holder.
			get { return null != this.appearanceHolder && this.appearanceHolder.HasAppearance; }
		}

		/// <summary>
		/// Returns true if the Appearance needs to be serialized.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeAppearance()
		{
			return null != this.appearanceHolder && this.appearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the Appearance.
		/// </summary>
		public void ResetAppearance()
		{
			if (this.HasAppearance)
			{
				this.appearanceHolder.Reset();
                this.NotifyPropChange(UltraPrintDocumentPropertyIds.Appearance);
			}
		}

		#endregion Appearance
		#region BorderSides

		/// <summary>
		/// Returns or sets a value which determines how the cell borders should be displayed
		/// when the BorderStyle for the element is set to Solid or 3D. 
		/// </summary>
		[DefaultValue(UIElementBorderStyle.Default)]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_PageSection_P_BorderStyle")]
		public UIElementBorderStyle BorderStyle  
		{
			get 
			{ 
				return this.borderStyle;
			}
			set 
			{ 
				// An equal value returns before the document check, so resetting to the current
				// value is always allowed.
				if ( value == this.borderStyle )
					return;

                // The document is asked before the field changes. If it rejects a size change by
                // throwing, the old value and state stay as they were.
                if (Document != null)
                    Document.VerifyPageSectionSizeChangeSupported();

				// set the new value
				//
				this.borderStyle = value;
	            this.NotifyPropChange(UltraPrintDocumentPropertyIds.BorderStyle );
			}
		}

		/// <summary>
		/// Returns or sets which borders are to be drawn. Borders which are not 
		/// enabled via this property will not be drawn.
		/// </summary>
		[DefaultValue(Border3DSide.All)]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_PageSection_P_BorderSides")]
		public Border3DSide BorderSides  
		{
			get 
			{ 
				return this.borderSides;
			}
			set 
			{ 
				// Same order as BorderStyle: skip equal values, let the document veto, then assign
				// and notify.
				if ( value == this.borderSides )
					return;

				if ( Document != null )
					Document.VerifyPageSectionSizeChangeSupported();

				this.borderSides = value;
				this.NotifyPropChange(UltraPrintDocumentPropertyIds.BorderSides );
			}
		}

		#endregion BorderSides

		#region Padding
        /// <summary>
        /// Returns a <see cref="Margins"/> instance that contains the left, top, right, and bottom padding for this page section.
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_PageSection_P_Padding")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]

        public Margins Padding
        {
            get
            {
                // Created lazily with zero on every side. The handler is attached at creation so
                // later edits reach OnSubObjectPropChanged.
                if (null == this.padding)
                {
                    this.padding = new Margins(0, 0, 0, 0, false);
                    this.padding.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                return this.padding;
            }
        }

		/// <summary>
		/// Indicates if this PageSection has a padding.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasPadding
		{
			// Tests the field so that asking does not allocate. After Padding has been read once,
			// this is true even if every value is zero.
			get { return null != this.padding; }
		}

		/// <summary>
		/// Returns true if the Padding needs to be serialized.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializePadding()
		{
			// Uses the field rather than the Padding property to avoid creating an instance only
			// to serialize nothing.
			return null != this.padding && this.padding.ShouldSerialize();
		}

		/// <summary>
		/// Resets the Padding.
		/// </summary>
		public void ResetPadding()
		{
			if (null != this.padding)
				this.padding.Reset();
		}

		#endregion Padding

        /// <summary>
        /// Returns a reference to the parent <see cref="UltraPrintDocument"/>.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UltraPrintDocument Document
        {
            get { return this.document; }
        }

        #region Margins

        /// <summary>
        /// Returns a <see cref="Margins"/> instance that contains the left, top, right, and bottom margins.
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_PageSection_P_Margins")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Margins Margins
        {
            get
            {
                // Same lazy pattern as Padding. HasMargins and ShouldSerializeMargins read the
                // field directly so they never allocate.
                if (null == this.margins)
                {
                    this.margins = new Margins( 0, 0, 0, 0, false );
                    this.margins.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                return this.margins;
            }
        }

		/// <summary>
		/// Indicates if this PageSection has a margins.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasMargins
		{
			get { return null != this.margins; }
		}

		/// <summary>
		/// Returns true if the Margins need to be serialized.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeMargins()
		{
			return null != this.margins && this.margins.ShouldSerialize();
		}

		/// <summary>
		/// Resets the Margins.
		/// </summary>
		public void ResetMargins()
		{
			if (null != this.margins)
				this.margins.Reset();
		}

		#endregion Margins

		private void CreateAppearanceHolder( ref AppearanceHolder appearanceHolder )
		{ 
            if (null == appearanceHolder)
			{ 
				appearanceHolder = new AppearanceHolder( );
				appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}
		}


		/// <summary>
		/// Assigns only when there is no holder, the holder is empty, or the value differs. Setting
		/// the current appearance again does not touch the holder.
		/// </summary>
		private void SetAppearanceHolder( ref AppearanceHolder appearanceHolder, AppearanceBase value )
		{ 
			// if we don't have one then allocate one
			//
            if ( null == appearanceHolder || !appearanceHolder.HasAppearance || 
				 value != appearanceHolder.Appearance )
			{ 
                if (null == appearanceHolder)
					this.CreateAppearanceHolder( ref appearanceHolder );

                appearanceHolder.Appearance = value;
			}								
		}

		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when a property on a subobject has changed.
		/// </summary>        
		protected override void OnSubObjectPropChanged(PropChangeInfo propChangeInfo)
		{
            // Appearance changes are matched against RootAppearance, the appearance object the
            // holder wraps, not against the holder itself.
            if (this.HasAppearance && propChangeInfo.Source == this.appearanceHolder.RootAppearance)
            {
                this.NotifyPropChange(UltraPrintDocumentPropertyIds.Appearance, propChangeInfo);
                return;
            }

            if (propChangeInfo.Source == this.padding)
            {
                // Padding and margins change the section's size, so the document may veto them
                // like border changes. Here the sub-object already holds the new value when the
                // check runs.
                if (null != this.Document)
                    this.Document.VerifyPageSectionSizeChangeSupported();

                this.NotifyPropChange(UltraPrintDocumentPropertyIds.Padding, propChangeInfo);
                return;
            }

            if (propChangeInfo.Source == this.margins)
            {
                if (null != this.Document)
                    this.Document.VerifyPageSectionSizeChangeSupported();

                this.NotifyPropChange(UltraPrintDocumentPropertyIds.Margins, propChangeInfo);
                return;
            }

            // Sources this class does not recognise go to the base handler.
            base.OnSubObjectPropChanged(propChangeInfo);
		}
		#endregion OnSubObjectPropChanged

        /// <summary>
        /// Called to render this PageSection into the specified <paramref name="g">Graphics</paramref> 
        /// starting at the specified <paramref name="sectionRect"/> based off the <paramref name="clientRect"/>.
        /// </summary>
        /// <param name="g">Graphics instance to draw into</param>
        /// <param name="sectionRect">Rectangle defining the boundaries of where this PageSection 
        /// should be rendered</param>
        /// <param name="clientRect">The overall boundary of the PageSection.</param>
        public virtual void PrintSection(Graphics g, Rectangle sectionRect, Rectangle clientRect)
        {
            // HasAppearance is tested first so printing never creates an empty holder through the
            // Appearance getter.
            AppearanceBase appearance = this.HasAppearance ? this.Appearance : null;
            // Margins are outside the drawn area: background, borders and image all start inside
            // them.
            if (null != this.margins)
                sectionRect = this.margins.AdjustRect(sectionRect, false);

            this.PrintBackgroundHelper(appearance, g, sectionRect, clientRect);
        }

        private Rectangle PrintBackgroundHelper(
            AppearanceBase appearance,
            Graphics g,
            Rectangle workRect,
            Rectangle parentClientRect )
        {
            // With no document there is no PrintColorStyle, so nothing is drawn and the rect comes
            // back unchanged.
            if (this.Document == null)
                return workRect;

            // With no appearance, an empty AppearanceData is used. Then no back color or image
            // flags are set, and only the borders can draw.
            AppearanceData appData = null != appearance ? appearance.Data : new AppearanceData();
            AlphaBlendMode alphaLevel = AlphaBlendMode.Disabled;

            // draw the background color, taking into account that it may have
            // a graduated fill (when the back color is set)
            //
            if (appData.HasPropertyBeenSet(AppearancePropFlags.BackColor))
            {
                // figure out which rect to base the gradient off of
                //
                Rectangle gradScanRect;

                // Form, Container and Client gradients span the whole client rect, so adjacent
                // sections can share one continuous gradient. Other values scale the gradient to
                // this section alone.
                switch (appData.BackGradientAlignment)
                {
                    case GradientAlignment.Form:
                    case GradientAlignment.Container:
                    case GradientAlignment.Client:
                        gradScanRect = parentClientRect;
                        break;
                    default:
                        gradScanRect = workRect;
                        break;
                }

                // reset the alignment so the DrawBackColor won't recalc the rect
                //
                appData.BackGradientAlignment = GradientAlignment.Element;

                // The alignment was set to Element just above, so DrawBackColor uses gradScanRect
                // exactly as passed instead of working out a rect from a null control.
                DrawUtility.DrawBackColor((Control)null, 
										 g, ref appData, 
										 gradScanRect, workRect, 
										 true, alphaLevel, this.Document.PrintColorStyle);
            }

            // draw the border if a border style is in effect
            if( this.borderStyle != UIElementBorderStyle.Default && 
                this.borderStyle != UIElementBorderStyle.None )
            {
                // make sure we have an appearance requested for these props
                //
                if ( !appData.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
                    appData.BorderColor = SystemColors.WindowFrame;


                // Default colors are filled in only when the appearance left them unset. Explicit
                // border colors always win.
                if ( !appData.HasPropertyBeenSet( AppearancePropFlags.BorderColor3DBase ) )
                    appData.BorderColor3DBase = SystemColors.Control;

				// Take the border widths into account when adjusting the work rect.
				//
				UIElementBorderWidths borderWidths = DrawUtility.CalculateBorderWidths( this.borderStyle, this.borderSides, null );

                DrawUtility.DrawBorders( g, this.borderStyle, 
										this.borderSides, 
										ref appData, 
										alphaLevel,
										workRect,
										workRect,
										this.Document.PrintColorStyle );

				// Adjust the work rect to prevent the background image from overlapping the
				// borders we drew in the above call.
				//
				workRect.X += borderWidths.Left;
				// For example, a 1-pixel border on all sides turns (0,0,100,50) into (1,1,98,48).
				// Each dimension loses both opposite widths.
				workRect.Width -= borderWidths.Left + borderWidths.Right;
				workRect.Y += borderWidths.Top;
				workRect.Height -= borderWidths.Top + borderWidths.Bottom;
            }
			
            // draw the background image if present
            //
            if ( (appData.HasPropertyBeenSet(AppearancePropFlags.ImageBackground)) )
            {
                Rectangle gradScanRect;

                // Same rect choice as the gradient. Setting the origin to Relative afterwards
                // makes DrawImageBackground place the image against gradScanRect as passed.
                switch (appData.ImageBackgroundOrigin)
                {
                    case ImageBackgroundOrigin.Form:
                    case ImageBackgroundOrigin.Container:
                    case ImageBackgroundOrigin.Client:
                        gradScanRect = parentClientRect;
                        break;
                    default:
                        gradScanRect = workRect;
                        break;
                }

				appData.ImageBackgroundOrigin = ImageBackgroundOrigin.Relative;

                DrawUtility.DrawImageBackground( g, 
                                                 ref appData,
                                                 alphaLevel,
                                                 workRect,
                                                 (Control)null,
                                                 gradScanRect,
												 (ImageAttributes)null,
                                                 this.Document.PrintColorStyle,
												 true );
            }

            return workRect;
        }

		/// <summary>
		/// Indicates whether any property needs to be serilaized.
		/// </summary>
		/// <returns></returns>
		public virtual bool ShouldSerialize()
		{
            // Must match the checks in GetObjectData, so that a section reporting nothing to
            // serialize writes no entries.
            return this.BorderSides != Border3DSide.All || UIElementBorderStyle.Default != borderStyle
                || this.ShouldSerializeAppearance( ) || this.ShouldSerializePadding()
                || this.ShouldSerializeMargins() || base.ShouldSerializeTag( );
		}

        /// <summary>
		/// Resets the state of the instance to its original values.
		/// </summary>
		public virtual void Reset()
		{
			// These go through the property setters, so each actual change asks the document and
			// raises a notification. Values that are already at their defaults skip both.
			this.BorderSides = Border3DSide.All;
			this.BorderStyle = UIElementBorderStyle.Default;

            this.ResetAppearance( );
            this.ResetPadding();
            this.ResetMargins();

			base.ResetTag( );
		}

        #region ToString

        public override string ToString()
        {
            return "Page Section";
        }

        #endregion ToString

		/// <summary>
		/// Returns the section's area.
		/// </summary>
		/// <param name="sectionRect">Specifies the section's outer most client area inside which the margins are defined.</param>
		/// <param name="area">Specifies the area of the page section for which we need to return the area.</param>
		/// <returns>A rectangle specifying the section's area.</returns>
		internal Rectangle GetSectionArea( Rectangle sectionRect, PageSectionArea area )
		{
			// Areas nest from the outside in: entire section, then inside margins, then inside
			// borders, then inside padding. Each early return stops at the requested layer.
			if ( PageSectionArea.EntireSection == area )
				return sectionRect;

			if ( null != margins )
				sectionRect = margins.AdjustRect( sectionRect, false );

			if ( PageSectionArea.WithinMargins == area )
				return sectionRect;

			// If the borders are drawn then adjust the rect because it shouldn't
			// include the border sides coordinates.
			//
			if ( UIElementBorderStyle.None != borderStyle && UIElementBorderStyle.Default != borderStyle && (Border3DSide)0 != borderSides )
			{
				UIElementBorderWidths borderWidths = DrawUtility.CalculateBorderWidths( this.borderStyle, this.borderSides, null );

				sectionRect.X += borderWidths.Left;
				sectionRect.Width -= borderWidths.Left + borderWidths.Right;
				sectionRect.Y += borderWidths.Top;
				sectionRect.Height -= borderWidths.Top + borderWidths.Bottom;
			}

			if ( PageSectionArea.WithinBorders == area )
				return sectionRect;

			if ( null != padding )
				sectionRect = padding.AdjustRect( sectionRect, false );

			return sectionRect;
		}

		/// <summary>
		/// Resolves effective appearance for the instance.
		/// </summary>
		/// <param name="appearance">Through parameter to be populated with effective appearance data for the instance.</param>
		/// <param name="requestedProps">Through parameter to be populated with the properties requested for the resolution.</param>
		public void ResolveAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// The section's appearance is merged before the document's. The section's own settings
			// are applied first, and the document's are merged after them.
			if ( this.HasAppearance )
				this.Appearance.MergeData( ref appearance, ref requestedProps );

			if ( null != this.Document && this.Document.HasAppearance )
                this.Document.Appearance.MergeData( ref appearance, ref requestedProps );
		}

		#region ISerializable Members

		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Only non-default values are written. This keeps the stream small and lets the
			// deserialization constructor fall back to its initial values for anything absent.
			if (this.ShouldSerializeMargins())
				Utils.SerializeProperty(info, "Margins", this.Margins);

			if (this.ShouldSerializePadding())
				Utils.SerializeProperty(info, "Padding", this.Padding);

			if (Border3DSide.All != this.BorderSides)
				Utils.SerializeObjectProperty(info, "BorderSides", this.BorderSides);

			if (UIElementBorderStyle.Default != this.BorderStyle)
				Utils.SerializeObjectProperty(info, "BorderStyle", this.BorderStyle);

			// The holder itself is written, not the appearance, because the constructor reads the
			// "Appearance" entry back as an AppearanceHolder.
			if (this.ShouldSerializeAppearance())
				Utils.SerializeProperty(info, "Appearance", this.appearanceHolder);

			if (this.ShouldSerializeTag())
				this.SerializeTag(info);

			// Derived classes add their own entries through this virtual after the base entries
			// are written.
			this.GetObjectData(info, context);
		}

		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{ 
		}
		#endregion ISerializable Members

		#region IDeserializationCallback Members

		/// <summary>
		/// Handlers are attached here, not in the constructor, so they are added once the graph is
		/// complete. This matches what the lazy getters do for new instances.
		/// </summary>
		void IDeserializationCallback.OnDeserialization(object sender)
		{
			// hook up the event notifications
			//
			if (null != this.appearanceHolder)
				this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			if (null != this.margins)
				this.margins.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			if (null != this.padding)
				this.padding.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			// Derived classes finish their own setup after the base hooks are in place.
			this.OnDeserialization(sender);
		}

		/// <summary>
		/// Called after all sub-objects have been deserialized.
		/// </summary>
		/// <param name="sender"></param>
		protected virtual void OnDeserialization(object sender)
		{ 
		}
		#endregion IDeserializationCallback Members

		#region OnDispose
		protected override void OnDispose()
		{ 
			if (this.appearanceHolder != null)
			{
				// Unhooked before Reset so that clearing the holder does not send notifications
				// back into a section being disposed.
				this.appearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.appearanceHolder.Reset();
				this.appearanceHolder = null;
			}

			base.OnDispose();		
		}
		#endregion OnDispose

		#region InitializeFrom

		/// <summary>
		/// Initializes this instance with property values copied from the instance passed in.
		/// </summary>
		/// <param name="source">PageSection instance to copy property values from</param>
		public virtual void InitializeFrom( PageSection source )
		{
			// Reset runs before the null check. Passing null therefore returns this section to its
			// defaults.
			this.Reset();

			if ( null == source )
				return;

			// Appearance
			//
			if ( this.HasAppearance || source.HasAppearance )
			{
				// The holder is created here by hand so that a missing holder still gets the
				// change handler, the same way the lazy getter attaches it.
				if ( null == this.appearanceHolder )
				{	
					this.appearanceHolder = new AppearanceHolder( );

					// hook up the event notifications
					//
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( source.HasAppearance )
					this.appearanceHolder.InitializeFrom( source.appearanceHolder );
				else
					this.appearanceHolder.Reset( );
			}

			// Padding
			//
			if ( this.HasPadding || source.HasPadding )
			{
				// The Padding getter creates the instance if only the source has one. The reset
				// clears old values before the copy.
				this.Padding.Reset();

				if ( source.HasPadding )
				{ 
					// Values are copied one by one, so this section keeps its own Margins instance
					// and its event hook instead of sharing the source's.
					this.Padding.Left	 = source.Padding.Left;
					this.Padding.Top		 = source.Padding.Top;
					this.Padding.Right	 = source.Padding.Right;
					this.Padding.Bottom	 = source.Padding.Bottom;
					this.Padding.Tag		 = source.Padding.Tag;
				}
			}

			// Margins
			//
			if ( this.HasMargins || source.HasMargins )
			{
				// Same copy pattern as Padding.
				this.Margins.Reset();

				if ( source.HasMargins )
				{ 
					this.Margins.Left	 = source.Margins.Left;
					this.Margins.Top		 = source.Margins.Top;
					this.Margins.Right	 = source.Margins.Right;
					this.Margins.Bottom	 = source.Margins.Bottom;
					this.Margins.Tag		 = source.Margins.Tag;
				}
			}

			// Borders
			//
			this.borderSides		 = source.borderSides;
			// Borders are copied into the fields directly. That skips the document's size-change
			// check and the property notifications that the setters would raise.
			this.borderStyle		 = source.borderStyle;

			// Others
			//
			this.tagValue	 = source.tagValue;
		}


		#endregion // InitializeFrom
    }
	#endregion PageSection class
}
