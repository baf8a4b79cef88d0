using System;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;

using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinProgressBar;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using System.Windows.Forms;
using ProgressBarStyle = Infragistics.Win.UltraWinProgressBar.ProgressBarStyle;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// A control tool which contains a progress bar control.
	/// </summary>
	[Serializable]
	public class ProgressBarTool : EditorToolBase
	{
		/// <summary>
		/// Width part of DefaultSize; the height of 16 is written inline there.
		/// </summary>
		private const int DEFAULT_PROGRESS_WIDTH = 90;

		// Serialization...
		//
		private ProgressBarToolExtraSharedProps serializedProps;

		/// <summary>
		/// Initializes a new <b>ProgressBarTool</b>
		/// </summary>
		/// <param name="key">Unique identifier for the tool</param>
		public ProgressBarTool(string key) : base(key) { }

		/// <summary>
		/// Constructor used during deserialization.
		/// </summary><param name="info">Serialization info</param><param name="context">Streaming context</param>
		protected ProgressBarTool(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// Walks every stored entry by name rather than fetching fixed keys, so entries missing
			// from the stream keep the defaults of the freshly created SerializedProps, and
			// unknown names are ignored.
			SerializationInfoEnumerator e = info.GetEnumerator();

			while (e.MoveNext())
			{
				SerializationEntry sEntry = e.Current;

				switch (sEntry.Name)
				{
					case "Maximum":
						// Values are parked in SerializedProps, not ExtraSharedProps, because the
						// shared props are only wired up once the tool joins a collection;
						// Initialize copies them across.
						this.SerializedProps.maximum = (int)Utils.DeserializeProperty(sEntry, typeof(int), this.SerializedProps.maximum);
						break;

					case "Minimum":
						this.SerializedProps.minimum = (int)Utils.DeserializeProperty(sEntry, typeof(int), this.SerializedProps.minimum);
						break;

					case "Style":
						this.SerializedProps.style = (ProgressBarToolStyle)Utils.DeserializeProperty(sEntry, typeof(ProgressBarToolStyle), this.SerializedProps.style);
						break;

					case "Value":
						this.SerializedProps.toolValue = (int)Utils.DeserializeProperty(sEntry, typeof(int), this.SerializedProps.toolValue);
						break;

					case "ProgressFillAppearance":
						// Appearance holders fall back to null rather than to the current field,
						// so a missing entry leaves no holder allocated.
						this.SerializedProps.progressFillAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty(sEntry, typeof(AppearanceHolder), null);
						break;

					case "ProgressAppearance":
						this.SerializedProps.progressAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty(sEntry, typeof(AppearanceHolder), null);
						break;

					case "ProgressText":
						this.SerializedProps.progressText = (string)Utils.DeserializeProperty(sEntry, typeof(string), this.SerializedProps.progressText);
						break;

					case "ProgressFormat":
						this.SerializedProps.progressFormat = (string)Utils.DeserializeProperty(sEntry, typeof(string), this.SerializedProps.progressFormat);
						break;

					case "ProgressBorderStyle":
						this.SerializedProps.progressBorderStyle = (UIElementBorderStyle)Utils.DeserializeProperty(sEntry, typeof(UIElementBorderStyle), this.SerializedProps.progressBorderStyle);
						break;
				}
			}
		}

		#region ProgressAppearance

		/// <seealso cref="HasProgressAppearance"/>
		/// <seealso cref="ResetProgressAppearance"/>
		[LocalizedDescription("LD_ProgressBarTool_P_ProgressAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase ProgressAppearance
		{
			get { return this.ExtraSharedProps.ProgressAppearance; }
			set { this.ExtraSharedProps.ProgressAppearance = value; }
		}

		/// <summary>
		/// Returns true if the <see cref="ProgressAppearance"/> has been allocated.
		/// </summary>
		/// <seealso cref="ResetProgressAppearance"/>
		/// <seealso cref="ProgressAppearance"/>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasProgressAppearance
		{
			get { return this.ExtraSharedProps.HasProgressAppearance; }
		}

		/// <summary>
		/// Determines if the <see cref="ProgressAppearance"/> should be serialized.
		/// </summary>
		/// <returns>Boolean determining if the specified property should be serialized.</returns>
		protected bool ShouldSerializeProgressAppearance()
		{
			// Only the root tool writes shared values; linked copies read the same props and would
			// otherwise save them twice.
			return this.IsRootTool && this.ExtraSharedProps.ShouldSerializeProgressAppearance();
		}

		/// <summary>
		/// Resets the <see cref="ProgressAppearance"/> to its default value.
		/// </summary>
		/// <seealso cref="HasProgressAppearance"/>
		/// <seealso cref="ProgressAppearance"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetProgressAppearance()
		{
			this.ExtraSharedProps.ResetProgressAppearance();
		}
		#endregion //ProgressAppearance

		#region ProgressFillAppearance

		/// <seealso cref="HasProgressFillAppearance"/>
		/// <seealso cref="ResetProgressFillAppearance"/>
		[LocalizedDescription("LD_ProgressBarTool_P_ProgressFillAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase ProgressFillAppearance
		{
			get { return this.ExtraSharedProps.ProgressFillAppearance; }
			set { this.ExtraSharedProps.ProgressFillAppearance = value; }
		}

		/// <summary>
		/// Returns true if the <see cref="ProgressFillAppearance"/> has been allocated.
		/// </summary>
		/// <seealso cref="ResetProgressFillAppearance"/>
		/// <seealso cref="ProgressFillAppearance"/>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasProgressFillAppearance
		{
			get { return this.ExtraSharedProps.HasProgressFillAppearance; }
		}

		/// <summary>
		/// Determines if the <see cref="ProgressFillAppearance"/> should be serialized.
		/// </summary>
		/// <returns>Boolean determining if the specified property should be serialized.</returns>
		protected bool ShouldSerializeProgressFillAppearance()
		{
			return this.IsRootTool && this.ExtraSharedProps.ShouldSerializeProgressFillAppearance();
		}

		/// <summary>
		/// Resets the <see cref="ProgressFillAppearance"/> to its default value.
		/// </summary>
		/// <seealso cref="HasProgressFillAppearance"/>
		/// <seealso cref="ProgressFillAppearance"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetProgressFillAppearance()
		{
			this.ExtraSharedProps.ResetProgressFillAppearance();
		}
		#endregion //ProgressFillAppearance

		#region Maximum

		/// <seealso cref="ResetMaximum"/>
		[LocalizedDescription("LD_ProgressBarTool_P_Maximum")]
		[LocalizedCategory("LC_Behavior")]
		public int Maximum
		{
			get { return this.ExtraSharedProps.Maximum; }
			set { this.ExtraSharedProps.Maximum = value; }
		}

		/// <summary>
		/// Determines if the <see cref="Maximum"/> should be serialized.
		/// </summary>
		/// <returns>Boolean determining if the specified property should be serialized.</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeMaximum()
		{
			// 100 matches DefaultMaximum in the shared props class; changing one without the other
			// makes ResetMaximum and this check disagree.
			if (this.IsRootTool &&
				100 != this.ExtraSharedProps.Maximum)
				return true;

			return false;
		}

		/// <summary>
		/// Resets the <see cref="Maximum"/> to its default value.
		/// </summary>
		/// <seealso cref="Maximum"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMaximum()
		{
			this.Maximum = 100;
		}
		#endregion //Maximum

		#region Minimum

		/// <seealso cref="ResetMinimum"/>
		[LocalizedDescription("LD_ProgressBarTool_P_Minimum")]
		[LocalizedCategory("LC_Behavior")]
		public int Minimum
		{
			get { return this.ExtraSharedProps.Minimum; }
			set { this.ExtraSharedProps.Minimum = value; }
		}

		/// <summary>
		/// Determines if the <see cref="Minimum"/> should be serialized.
		/// </summary>
		/// <returns>Boolean determining if the specified property should be serialized.</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeMinimum()
		{
			// 0 matches DefaultMinimum in the shared props class.
			if (this.IsRootTool &&
				0 != this.ExtraSharedProps.Minimum)
				return true;

			return false;
		}

		/// <summary>
		/// Resets the <see cref="Minimum"/> to its default value.
		/// </summary>
		/// <seealso cref="Minimum"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMinimum()
		{
			this.Minimum = 0;
		}
		#endregion //Minimum

		#region ProgressFormat

		/// <seealso cref="ResetProgressFormat"/>
		[LocalizedDescription("LD_ProgressBarTool_P_ProgressFormat")]
		[LocalizedCategory("LC_Behavior")]
		[Localizable(true)]
		public string ProgressFormat
		{
			get { return this.ExtraSharedProps.ProgressFormat; }
			set { this.ExtraSharedProps.ProgressFormat = value; }
		}

		/// <summary>
		/// Determines if the <see cref="ProgressFormat"/> should be serialized.
		/// </summary>
		/// <returns>Boolean determining if the specified property should be serialized.</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeProgressFormat()
		{
			if (this.IsRootTool &&
				this.ExtraSharedProps.ProgressFormat != ProgressBarToolExtraSharedProps.DefaultProgressFormat)
				return true;

			return false;
		}

		/// <summary>
		/// Resets the <see cref="ProgressFormat"/> to its default value.
		/// </summary>
		/// <seealso cref="ProgressFormat"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetProgressFormat()
		{
			this.ProgressFormat = ProgressBarToolExtraSharedProps.DefaultProgressFormat;
		}
		#endregion //ProgressFormat

		#region ProgressText

		/// <seealso cref="ResetProgressText"/>
		[LocalizedDescription("LD_ProgressBarTool_P_ProgressText")]
		[LocalizedCategory("LC_Behavior")]
		[Localizable(true)]
		[TypeConverter(typeof(ProgressBarLabelTypeConverter))]
		public string ProgressText
		{
			get { return this.ExtraSharedProps.ProgressText; }
			set { this.ExtraSharedProps.ProgressText = value; }
		}

		/// <summary>
		/// Determines if the <see cref="ProgressText"/> should be serialized.
		/// </summary>
		/// <returns>Boolean determining if the specified property should be serialized.</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeProgressText()
		{
			if (this.IsRootTool &&
				this.ExtraSharedProps.ProgressText != ProgressBarToolExtraSharedProps.DefaultProgressText)
				return true;

			return false;
		}

		/// <summary>
		/// Resets the <see cref="ProgressText"/> to its default value.
		/// </summary>
		/// <seealso cref="ProgressText"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetProgressText()
		{
			this.ProgressText = ProgressBarToolExtraSharedProps.DefaultProgressText;
		}
		#endregion //ProgressText

		#region ProgressBorderStyle

		/// <seealso cref="ResetProgressBorderStyle"/>
		[LocalizedDescription("LD_ProgressBarTool_P_ProgressBorderStyle")]
		[LocalizedCategory("LC_Appearance")]
		public UIElementBorderStyle ProgressBorderStyle
		{
			get { return this.ExtraSharedProps.ProgressBorderStyle; }
			set { this.ExtraSharedProps.ProgressBorderStyle = value; }
		}

		/// <summary>
		/// Determines if the <see cref="ProgressBorderStyle"/> should be serialized.
		/// </summary>
		/// <returns>Boolean determining if the specified property should be serialized.</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeProgressBorderStyle()
		{
			if (this.IsRootTool &&
				ProgressBarToolExtraSharedProps.DefaultProgressBorderStyle != this.ExtraSharedProps.ProgressBorderStyle)
				return true;

			return false;
		}

		/// <summary>
		/// Resets the <see cref="ProgressBorderStyle"/> to its default value.
		/// </summary>
		/// <seealso cref="ProgressBorderStyle"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetProgressBorderStyle()
		{
			this.ProgressBorderStyle = ProgressBarToolExtraSharedProps.DefaultProgressBorderStyle;
		}
		#endregion //ProgressBorderStyle

		#region Style

		/// <seealso cref="ResetStyle"/>
		[LocalizedDescription("LD_ProgressBarTool_P_Style")]
		[LocalizedCategory("LC_Appearance")]
		public ProgressBarToolStyle Style
		{
			get { return this.ExtraSharedProps.Style; }
			set { this.ExtraSharedProps.Style = value; }
		}

		/// <summary>
		/// Determines if the <see cref="Style"/> should be serialized.
		/// </summary>
		/// <returns>Boolean determining if the specified property should be serialized.</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeStyle()
		{
			if (this.IsRootTool &&
				ProgressBarToolStyle.Default != this.ExtraSharedProps.Style)
				return true;

			return false;
		}

		/// <summary>
		/// Resets the <see cref="Style"/> to its default value.
		/// </summary>
		/// <seealso cref="Style"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetStyle()
		{
			this.Style = ProgressBarToolStyle.Default;
		}
		#endregion //Style

		#region Value

		/// <summary>
		/// The value of the progress bar.
		/// </summary>
		/// <seealso cref="ResetValue"/>
		[LocalizedDescription("LD_ProgressBarTool_P_Value")]
		[LocalizedCategory("LC_Behavior")]
		public int Value
		{
			get 
			{
				// While the editor is live its value is newer than the stored one, so it is read
				// from the editor. During entry into edit mode the editor is not yet loaded, so
				// the stored value is used.
				if (this.IsInEditMode && !this.Editor.IsEnteringEditMode)
				{
					// An invalid editor value cannot be cast to int, so Minimum is returned in its
					// place.
					if (this.Editor.IsValid)
						return (int)this.Editor.Value;
					else
						return this.Minimum;
				}

				return this.ExtraSharedProps.Value; 
			}

			set 
			{ 
				// Compares against the stored value, not the getter, so an edit in progress does
				// not hide a real change.
				if (this.ExtraSharedProps.Value != value)
				{
					// Pushes the value into the live editor first so the displayed bar matches the
					// stored value.
					if( this.IsInEditMode )
						this.Editor.Value = value;

					// SetValue raises ToolValueChanged with this instance as the source, even when
					// the value is shared with linked copies.
					this.ExtraSharedProps.SetValue(value, this);

					// Notify linked tools so that they can invalidate themselves
					if ( this.SharedProps != null )
					{
						// All instances share one value, so every linked instance's element is
						// dirtied to repaint it, not just this one.
						foreach ( ToolBase linkedTool in this.SharedProps.ToolInstances )
						{
							// refresh the linked tool
							UIElement elem = linkedTool.UIElement;
							if( elem != null )
								elem.DirtyChildElements();
						}
					}
				}
			}
		}

		/// <summary>
		/// Determines if the Value should be serialized.
		/// </summary>
		/// <returns>Boolean determining if the specified property should be serialized.</returns>
		protected bool ShouldSerializeValue()
		{
			return this.IsRootTool && this.ExtraSharedProps.ShouldSerializeValue();
		}

		/// <summary>
		/// Resets the Value to its default value.
		/// </summary>
		/// <seealso cref="Value"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetValue()
		{
			// Sets 0, the stored default, whereas Reset sets Value to Minimum; the two differ when
			// Minimum is not 0.
			this.Value = 0;
		}
		#endregion //Value

		#region ProgressBarToolExtraSharedProps

		/// <summary>
		/// Contains information that can be shared between the root instance and
		/// its linked instances.
		/// </summary>
		class ProgressBarToolExtraSharedProps : SubObjectBase
		{
			/// <summary>
			/// When created for a linked copy this is the root tool, so change notifications and
			/// modification checks go through the root.
			/// </summary>
			ProgressBarTool owningTool;

			/// <summary>
			/// Created lazily by Editor and disposed in OnDispose.
			/// </summary>
			private ProgressBarEditor editor;


			internal const int			DefaultMinimum		= 0;
			internal const int			DefaultMaximum		= 100;
			internal const int			DefaultValue		= 0;
			internal const ProgressBarToolStyle DefaultStyle        = ProgressBarToolStyle.Default;
            /// <summary>
            /// Standard .NET percent format with no decimals, applied by the editor through
            /// GetFormatInfo.
            /// </summary>
            internal const string DefaultProgressFormat = "P0";
            internal const string DefaultProgressText = "[Formatted]";
			internal const UIElementBorderStyle DefaultProgressBorderStyle = UIElementBorderStyle.Default;

			internal int		maximum	        = DefaultMaximum;
			internal int		minimum	= DefaultMinimum;
			internal ProgressBarToolStyle style	= DefaultStyle;

			internal int toolValue						= DefaultValue;

			internal AppearanceHolder progressFillAppearanceHolder	= null;
			internal AppearanceHolder progressAppearanceHolder	= null;

			internal string progressFormat			= DefaultProgressFormat;
			internal string progressText			= DefaultProgressText;
			/// <summary>
			/// Defaults to UIElementBorderStyle.Default; GetBorderStyle maps that to InsetSoft when
			/// drawing.
			/// </summary>
			internal UIElementBorderStyle progressBorderStyle		= UIElementBorderStyle.Default;

			internal ProgressBarToolExtraSharedProps(ProgressBarTool owningTool)
			{
				this.owningTool = owningTool;
			}


			/// <summary>
			/// The editor provided by this control. Returns null if object not initialized.
			/// </summary>
			internal ProgressBarEditor	Editor
			{
				get
				{
					// The editor is built on first use and takes the current style and label.
					// Later changes to Style and ProgressText are pushed to it only once it
					// exists.
					if (null == this.editor)
					{
						this.editor = 
							new ProgressBarEditor(new ProgressBarToolExtraSharedProps.ProgressBarOwner(this));
	
						this.editor.Style = ToolStyleToProgressStyle(this.style);
						this.editor.Label = this.progressText;
					}

					return this.editor;
				}
			}


			#region ProgressFillAppearance

			internal AppearanceBase	ProgressFillAppearance
			{
				get
				{
					// Reading the appearance allocates a holder, so HasProgressFillAppearance can
					// turn true merely from a read. Serialization checks the holder's own state as
					// well.
					if (null == this.progressFillAppearanceHolder)
						this.ProgressFillAppearanceHolder = new AppearanceHolder();

					// The holder is re-bound to the toolbars manager on each access, so it
					// resolves named appearances through whichever manager currently owns the
					// tool.
					ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.progressFillAppearanceHolder, this.owningTool.ToolbarsManager);

					return this.progressFillAppearanceHolder.Appearance;
				}
				set
				{
					// Assigning the same appearance again skips the notification, unless the
					// holder is new or empty.
					if (null == this.progressFillAppearanceHolder ||
						!this.progressFillAppearanceHolder.HasAppearance ||
						value != this.progressFillAppearanceHolder.Appearance)
					{
						if (null == this.progressFillAppearanceHolder)
							this.ProgressFillAppearanceHolder = new AppearanceHolder();

						ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.progressFillAppearanceHolder, this.owningTool.ToolbarsManager);

						this.progressFillAppearanceHolder.Appearance = value;

						// Call NotifyPropChange to mark the data as dirty
						this.owningTool.CallNotifyPropChange(PropertyIds.ProgressFillAppearance);
					}
				}
			}

			internal bool HasProgressFillAppearance
			{
				get { return null != this.progressFillAppearanceHolder && this.progressFillAppearanceHolder.HasAppearance; }
			}

			internal bool ShouldSerializeProgressFillAppearance()
			{
				return this.HasProgressFillAppearance && this.progressFillAppearanceHolder.ShouldSerialize();
			}

			internal void ResetProgressFillAppearance()
			{
				if (this.HasProgressFillAppearance)
				{
					this.progressFillAppearanceHolder.Reset();

					this.owningTool.CallNotifyPropChange(PropertyIds.ProgressFillAppearance);
				}
			}

			internal AppearanceHolder ProgressFillAppearanceHolder
			{
				get { return this.progressFillAppearanceHolder; }
				set
				{
					// Goes through SetAppearanceHolder so the change handler moves from the old
					// holder to the new one; assigning the field directly leaves changes
					// unreported.
					this.SetAppearanceHolder(ref this.progressFillAppearanceHolder, value);
				}
			}
			#endregion //ProgressFillAppearance

			#region ProgressAppearance

			internal AppearanceBase	ProgressAppearance
			{
				get
				{
					if (null == this.progressAppearanceHolder)
						this.ProgressAppearanceHolder = new AppearanceHolder();

					ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.progressAppearanceHolder, this.owningTool.ToolbarsManager);

					return this.progressAppearanceHolder.Appearance;
				}
				set
				{
					if (null == this.progressAppearanceHolder ||
						!this.progressAppearanceHolder.HasAppearance ||
						value != this.progressAppearanceHolder.Appearance)
					{
						if (null == this.progressAppearanceHolder)
							this.ProgressAppearanceHolder = new AppearanceHolder();

						ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.progressAppearanceHolder, this.owningTool.ToolbarsManager);

						this.progressAppearanceHolder.Appearance = value;

						// Call NotifyPropChange to mark the data as dirty
						this.owningTool.CallNotifyPropChange(PropertyIds.ProgressAppearance);
					}
				}
			}

			internal bool HasProgressAppearance
			{
				get { return null != this.progressAppearanceHolder && this.progressAppearanceHolder.HasAppearance; }
			}

			internal bool ShouldSerializeProgressAppearance()
			{
				return this.HasProgressAppearance && this.progressAppearanceHolder.ShouldSerialize();
			}

			internal void ResetProgressAppearance()
			{
				if (this.HasProgressAppearance)
				{
					this.progressAppearanceHolder.Reset();

					this.owningTool.CallNotifyPropChange(PropertyIds.ProgressAppearance);
				}
			}

			internal AppearanceHolder ProgressAppearanceHolder
			{
				get { return this.progressAppearanceHolder; }
				set
				{
					this.SetAppearanceHolder(ref this.progressAppearanceHolder, value);
				}
			}
			#endregion //ProgressAppearance

			#region Maximum

			internal int Maximum
			{
				get { return this.maximum; }
				set
				{
					if (this.maximum != value)
					{
						// VerifyCanBeModified runs before the field is written, so a rejected
						// change leaves the old value in place.
						this.owningTool.VerifyCanBeModified();

						// No check against Minimum or Value is made here; the editor reads both
						// bounds through ProgressBarOwner.
						this.maximum = value;

						this.owningTool.CallNotifyPropChange(PropertyIds.Maximum);
					}
				}
			}
			#endregion //Maximum

			#region Minimum

			internal int Minimum
			{
				get { return this.minimum; }
				set
				{
					if (this.minimum != value)
					{
						this.owningTool.VerifyCanBeModified();

						this.minimum = value;

						this.owningTool.CallNotifyPropChange(PropertyIds.Minimum);
					}
				}
			}
			#endregion //Minimum

			#region ProgressBorderStyle

			internal UIElementBorderStyle ProgressBorderStyle
			{
				get { return this.progressBorderStyle; }
				set
				{
					if (this.progressBorderStyle != value)
					{
						// Undefined enum values are rejected before the modification check and
						// before any state changes.
						if (!Enum.IsDefined(typeof(UIElementBorderStyle), value))
							throw new InvalidEnumArgumentException("value", (int)value, typeof(UIElementBorderStyle));

						this.owningTool.VerifyCanBeModified();

						this.progressBorderStyle = value;

						this.owningTool.CallNotifyPropChange(PropertyIds.ProgressBorderStyle);
					}
				}
			}
			#endregion //ProgressBorderStyle

			#region ProgressFormat

			internal string ProgressFormat
			{
				get { return this.progressFormat; }
				set
				{
					if (this.progressFormat != value)
					{
						this.owningTool.VerifyCanBeModified();

						this.progressFormat = value;

						this.owningTool.CallNotifyPropChange(PropertyIds.ProgressFormat);
					}
				}
			}
			#endregion //ProgressFormat

			#region ProgressText

			internal string ProgressText
			{
				get 
				{
					return this.progressText; 
				}
				set
				{
					if (this.progressText != value)
					{
						this.owningTool.VerifyCanBeModified();

						this.progressText = value;

						if (this.editor != null)
							this.editor.Label = value;

						this.owningTool.CallNotifyPropChange(PropertyIds.ProgressText);
					}
				}
			}
			#endregion //ProgressText

			#region Style

			internal ProgressBarToolStyle Style
			{
				get { return this.style; }
				set
				{
					if (this.style != value)
					{
						if (Enum.IsDefined(typeof(ProgressBarToolStyle), value) == false)
							throw new InvalidEnumArgumentException("value", (int)value, typeof(ProgressBarToolStyle));

						this.owningTool.VerifyCanBeModified();

						this.style = value;

						if (this.editor != null)
							this.editor.Style = ToolStyleToProgressStyle(value);

						this.owningTool.CallNotifyPropChange(PropertyIds.Style);

					}
				}
			}
			#endregion //Style

			#region Value

			internal int Value
			{
				get { return toolValue; }
			}

			internal void SetValue(int value, ProgressBarTool tool)
			{
				// Boxes both ints and compares by value; this behaves the same as !=.
				if (!object.Equals(value, this.toolValue))
				{
					this.owningTool.VerifyCanBeModified();

					this.toolValue = value;

					// A tool not yet attached to a manager stores the value but raises no event.
					if (this.owningTool.ToolbarsManager != null)
						this.owningTool.ToolbarsManager.FireEvent(ToolbarEventIds.ToolValueChanged, new ToolEventArgs(tool));
				}
			}

			internal bool ShouldSerializeValue()
			{
				return DefaultValue != this.Value;
			}
			#endregion //Value

			private void SetAppearanceHolder(ref AppearanceHolder appearanceHolder, AppearanceHolder newHolder)
			{
				// Unhooks the old holder before replacing it so it no longer forwards its changes
				// here.
				if (appearanceHolder != newHolder)
				{
					if (null != appearanceHolder)
						appearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

					appearanceHolder = newHolder;

					if (null != appearanceHolder)
						appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
			}
			/// <summary>
			/// Both System and Continuous map to Continuous; System differs only in the themed
			/// alpha chosen in ResolveAppearancePhaseDefaults.
			/// </summary>
			private static ProgressBarStyle ToolStyleToProgressStyle(ProgressBarToolStyle toolStyle)
			{
				switch (toolStyle)
				{
					case ProgressBarToolStyle.System:
					case ProgressBarToolStyle.Continuous:
						return ProgressBarStyle.Continuous;
					case ProgressBarToolStyle.Segmented:
						return ProgressBarStyle.Segmented;
					case ProgressBarToolStyle.SegmentedPartial:
						return ProgressBarStyle.SegmentedPartial;
					case ProgressBarToolStyle.Default:
					default:
						// Default and any unmapped style become -1, a value outside the editor
						// enum that it is given to treat as unset.
						return (ProgressBarStyle)(-1);
				}
			}

			protected override void OnDispose()
			{
				if (null != this.progressFillAppearanceHolder)
				{
					this.progressFillAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.progressFillAppearanceHolder = null;
				}

				if (null != this.progressAppearanceHolder)
				{ 
					this.progressAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.progressAppearanceHolder = null;
				}
	
				if (null != this.editor)
				{
					this.editor.Dispose();
					this.editor = null;
				}

				// Cleared after the editor is disposed, so any late OnSubObjectPropChanged sees
				// null and forwards nothing.
				this.owningTool = null;


				base.OnDispose();
			}

			protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
			{
				// Forwards holder changes to the owning tool, which is the root when these props
				// belong to a linked copy.
				if (this.owningTool != null)
					this.owningTool.OnSubObjectPropChanged(propChange);
			}

			// For the properties that ultraprogressbar doesn't handle itself (i.e. from tool), 
			// we provide access to these values via the editor's owner
			//
			private class ProgressBarOwner : DefaultEditorOwner
			{
				private ProgressBarToolExtraSharedProps extraSharedProps;

				public ProgressBarOwner(ProgressBarToolExtraSharedProps extraSharedProps)
				{
					this.extraSharedProps = extraSharedProps;
				}

				public override object GetMaxValue(object ownerContext)
				{
					return this.extraSharedProps.Maximum;
				}

				public override object GetMinValue(object ownerContext)
				{
					return this.extraSharedProps.Minimum;
				}

				public override void GetFormatInfo(object ownerContext, out string format, out IFormatProvider provider)
				{
					format = null;
					provider = null;

					// Only the format is supplied; the provider stays null.
					format = this.extraSharedProps.ProgressFormat;
				}

				public override bool GetBorderStyle(object ownerContext, out UIElementBorderStyle borderStyle)
				{
					// Always reports a border style, replacing Default with InsetSoft, so the bar
					// draws a border unless another style is set.
					borderStyle = this.extraSharedProps.progressBorderStyle != UIElementBorderStyle.Default ? this.extraSharedProps.progressBorderStyle : UIElementBorderStyle.InsetSoft;

					return true;
				}
			}
		} 
		#endregion
	
		#region Infrastructure

		#region CanActivate

		/// <summary>
		/// Override.  Returns false because <b>ProgressBarTool</b> is not selectable.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool CanActivate
		{
			get { return false; }
		}
		#endregion //CanActivate

		#region CanEditorDisplayVertical

		/// <summary>
		/// True to indicate that the editor should be displayed vertical when the tool 
		/// is in a vertical toolbar.
		/// </summary>
		protected override bool CanEditorDisplayVertical
		{
			get { return true; }
		}
		#endregion //CanEditorDisplayVertical

		#region DefaultAccessibleRole

		/// <summary>
		/// Returns <see cref="AccessibleRole.ProgressBar"/>.
		/// </summary>
		protected override AccessibleRole DefaultAccessibleRole
		{
			get { return AccessibleRole.ProgressBar; }
		}
		#endregion //DefaultAccessibleRole

		#region DefaultAction

		/// <summary>
		/// Returns null string since ProgressBarTool does not have a default action.
		/// </summary>
		protected override string DefaultAction
		{
			get { return null; }
		}
		#endregion //DefaultAction

		#region DefaultSize

		/// <summary>
		/// 90,16 for this tool.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public override Size DefaultSize
		{
			get { return new Size(DEFAULT_PROGRESS_WIDTH, 16); }
		}
		#endregion //DefaultSize

		#region Editor

		protected internal override EmbeddableEditorBase Editor
		{
			get { return this.ExtraSharedProps.Editor; }
		}
		#endregion //Editor

		#region EditType

		/// <summary>
		/// Returns the type of value represented by this tool.
		/// </summary>
		protected internal override Type EditType
		{
			get { return typeof(int); }
		}
		#endregion //EditType

		#region EditValue

		/// <summary>
		/// Gets or sets the value to be displayed in the edit area.
		/// </summary>
		protected internal override object EditValue
		{
			get
			{
				return this.Value;
			}

			set
			{
				this.Value = (int)value;
			}
		}
		#endregion //EditValue

		#region GetKeyTipProviders

		/// <summary>
		/// Returns an empty array rather than null, so callers can iterate without a check.
		/// </summary>
		internal override IKeyTipProvider[] GetKeyTipProviders()
		{
			// The Editor is a child of the EditorTool, so we don't want
			// to add it again here.
			//				
			return new IKeyTipProvider[] { };
		}
		#endregion //GetKeyTipProviders

		#region GetObjectData
		/// <summary>
		/// ISerializable method for serializing instance data for the ProgressBarTool
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		protected override void	GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);

			if (this.ShouldSerializeMinimum())
				Utils.SerializeProperty(info, "Minimum", this.Minimum);

			if (this.ShouldSerializeMaximum())
				Utils.SerializeProperty(info, "Maximum", this.Maximum);

			if (this.ShouldSerializeValue())
				Utils.SerializeProperty(info, "Value", this.Value);

			if (this.ShouldSerializeStyle())
				Utils.SerializeProperty(info, "Style", this.Style);

			// When serializing, grab these explicitly from the extra shared props
			//
			if (this.ShouldSerializeProgressFillAppearance())
				Utils.SerializeProperty(info, "ProgressFillAppearance", ExtraSharedProps.progressFillAppearanceHolder);

			if (this.ShouldSerializeProgressAppearance())
				Utils.SerializeProperty(info, "ProgressAppearance", ExtraSharedProps.progressAppearanceHolder);

			if (this.ShouldSerializeProgressText())
				Utils.SerializeProperty(info, "ProgressText", this.ProgressText);

			if (this.ShouldSerializeProgressFormat())
				Utils.SerializeProperty(info, "ProgressFormat", this.ProgressFormat);

			// Written here and restored by the deserialization constructor on load.
			if (this.ShouldSerializeProgressBorderStyle())
				Utils.SerializeProperty(info, "ProgressBorderStyle", this.ProgressBorderStyle);
		}
		#endregion //GetObjectData

		#region Initialize
		/// <summary>
		/// Called when a tool is added to a ToolsCollection and is being Initialized.
		/// </summary>
		protected internal override void Initialize(ToolsCollectionBase parentCollection)
		{
			// The base sets up shared props first, so ExtraSharedProps can resolve the root tool
			// below.
			base.Initialize(parentCollection);

			// Restore the serialized props here.
			//
			if (null != this.serializedProps)
			{
				this.ExtraSharedProps.minimum		= this.serializedProps.minimum;
				this.ExtraSharedProps.maximum		= this.serializedProps.maximum;
				this.ExtraSharedProps.style    		= this.serializedProps.style;
				this.ExtraSharedProps.toolValue		= this.serializedProps.toolValue;
				// Holders go through the properties so the change handler is hooked; the plain
				// fields are copied directly without notifications or modification checks.
				this.ExtraSharedProps.ProgressFillAppearanceHolder	= this.serializedProps.progressFillAppearanceHolder;
				this.ExtraSharedProps.ProgressAppearanceHolder	= this.serializedProps.progressAppearanceHolder;
				this.ExtraSharedProps.progressFormat	= this.serializedProps.progressFormat;
				this.ExtraSharedProps.progressText		= this.serializedProps.progressText;
				this.ExtraSharedProps.progressBorderStyle		= this.serializedProps.progressBorderStyle;

				// Cleared so the restore runs only once and a later Initialize does not overwrite
				// newer values.
				this.serializedProps = null;
			}
		}
		#endregion //Initialize

		#region InitializeEditAreaAppearance

		internal override void InitializeEditAreaAppearance(
			ref ResolveAppearancePhaseInfo phaseInfo, 
			ref AppearanceData appearance, 
			ref AppearancePropFlags requestedProps)
		{
			// The edit-area appearance is merged before the base, so values it sets take priority
			// over those the base resolves.
			if (phaseInfo.ResolutionOrder.UseControlInfo &&
				null != this.ExtraSharedProps.progressAppearanceHolder &&
				this.ExtraSharedProps.progressAppearanceHolder.HasAppearance)
			{
				this.ExtraSharedProps.progressAppearanceHolder.Appearance.MergeData(ref appearance, ref requestedProps);
			}

			base.InitializeEditAreaAppearance(ref phaseInfo, ref appearance, ref requestedProps);
		}

		#endregion //InitializeEditAreaAppearance

		#region InitializeFrom
		/// <summary>
		/// Called when a tool has been cloned and passed a reference to its parent tool.
		/// </summary>
		protected internal override void InitializeFrom(ToolBase sourceTool, bool cloneNewInstance)
		{
			base.InitializeFrom(sourceTool, cloneNewInstance);

			ProgressBarTool tool = sourceTool as ProgressBarTool;

			// Copies only when a linked instance is made from the source. The inner check repeats
			// the outer one.
			if (false == cloneNewInstance && tool != null)
			{
				if (!cloneNewInstance)
				{
					this.ExtraSharedProps.minimum					= tool.ExtraSharedProps.minimum;
					this.ExtraSharedProps.maximum					= tool.ExtraSharedProps.maximum;
					this.ExtraSharedProps.style					= tool.ExtraSharedProps.style;
					// Fields are set directly, so no ToolValueChanged event or change notification
					// fires during the copy.
					this.ExtraSharedProps.toolValue				= tool.ExtraSharedProps.toolValue;
					this.ExtraSharedProps.progressFormat			= tool.ExtraSharedProps.progressFormat;
					this.ExtraSharedProps.progressText				= tool.ExtraSharedProps.progressText;
					this.ExtraSharedProps.progressBorderStyle		= tool.ExtraSharedProps.progressBorderStyle;

					if (null != tool.ExtraSharedProps.progressFillAppearanceHolder)
						this.ExtraSharedProps.ProgressFillAppearanceHolder = tool.ExtraSharedProps.progressFillAppearanceHolder.Clone();

					if (null != tool.ExtraSharedProps.progressAppearanceHolder)
						this.ExtraSharedProps.ProgressAppearanceHolder = tool.ExtraSharedProps.progressAppearanceHolder.Clone();
				}
			}
		}
		#endregion //InitializeFrom

		#region MinimumEditorExtent

		/// <summary>
		/// Returns the minimum size of the embedded editor for this tool.
		/// </summary>
		protected override int MinimumEditorExtent
		{
			get { return 30; }
		}
		#endregion //MinimumEditorExtent

		#region OnDispose

		/// <summary>
		/// Called to dispose of used resources.
		/// </summary>
		protected override void OnDispose()
		{
			// Asks for the slot directly rather than through ExtraSharedProps, which would create
			// props during disposal.
			ProgressBarToolExtraSharedProps extraSharedProps = this.GetExtraSharedProps(base.ExtraSharedPropsCount) as ProgressBarToolExtraSharedProps;

			if (null != extraSharedProps)
				extraSharedProps.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			base.OnDispose();
		}
		#endregion //OnDispose

		#region OnSubObjectPropChanged
		/// <summary>
		/// Called when a sub object property has changed.
		/// </summary>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			// determine if this is our progress appearance or one that we may have inherited
			if (this.HasProgressFillAppearance &&
				propChange.Source == this.ExtraSharedProps.progressFillAppearanceHolder.RootAppearance)
			{
				this.NotifyPropChange(PropertyIds.ProgressFillAppearance, propChange);
				return;
			}
			else if (this.HasProgressAppearance &&
				propChange.Source == this.ExtraSharedProps.progressAppearanceHolder.RootAppearance)
			{
				this.NotifyPropChange(PropertyIds.ProgressAppearance, propChange);
				return;
			}
			
			base.OnSubObjectPropChanged(propChange);
		}
		#endregion //OnSubObjectPropChanged

		#region Reset

		/// <summary>
		/// Resets all properties of the tool to their default values.
		/// </summary>
		/// <remarks>
		/// <p class="body">This method will cause all properties of the tool to revert back to their default values. For the <see cref="Value"/>, it will set the value to the <see cref="Minimum"/> value.</p>
		/// </remarks>
		public override void Reset()
		{
			// Only the root resets the shared values; a linked copy resets just its own base
			// state.
			if (this.IsRootTool)
			{
				this.ResetMinimum();
				this.ResetMaximum();
				// Runs after ResetMinimum, so Value becomes the new Minimum, 0, rather than the
				// old one.
				this.Value = this.Minimum;
				this.ResetStyle();
				this.ResetProgressFillAppearance();
				this.ResetProgressAppearance();
				this.ResetProgressFormat();
				this.ResetProgressText();
				this.ResetProgressBorderStyle();
			}

			base.Reset();
		}
		#endregion //Reset

		#region ResolveAppearancePhaseDefaults

		internal override void ResolveAppearancePhaseDefaults(
			ref ResolveAppearancePhaseInfo phaseInfo,
			ref AppearanceData		appearance, 
			ref AppearancePropFlags requestedProps)
		{
			switch (phaseInfo.Phase)
			{
				case AppearanceResolutionPhase.Final:
				{
					// If ThemedElementAlpha is requested, return appriate alpha.
					//
					if ((requestedProps & AppearancePropFlags.ThemedElementAlpha) == AppearancePropFlags.ThemedElementAlpha)
					{
						// When the Default style is specified, the ProgressBar should
						// appear as before regardless of whether the Windows XP style is
						// enabled or not.
						if( this.Style == ProgressBarToolStyle.Default ||
							this.Style == ProgressBarToolStyle.System )
							appearance.ThemedElementAlpha = Alpha.Opaque;
						else
							appearance.ThemedElementAlpha = Alpha.Transparent;
					}
					break;
				}

				case AppearanceResolutionPhase.Initial:
				{
					if (phaseInfo.EditArea)
					{
						// Centres the text only when nothing has set an alignment yet, then clears
						// the flag so later phases leave it alone.
						if ((requestedProps & AppearancePropFlags.TextHAlign) == AppearancePropFlags.TextHAlign &&
							!appearance.HasPropertyBeenSet(AppearancePropFlags.TextHAlign))
						{
							appearance.TextHAlign = HAlign.Center;

							requestedProps = requestedProps & ~AppearancePropFlags.TextHAlign;
						}
					}

					break;
				}
			}

			base.ResolveAppearancePhaseDefaults(ref phaseInfo, ref appearance, ref requestedProps);
		}
		#endregion //ResolveAppearancePhaseDefaults

		#region ResolveEditorAppearance

		/// <summary>
		/// Resolves the appearance for the specified area.  
		/// </summary>
		/// <remarks>
		/// <p class="body">The properties should only be resolved if they're set in the AppearanceData object.  
		/// Only properties that have been requested by the editor and have been resolved should be removed from the requestedProps flags.</p> 
		/// </remarks>
		/// <param name="appearance">Object containing the property values that have been resolved so far.</param>
		/// <param name="requestedProps">Flags indicating the remaining properties requested.</param>
		/// <param name="area">An area of <see cref="EmbeddableEditorArea"/> used to indicate the type of element for which to resolve the appearance.</param>
		/// <param name="hotTracking">True if the element is displayed in hot tracking state.</param>
		/// <param name="customArea">A string used to distinguish the typeof element to resolve the appearance for.  Typically only used for areas that are specific to a particular editor.</param>
		/// <returns>True if the editor is handling resolving the desired element.</returns>
		protected internal override bool ResolveEditorAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorArea area, bool hotTracking, string customArea)
		{
			switch (area)
			{
				case EmbeddableEditorArea.Default:
					// The whole area resolves like the tool itself, passing the active state.
					this.ResolveAppearance(true, ref appearance, ref requestedProps, this.IsActiveTool, false);
					return true;

				case EmbeddableEditorArea.Fill:
					{
						if (null != this.ExtraSharedProps.progressFillAppearanceHolder &&
							this.ExtraSharedProps.progressFillAppearanceHolder.HasAppearance)
						{
							if (StyleUtils.GetResolutionOrder(this.ToolbarsManager).UseControlInfo)
							{
								this.ExtraSharedProps.progressFillAppearanceHolder.Appearance.MergeData( ref appearance, ref requestedProps );
							}
						}
						// Returns true even with no fill appearance, so the base never resolves
						// the fill area.
						return true;
					}
				default:
				{
					return base.ResolveEditorAppearance(ref appearance, ref requestedProps, area, hotTracking, customArea);
				}
			}
		}
		#endregion //ResolveEditorAppearance

		#region UIRoleForEditArea

		/// <summary>
		/// Returns the UI role used by the edit area of the tool for taking on the associated UI element style.
		/// </summary>	
		public override Infragistics.Win.AppStyling.UIRole UIRoleForEditArea
		{
			get { return StyleUtils.GetRole(this.ToolbarsManagerInControl, StyleUtils.Role.ToolbarEditAreaProgressBar); }
		}

		#endregion //UIRoleForEditArea

		#region UIRoleOnMenus

		/// <summary>
		/// Returns the UI role used by this tool instance when displayed on a MenuTool. This property returns a
		/// reference to a <see cref="Infragistics.Win.AppStyling.UIRole"/> that describes the role and default appearance for an item on a MenuTool's dropdown.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRoleOnMenus
		{
			get 
			{ 
				return StyleUtils.GetRole(this.ToolbarsManagerInControl, StyleUtils.Role.MenuItemProgressBar); 
			}
		}

		#endregion //UIRoleOnMenus

		#region UIRoleOnRibbonGroups
		/// <summary>
		/// Returns the UI role used by this tool instance when displayed on a ribbon group. This property returns a
		/// reference to a <see cref="Infragistics.Win.AppStyling.UIRole"/> that describes the role and default appearance for an item on the ribbon group.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRoleOnRibbonGroups
		{
			get
			{
				UltraToolbarsManager manager = this.ToolbarsManagerInControl;

				// Unlike the other role getters, this one checks for a missing manager and returns
				// null.
				if (manager == null)
					return null;

				return StyleUtils.GetRole(manager, StyleUtils.Role.RibbonGroupItemProgressBar);
			}
		}
		#endregion //UIRoleOnRibbonGroups

		#region UIRoleOnToolbars

		/// <summary>
		/// Returns the UI role used by this tool instance when displayed on either a ButtonToolBase. This property returns a
		/// reference to a <see cref="Infragistics.Win.AppStyling.UIRole"/> that describes the role and default appearance for an button on a Toolbar.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRoleOnToolbars
		{
			get 
			{ 
				return StyleUtils.GetRole(this.ToolbarsManagerInControl, this.IsVertical ? StyleUtils.Role.ToolbarItemProgressBarVertical : StyleUtils.Role.ToolbarItemProgressBar); 
			}
		}

		#endregion //UIRoleOnToolbars

		#endregion

		#region SerializedProps Property
		/// <summary>
		/// Only used while deserializing; Initialize moves the values into the shared props and
		/// clears this.
		/// </summary>
		private ProgressBarToolExtraSharedProps SerializedProps
		{
			get 
			{
				if (null == this.serializedProps)
					this.serializedProps = new ProgressBarToolExtraSharedProps(this);

				return this.serializedProps;
			}
		}
		#endregion // SerializedProps Property

		#region ExtraSharedPropsCount
		/// <summary>
		/// The number of ExtraSharedProps used by this tool.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		protected override int ExtraSharedPropsCount
		{
			// This tool adds one slot after the base class's slots, so its index is the base
			// count.
			get { return base.ExtraSharedPropsCount + 1; }
		}
		#endregion ExtraSharedPropsCount

		#region ExtraSharedProps			
		private ProgressBarToolExtraSharedProps ExtraSharedProps
		{
			get
			{
				ProgressBarToolExtraSharedProps extraProps = this.GetExtraSharedProps(base.ExtraSharedPropsCount) as ProgressBarToolExtraSharedProps;

				// Created on first access; a linked copy builds the props with the root tool as
				// owner.
				if (null == extraProps)
				{
					// If we are linked then we should have a reference to the
					// root instance to get its props.
					//
					if (null != this.SharedProps.RootTool)
						extraProps = new ProgressBarToolExtraSharedProps(this.SharedProps.RootTool as ProgressBarTool);
					else
						extraProps = new ProgressBarToolExtraSharedProps(this);

					// Hooked before storing, and unhooked in OnDispose on the same slot.
					extraProps.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					this.SetExtraSharedProps(extraProps, base.ExtraSharedPropsCount);
				}

				return extraProps;
			}
		}
		#endregion ExtraSharedProps
	}
}
