namespace Infragistics.Win.UltraWinGrid
{
	using System;
	using System.ComponentModel;
	using Infragistics.Shared;
	using Infragistics.Win;

	#region SpecialBoxBase
	/// <summary>
	///		Abstract base class of the boxes a layout shows above its rows (the AddNew box and the
	///		GroupBy box): whether the box is hidden, its prompt, and the appearances and border
	///		of the box and of its prompt.
	/// </summary>
	public abstract class SpecialBoxBase : SubObjectBase
	{
		#region Member Variables

		private UltraGridLayout layout;
		private bool hidden;
		private string prompt;
		private UIElementBorderStyle borderStyle = UIElementBorderStyle.Default;
		private AppearanceHolder appearanceHolder;
		private AppearanceHolder promptAppearanceHolder;

		#endregion Member Variables

		#region Constructor

		/// <summary>
		/// Creates a box of the given layout.
		/// </summary>
		protected SpecialBoxBase( UltraGridLayout layout )
		{
			this.layout = layout;
			this.hidden = this.DefaultHidden;
		}

		/// <summary>
		/// Reads the box's hidden state, prompt, border and appearances written by
		/// <see cref="GetObjectData"/>; the layout binds the appearances when it takes the box.
		/// </summary>
		protected SpecialBoxBase( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context )
		{
			this.hidden = this.DefaultHidden;

			foreach ( System.Runtime.Serialization.SerializationEntry entry in info )
			{
				switch ( entry.Name )
				{
					case "Hidden":
						this.hidden = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( bool ), this.hidden );
						break;
					case "Prompt":
						this.prompt = (string)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( string ), this.prompt );
						break;
					case "BorderStyle":
						this.borderStyle = (UIElementBorderStyle)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( UIElementBorderStyle ), this.borderStyle );
						break;
					case "AppearanceHolder":
						this.appearanceHolder = (AppearanceHolder)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );
						break;
					case "PromptAppearanceHolder":
						this.promptAppearanceHolder = (AppearanceHolder)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );
						break;
				}
			}
		}

		#endregion Constructor

		#region Layout

		/// <summary>
		/// Returns the layout the box belongs to.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public UltraGridLayout Layout
		{
			get { return this.layout; }
		}

		#endregion Layout

		#region Defaults

		/// <summary>
		/// Whether the box is hidden until it is shown.
		/// </summary>
		internal abstract bool DefaultHidden { get; }

		/// <summary>
		/// The prompt shown when none is set.
		/// </summary>
		internal abstract string DefaultPrompt { get; }

		#endregion Defaults

		#region Hidden

		/// <summary>
		/// Returns or sets whether the box is hidden.
		/// </summary>
		[LocalizedDescription( "LD_SpecialBoxBase_P_Hidden" )]
		[LocalizedCategory( "LC_Display" )]
		public bool Hidden
		{
			get { return this.hidden; }
			set
			{
				if ( this.hidden != value )
				{
					this.hidden = value;
					this.NotifyPropChange( PropertyIds.Hidden );
				}
			}
		}

		/// <summary>
		/// Returns whether the box is hidden in the layout as it stands.
		/// </summary>
		[Browsable( false )]
		public virtual bool HiddenResolved
		{
			get { return this.hidden; }
		}

		/// <summary>Returns whether Hidden differs from its default.</summary>
		protected bool ShouldSerializeHidden()
		{
			return this.hidden != this.DefaultHidden;
		}

		/// <summary>Sets Hidden back to its default.</summary>
		public void ResetHidden()
		{
			this.Hidden = this.DefaultHidden;
		}

		#endregion Hidden

		#region Prompt

		/// <summary>
		/// Returns or sets the text shown in the box while it holds nothing.
		/// </summary>
		[LocalizedDescription( "LD_SpecialBoxBase_P_Prompt" )]
		[LocalizedCategory( "LC_Display" )]
		public string Prompt
		{
			get { return null != this.prompt ? this.prompt : this.DefaultPrompt; }
			set
			{
				if ( value == this.DefaultPrompt )
					value = null;

				if ( this.prompt != value )
				{
					this.prompt = value;
					this.NotifyPropChange( PropertyIds.Prompt );
				}
			}
		}

		/// <summary>Returns whether a prompt is set.</summary>
		protected bool ShouldSerializePrompt()
		{
			return null != this.prompt;
		}

		/// <summary>Sets the prompt back to its default.</summary>
		public void ResetPrompt()
		{
			this.Prompt = null;
		}

		#endregion Prompt

		#region BorderStyle

		/// <summary>
		/// Returns or sets the border of the box; Default leaves it to the box's element.
		/// </summary>
		[LocalizedDescription( "LD_SpecialBoxBase_P_BorderStyle" )]
		[LocalizedCategory( "LC_Appearance" )]
		public UIElementBorderStyle BorderStyle
		{
			get { return this.borderStyle; }
			set
			{
				if ( this.borderStyle != value )
				{
					if ( !Enum.IsDefined( typeof( UIElementBorderStyle ), value ) )
						throw new InvalidEnumArgumentException( "BorderStyle", (int)value, typeof( UIElementBorderStyle ) );

					this.borderStyle = value;
					this.NotifyPropChange( PropertyIds.BorderStyle );
				}
			}
		}

		/// <summary>Returns whether BorderStyle is set.</summary>
		protected bool ShouldSerializeBorderStyle()
		{
			return UIElementBorderStyle.Default != this.borderStyle;
		}

		/// <summary>Sets BorderStyle back to Default.</summary>
		public void ResetBorderStyle()
		{
			this.BorderStyle = UIElementBorderStyle.Default;
		}

		#endregion BorderStyle

		#region Appearance

		/// <summary>
		/// Returns or sets the appearance of the box.
		/// </summary>
		[LocalizedDescription( "LD_SpecialBoxBase_P_Appearance" )]
		[LocalizedCategory( "LC_Appearance" )]
		public AppearanceBase Appearance
		{
			get { return this.GetHolder( ref this.appearanceHolder ).Appearance; }
			set { this.SetHolderAppearance( ref this.appearanceHolder, value, PropertyIds.Appearance ); }
		}

		/// <summary>Returns whether an appearance object has been created.</summary>
		[Browsable( false )]
		public bool HasAppearance
		{
			get { return null != this.appearanceHolder && this.appearanceHolder.HasAppearance; }
		}

		/// <summary>Returns whether the appearance needs serializing.</summary>
		protected bool ShouldSerializeAppearance()
		{
			return this.HasAppearance && this.appearanceHolder.ShouldSerialize();
		}

		/// <summary>Clears the appearance.</summary>
		public void ResetAppearance()
		{
			if ( null != this.appearanceHolder )
				this.appearanceHolder.Reset();
		}

		/// <summary>
		/// Returns or sets the appearance of the prompt.
		/// </summary>
		[LocalizedDescription( "LD_SpecialBoxBase_P_PromptAppearance" )]
		[LocalizedCategory( "LC_Appearance" )]
		public AppearanceBase PromptAppearance
		{
			get { return this.GetHolder( ref this.promptAppearanceHolder ).Appearance; }
			set { this.SetHolderAppearance( ref this.promptAppearanceHolder, value, PropertyIds.PromptAppearance ); }
		}

		/// <summary>Returns whether a prompt appearance object has been created.</summary>
		[Browsable( false )]
		public bool HasPromptAppearance
		{
			get { return null != this.promptAppearanceHolder && this.promptAppearanceHolder.HasAppearance; }
		}

		/// <summary>Returns whether the prompt appearance needs serializing.</summary>
		protected bool ShouldSerializePromptAppearance()
		{
			return this.HasPromptAppearance && this.promptAppearanceHolder.ShouldSerialize();
		}

		/// <summary>Clears the prompt appearance.</summary>
		public void ResetPromptAppearance()
		{
			if ( null != this.promptAppearanceHolder )
				this.promptAppearanceHolder.Reset();
		}

		// A holder is made on first use, hooked so its changes reach this box, and bound to the
		// layout's appearances on every get, as AddNewBox does for its button appearance.
		private AppearanceHolder GetHolder( ref AppearanceHolder holder )
		{
			if ( null == holder )
			{
				holder = new AppearanceHolder();
				holder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			if ( null != this.layout )
				holder.Collection = this.layout.Appearances;

			return holder;
		}

		private void SetHolderAppearance( ref AppearanceHolder holder, AppearanceBase value, PropertyIds propId )
		{
			if ( null != holder && holder.HasAppearance && value == holder.Appearance )
				return;

			this.GetHolder( ref holder ).Appearance = value;
			this.NotifyPropChange( propId );
		}

		#endregion Appearance

		#region Appearance resolution

		/// <summary>
		/// Merges the box's appearance into appData for the properties still requested.
		/// </summary>
		public void ResolveAppearance( ref AppearanceData appData, AppearancePropFlags requestedProps )
		{
			this.ResolveAppearance( ref appData, ref requestedProps );
		}

		internal void ResolveAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{
			if ( this.HasAppearance )
				this.appearanceHolder.Appearance.MergeData( ref appData, ref requestedProps );
		}

		/// <summary>
		/// Merges the prompt's appearance into appData for the properties still requested.
		/// </summary>
		internal void InternalResolvePromptAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{
			if ( this.HasPromptAppearance )
				this.promptAppearanceHolder.Appearance.MergeData( ref appData, ref requestedProps );
		}

		#endregion Appearance resolution

		#region ShouldSerialize, Reset, InitializeFrom

		/// <summary>
		/// Returns whether any property differs from its default.
		/// </summary>
		public virtual bool ShouldSerialize()
		{
			return this.ShouldSerializeHidden() ||
				this.ShouldSerializePrompt() ||
				this.ShouldSerializeBorderStyle() ||
				this.ShouldSerializeAppearance() ||
				this.ShouldSerializePromptAppearance();
		}

		/// <summary>
		/// Sets every property back to its default.
		/// </summary>
		public virtual void Reset()
		{
			this.ResetHidden();
			this.ResetPrompt();
			this.ResetBorderStyle();
			this.ResetAppearance();
			this.ResetPromptAppearance();
		}

		/// <summary>
		/// Copies the general properties of another box.
		/// </summary>
		internal virtual void InitializeFrom( SpecialBoxBase source, PropertyCategories propertyCategories )
		{
			if ( null == source || 0 == ( propertyCategories & PropertyCategories.General ) )
				return;

			this.Hidden = source.hidden;
			this.prompt = source.prompt;
			this.BorderStyle = source.borderStyle;

			if ( source.HasAppearance )
				this.GetHolder( ref this.appearanceHolder ).InitializeFrom( source.appearanceHolder );
			else
				this.ResetAppearance();

			if ( source.HasPromptAppearance )
				this.GetHolder( ref this.promptAppearanceHolder ).InitializeFrom( source.promptAppearanceHolder );
			else
				this.ResetPromptAppearance();
		}

		/// <summary>
		/// Writes the properties that differ from their defaults; the derived boxes add their own.
		/// </summary>
		protected void GetObjectData( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context )
		{
			if ( this.ShouldSerializeHidden( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Hidden", this.hidden );

			if ( this.ShouldSerializePrompt( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Prompt", this.prompt );

			if ( this.ShouldSerializeBorderStyle( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "BorderStyle", this.borderStyle );

			if ( this.ShouldSerializeAppearance( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "AppearanceHolder", this.appearanceHolder );

			if ( this.ShouldSerializePromptAppearance( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "PromptAppearanceHolder", this.promptAppearanceHolder );
		}

		#endregion ShouldSerialize, Reset, InitializeFrom

		#region Layout and notifications

		/// <summary>
		/// Called when the layout is initialized: the appearance holders are bound to its
		/// appearances.
		/// </summary>
		internal virtual void OnInitLayout()
		{
			if ( null == this.layout )
				return;

			if ( null != this.appearanceHolder )
				this.appearanceHolder.Collection = this.layout.Appearances;

			if ( null != this.promptAppearanceHolder )
				this.promptAppearanceHolder.Collection = this.layout.Appearances;
		}

		/// <summary>
		/// Passes on a change of the box's own appearances. Returns false when the change came
		/// from elsewhere, for the derived box to handle.
		/// </summary>
		internal bool OnSubObjectPropChangedHelper( PropChangeInfo propChange )
		{
			if ( this.HasAppearance && this.appearanceHolder.RootAppearance == propChange.Source )
			{
				this.NotifyPropChange( PropertyIds.Appearance, propChange );
				return true;
			}

			if ( this.HasPromptAppearance && this.promptAppearanceHolder.RootAppearance == propChange.Source )
			{
				this.NotifyPropChange( PropertyIds.PromptAppearance, propChange );
				return true;
			}

			return false;
		}

		/// <summary>
		/// Unhooks and clears the appearance holders.
		/// </summary>
		protected override void OnDispose()
		{
			if ( null != this.appearanceHolder )
			{
				this.appearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.appearanceHolder.Reset();
				this.appearanceHolder = null;
			}

			if ( null != this.promptAppearanceHolder )
			{
				this.promptAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.promptAppearanceHolder.Reset();
				this.promptAppearanceHolder = null;
			}
		}

		#endregion Layout and notifications
	}
	#endregion SpecialBoxBase
}
