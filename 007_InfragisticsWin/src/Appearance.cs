#region Using directives

using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

#endregion Using directives

namespace Infragistics.Win
{
	/// <summary>
	/// An appearance that holds its own settings. The settings are stored in an
	/// <see cref="AppearanceData"/> structure; each change is announced to the listeners through
	/// the <see cref="AppearancePropIds"/> of the property.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	[Serializable]
	public partial class Appearance : AppearanceBase, ISerializable
	{
		#region Private Members

		private AppearanceData data;
		private AppearancesCollection collection;
		private string styleLibraryName;
		private string styleResourceName;

		#endregion Private Members

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="Appearance"/> class.
		/// </summary>
		public Appearance() : base()
		{
			this.data.InternalSetOwner( this );
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Appearance"/> class with the specified key.
		/// </summary>
		public Appearance( string key ) : base( key )
		{
			this.data.InternalSetOwner( this );
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Appearance"/> class with the specified key and internal id.
		/// </summary>
		public Appearance( string key, int id ) : base( key, id )
		{
			this.data.InternalSetOwner( this );
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Appearance"/> class that holds a copy of the settings.
		/// </summary>
		public Appearance( ref AppearanceData appData ) : this()
		{
			this.Copy( ref appData );
		}

		/// <summary>
		/// Reads back the key, id, font and settings that <see cref="ISerializable.GetObjectData"/> wrote.
		/// </summary>
		protected Appearance( SerializationInfo info, StreamingContext context ) : this()
		{
			foreach ( SerializationEntry entry in info )
			{
				switch ( entry.Name )
				{
					case "InternalID":
						this.internalIDValue = (int)entry.Value;
						break;
					default:
						// The font's settings are written flat, under "FontData_" and their names.
						if ( entry.Name.StartsWith( FontDataPrefix, StringComparison.Ordinal ) )
							SettingsSerializer.SetObjectData( this.FontData, entry.Name.Substring( FontDataPrefix.Length ), entry );
						else
							SettingsSerializer.SetObjectData( this, entry );
						break;
				}
			}
		}

		#endregion Constructors

		#region Collection

		/// <summary>
		/// The collection that holds this appearance, or null.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public AppearancesCollection Collection
		{
			get { return this.collection; }
			set
			{
				if ( this.collection == value )
					return;

				this.collection = value;

				// An appearance that joins a collection needs an id unique in it, so links to it
				// can be stored by id.
				if ( value != null && ( this.internalIDValue == 0 || value.GetAppearanceFromInternalID( this.internalIDValue ) != null ) )
					this.internalIDValue = value.GetUniqueAppearanceID();
			}
		}

		/// <summary>
		/// The index of this appearance in its collection, or -1.
		/// </summary>
		[Browsable(false)]
		public int IndexInCollection
		{
			get { return this.collection != null ? this.collection.IndexOf( this ) : -1; }
		}

		#endregion Collection

		#region Data

		/// <summary>
		/// Returns a copy of the settings of this appearance.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[Browsable(false)]
		public override AppearanceData Data
		{
			get { return this.data; }
		}

		#endregion Data

		#region Copy / UpdateData

		/// <summary>
		/// Replaces every setting of this appearance with those of the structure.
		/// </summary>
		public void Copy( ref AppearanceData appData )
		{
			FontData fontData = appData.HasFontDataBeenCreated ? appData.FontData.Clone() : null;

			this.data = appData.Clone();
			this.data.InternalSetOwner( this );
			this.data.InitializeFontData( fontData );

			this.NotifyPropChange( AppearancePropIds.Appearance );
		}

		/// <summary>
		/// Takes the settings that are set in the structure, keeping the others.
		/// </summary>
		public void UpdateData( ref AppearanceData appData )
		{
			AppearancePropFlags requested = AppearancePropFlags.AllRenderAndCursor;

			// Merge fills only what the target lacks, so the structure's settings go first.
			AppearanceData merged = appData.Clone();
			merged.InternalSetOwner( null );
			AppearanceData current = this.data;
			AppearanceData.Merge( ref merged, ref current, ref requested );

			this.Copy( ref merged );
		}

		#endregion Copy / UpdateData

		#region OnFontDataCreated

		/// <summary>
		/// Called by the data when its FontData is created, so changes of the font are passed on.
		/// </summary>
		internal void OnFontDataCreated()
		{
			FontData fontData = this.data.FontData;
			fontData.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			fontData.SubObjectPropChanged += this.SubObjectPropChangeHandler;
		}

		/// <summary>
		/// Passes a change of the font on as a change of this appearance.
		/// </summary>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			this.NotifyPropChange( AppearancePropIds.FontData, propChange );
		}

		#endregion OnFontDataCreated

		#region ShouldSerialize / Reset

		/// <summary>
		/// Returns true if any setting of the appearance is set.
		/// </summary>
		public override bool ShouldSerialize()
		{
			return this.data.NonDefaultSettings != 0
				|| this.ShouldSerializeTag()
				|| !string.IsNullOrEmpty( this.styleLibraryName )
				|| !string.IsNullOrEmpty( this.styleResourceName );
		}

		/// <summary>
		/// Clears every setting of the appearance.
		/// </summary>
		public override void Reset()
		{
			FontData fontData = this.data.HasFontDataBeenCreated ? this.data.FontData : null;

			this.data = new AppearanceData();
			this.data.InternalSetOwner( this );

			if ( fontData != null )
			{
				fontData.Reset();
				this.data.InitializeFontData( fontData );
			}

			this.styleLibraryName = null;
			this.styleResourceName = null;

			this.NotifyPropChange( AppearancePropIds.Appearance );
		}

		#endregion ShouldSerialize / Reset

		#region MergeData

		/// <summary>
		/// Merges the requested settings that are set here and not yet in the target.
		/// </summary>
		public override void MergeData( ref AppearanceData target, ref AppearancePropFlags requestedProps )
		{
			AppearanceData.Merge( ref target, ref this.data, ref requestedProps );
		}

		/// <summary>
		/// Merges the requested settings, skipping the excluded ones.
		/// </summary>
		public override void MergeDataExclude( ref AppearanceData target, ref AppearancePropFlags requestedProps, ref AppearancePropFlags excludedProps )
		{
			AppearanceData.MergeExclude( ref target, ref this.data, ref requestedProps, ref excludedProps );
		}

		/// <summary>
		/// Merges only the requested settings that are also included.
		/// </summary>
		public override void MergeDataInclude( ref AppearanceData target, ref AppearancePropFlags requestedProps, ref AppearancePropFlags includedProps )
		{
			AppearanceData.MergeInclude( ref target, ref this.data, ref requestedProps, ref includedProps );
		}

		#endregion MergeData

		#region Clone

		/// <summary>
		/// Returns an appearance with a copy of the settings, in no collection.
		/// </summary>
		public override object Clone()
		{
			Appearance clone = new Appearance( this.Key, this.internalIDValue );
			clone.tagValue = this.tagValue;
			clone.styleLibraryName = this.styleLibraryName;
			clone.styleResourceName = this.styleResourceName;

			AppearanceData copy = this.data;
			clone.Copy( ref copy );

			return clone;
		}

		/// <summary>
		/// Returns a copy of the appearance; with <paramref name="keepId"/> false the copy takes a new id when it is added to a collection.
		/// </summary>
		internal Appearance Clone( bool keepId )
		{
			Appearance clone = (Appearance)this.Clone();
			if ( !keepId )
				clone.internalIDValue = 0;
			return clone;
		}

		#endregion Clone

		#region Property Accessors

		/// <summary>
		/// Gets or sets the BackColor setting of the appearance.
		/// </summary>
		public override Color BackColor
		{
			get { return this.data.BackColor; }
			set { this.data.BackColor = value; }
		}

		/// <summary>
		/// Gets or sets the BackColor2 setting of the appearance.
		/// </summary>
		public override Color BackColor2
		{
			get { return this.data.BackColor2; }
			set { this.data.BackColor2 = value; }
		}

		/// <summary>
		/// Gets or sets the BackColorDisabled setting of the appearance.
		/// </summary>
		public override Color BackColorDisabled
		{
			get { return this.data.BackColorDisabled; }
			set { this.data.BackColorDisabled = value; }
		}

		/// <summary>
		/// Gets or sets the BackColorDisabled2 setting of the appearance.
		/// </summary>
		public override Color BackColorDisabled2
		{
			get { return this.data.BackColorDisabled2; }
			set { this.data.BackColorDisabled2 = value; }
		}

		/// <summary>
		/// Gets or sets the BackColorAlpha setting of the appearance.
		/// </summary>
		public override Alpha BackColorAlpha
		{
			get { return this.data.BackColorAlpha; }
			set { this.data.BackColorAlpha = value; }
		}

		/// <summary>
		/// Gets or sets the BackHatchStyle setting of the appearance.
		/// </summary>
		public override BackHatchStyle BackHatchStyle
		{
			get { return this.data.BackHatchStyle; }
			set { this.data.BackHatchStyle = value; }
		}

		/// <summary>
		/// Gets or sets the BackGradientAlignment setting of the appearance.
		/// </summary>
		public override GradientAlignment BackGradientAlignment
		{
			get { return this.data.BackGradientAlignment; }
			set { this.data.BackGradientAlignment = value; }
		}

		/// <summary>
		/// Gets or sets the BackGradientStyle setting of the appearance.
		/// </summary>
		public override GradientStyle BackGradientStyle
		{
			get { return this.data.BackGradientStyle; }
			set { this.data.BackGradientStyle = value; }
		}

		/// <summary>
		/// Gets or sets the ForeColor setting of the appearance.
		/// </summary>
		public override Color ForeColor
		{
			get { return this.data.ForeColor; }
			set { this.data.ForeColor = value; }
		}

		/// <summary>
		/// Gets or sets the ForeColorDisabled setting of the appearance.
		/// </summary>
		public override Color ForeColorDisabled
		{
			get { return this.data.ForeColorDisabled; }
			set { this.data.ForeColorDisabled = value; }
		}

		/// <summary>
		/// Gets or sets the ForegroundAlpha setting of the appearance.
		/// </summary>
		public override Alpha ForegroundAlpha
		{
			get { return this.data.ForegroundAlpha; }
			set { this.data.ForegroundAlpha = value; }
		}

		/// <summary>
		/// Gets or sets the BorderColor setting of the appearance.
		/// </summary>
		public override Color BorderColor
		{
			get { return this.data.BorderColor; }
			set { this.data.BorderColor = value; }
		}

		/// <summary>
		/// Gets or sets the BorderColor2 setting of the appearance.
		/// </summary>
		public override Color BorderColor2
		{
			get { return this.data.BorderColor2; }
			set { this.data.BorderColor2 = value; }
		}

		/// <summary>
		/// Gets or sets the BorderColor3DBase setting of the appearance.
		/// </summary>
		public override Color BorderColor3DBase
		{
			get { return this.data.BorderColor3DBase; }
			set { this.data.BorderColor3DBase = value; }
		}

		/// <summary>
		/// Gets or sets the BorderAlpha setting of the appearance.
		/// </summary>
		public override Alpha BorderAlpha
		{
			get { return this.data.BorderAlpha; }
			set { this.data.BorderAlpha = value; }
		}

		/// <summary>
		/// Gets or sets the TextTrimming setting of the appearance.
		/// </summary>
		public override TextTrimming TextTrimming
		{
			get { return this.data.TextTrimming; }
			set { this.data.TextTrimming = value; }
		}

		/// <summary>
		/// Gets or sets the TextHAlign setting of the appearance.
		/// </summary>
		public override HAlign TextHAlign
		{
			get { return this.data.TextHAlign; }
			set { this.data.TextHAlign = value; }
		}

		/// <summary>
		/// Gets or sets the TextVAlign setting of the appearance.
		/// </summary>
		public override VAlign TextVAlign
		{
			get { return this.data.TextVAlign; }
			set { this.data.TextVAlign = value; }
		}

		/// <summary>
		/// Gets or sets the ImageHAlign setting of the appearance.
		/// </summary>
		public override HAlign ImageHAlign
		{
			get { return this.data.ImageHAlign; }
			set { this.data.ImageHAlign = value; }
		}

		/// <summary>
		/// Gets or sets the ImageVAlign setting of the appearance.
		/// </summary>
		public override VAlign ImageVAlign
		{
			get { return this.data.ImageVAlign; }
			set { this.data.ImageVAlign = value; }
		}

		/// <summary>
		/// Gets or sets the Cursor setting of the appearance.
		/// </summary>
		public override Cursor Cursor
		{
			get { return this.data.Cursor; }
			set { this.data.Cursor = value; }
		}

		/// <summary>
		/// Gets or sets the Image setting of the appearance.
		/// </summary>
		public override object Image
		{
			get { return this.data.Image; }
			set { this.data.Image = value; }
		}

		/// <summary>
		/// Gets or sets the ImageAlpha setting of the appearance.
		/// </summary>
		public override Alpha ImageAlpha
		{
			get { return this.data.ImageAlpha; }
			set { this.data.ImageAlpha = value; }
		}

		/// <summary>
		/// Gets or sets the ImageBackground setting of the appearance.
		/// </summary>
		public override System.Drawing.Image ImageBackground
		{
			get { return this.data.ImageBackground; }
			set { this.data.ImageBackground = value; }
		}

		/// <summary>
		/// Gets or sets the ImageBackgroundAlpha setting of the appearance.
		/// </summary>
		public override Alpha ImageBackgroundAlpha
		{
			get { return this.data.ImageBackgroundAlpha; }
			set { this.data.ImageBackgroundAlpha = value; }
		}

		/// <summary>
		/// Gets or sets the ImageBackgroundOrigin setting of the appearance.
		/// </summary>
		public override ImageBackgroundOrigin ImageBackgroundOrigin
		{
			get { return this.data.ImageBackgroundOrigin; }
			set { this.data.ImageBackgroundOrigin = value; }
		}

		/// <summary>
		/// Gets or sets the ImageBackgroundStyle setting of the appearance.
		/// </summary>
		public override ImageBackgroundStyle ImageBackgroundStyle
		{
			get { return this.data.ImageBackgroundStyle; }
			set { this.data.ImageBackgroundStyle = value; }
		}

		/// <summary>
		/// Gets or sets the AlphaLevel setting of the appearance.
		/// </summary>
		public override short AlphaLevel
		{
			get { return this.data.AlphaLevel; }
			set { this.data.AlphaLevel = value; }
		}

		/// <summary>
		/// Gets or sets the ThemedElementAlpha setting of the appearance.
		/// </summary>
		public override Alpha ThemedElementAlpha
		{
			get { return this.data.ThemedElementAlpha; }
			set { this.data.ThemedElementAlpha = value; }
		}

		/// <summary>
		/// Gets or sets the ImageBackgroundStretchMargins setting of the appearance.
		/// </summary>
		public override ImageBackgroundStretchMargins ImageBackgroundStretchMargins
		{
			get { return this.data.ImageBackgroundStretchMargins; }
			set { this.data.ImageBackgroundStretchMargins = value; }
		}

		/// <summary>
		/// Gets or sets the ImageBackgroundDisabled setting of the appearance.
		/// </summary>
		public override System.Drawing.Image ImageBackgroundDisabled
		{
			get { return this.data.ImageBackgroundDisabled; }
			set { this.data.ImageBackgroundDisabled = value; }
		}

		/// <summary>
		/// The font settings of the appearance.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public override FontData FontData
		{
			get { return this.data.FontData; }
		}

		/// <summary>
		/// Returns true if a font setting is set.
		/// </summary>
		public override bool ShouldSerializeFontData()
		{
			return this.data.HasFontData;
		}

		/// <summary>
		/// Clears the font settings.
		/// </summary>
		public override void ResetFontData()
		{
			this.data.ResetFontData();
		}

		/// <summary>
		/// Returns true if a font setting is set.
		/// </summary>
		[Browsable(false)]
		public override bool HasFontData
		{
			get { return this.data.HasFontData; }
		}

		/// <summary>
		/// The settings that differ from their defaults.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override AppearancePropFlags NonDefaultSettings
		{
			get { return this.data.NonDefaultSettings; }
		}

		/// <summary>
		/// The name of the style library the appearance was loaded from.
		/// </summary>
		[Browsable(false)]
		public override string StyleLibraryName
		{
			get { return this.styleLibraryName; }
			set
			{
				if ( this.styleLibraryName != value )
				{
					this.styleLibraryName = value;
					this.NotifyPropChange( AppearancePropIds.StyleLibraryName );
				}
			}
		}

		/// <summary>
		/// The name of the style resource the appearance takes its settings from.
		/// </summary>
		[Browsable(false)]
		public override string StyleResourceName
		{
			get { return this.styleResourceName; }
			set
			{
				if ( this.styleResourceName != value )
				{
					this.styleResourceName = value;
					this.NotifyPropChange( AppearancePropIds.StyleResourceName );
				}
			}
		}

		#endregion Property Accessors

		#region Methods

		/// <summary>
		/// Returns the image, resolving an index or key through the image list.
		/// </summary>
		public override System.Drawing.Image GetImage( ImageList imageList )
		{
			return this.data.GetImage( imageList );
		}

		/// <summary>
		/// Returns the background image for the enabled or disabled state.
		/// </summary>
		public override System.Drawing.Image GetImageBackground( bool enabled )
		{
			return this.data.GetImageBackground( enabled );
		}

		/// <summary>
		/// Returns true if the property has been set.
		/// </summary>
		public override bool HasPropertyBeenSet( AppearancePropFlags requestedProp )
		{
			return this.data.HasPropertyBeenSet( requestedProp );
		}

		/// <summary>
		/// Returns true if any of the properties has been set.
		/// </summary>
		public override bool HavePropertiesBeenSet( AppearancePropFlags propertiesToCheck )
		{
			return this.data.HavePropertiesBeenSet( propertiesToCheck );
		}

		/// <summary>
		/// Creates the font that the font settings make of the base font, or null when they change nothing.
		/// </summary>
		public override Font CreateFont( Font baseFont )
		{
			return this.data.CreateFont( baseFont );
		}

		/// <summary>
		/// Creates the scaled font that the font settings make of the base font.
		/// </summary>
		public override Font CreateFont( Font baseFont, float scalingFactor )
		{
			return this.data.CreateFont( baseFont, scalingFactor );
		}

		/// <summary>
		/// Returns the key, or a description of the settings.
		/// </summary>
		public override string ToString()
		{
			if ( !string.IsNullOrEmpty( this.Key ) )
				return this.Key;

			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			this.data.AppendNonDefaultPropertyCount( sb, false );
			return sb.ToString();
		}

		#endregion Methods

		#region ISerializable

		private const string FontDataPrefix = "FontData_";

		/// <summary>
		/// Writes the key, the id by which appearance holders find it, the font and every setting
		/// that is set.
		/// </summary>
		[SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			if ( this.InternalID != 0 )
				info.AddValue( "InternalID", this.InternalID );

			if ( this.ShouldSerializeFontData() )
				SettingsSerializer.GetObjectData( this.FontData, info, FontDataPrefix );

			SettingsSerializer.GetObjectData( this, info );
		}

		#endregion ISerializable
	}
}
