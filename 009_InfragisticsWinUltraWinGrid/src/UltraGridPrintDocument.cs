#region Using directives
using System;
using System.Drawing.Design;
using System.Runtime.Serialization;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Print = Infragistics.Win.Printing;
using System.Drawing.Printing;
#endregion // Using directives

namespace Infragistics.Win.UltraWinGrid
{
	#region UltraGridPrintDocument
	/// <summary>
	/// <b>UltraGridPrintDocument</b> is a component that adds support 
	/// for printing an <see cref="UltraGrid"/>. 
	/// </summary>
	/// <remarks>
	/// <p class="body">The <see cref="Grid"/> property must be set to the UltraGrid to be printed before the document is used.</p>
	/// </remarks>
	[ DefaultProperty( "Grid" ) ]
	[ ToolboxBitmap( typeof( UltraGridBase ), "ToolboxBitmaps.CLR2.UltraGridPrintDocument.png" ) ]	
	[ Designer( "Infragistics.Win.UltraWinGrid.Design.UltraGridPrintDocumentDesigner, Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb" ) ]
	[ UltraLicense("UltraGridPrintDocument") ]
	[ LicenseProvider( typeof( UltraLicenseProvider ) ) ]
	[ LocalizedDescription("LD_UltraGridPrintDocument")]
	public class UltraGridPrintDocument : Print.UltraPrintDocument, IUltraLicensedComponent
	{
		private UltraLicense license;

		private UltraGrid grid;

		/// <summary>
		/// Matches the value that GetObjectData skips and that Reset restores.
		/// </summary>
		private const RowPropertyCategories				RowPropertyCategoriesDefault = RowPropertyCategories.All;					

		/// <summary>
		/// Zero means no page limit across. Non-zero values are serialized, and negative values are
		/// rejected by the setter.
		/// </summary>
		private const int								FitWidthToPagesDefault = 0;
		private int										fitWidthToPages;
		private ColumnClipMode							columnClipMode;
        private RowPropertyCategories retainRowPropertyCategories = RowPropertyCategories.All;

		#region Constructors
		
		/// <summary>
		/// Constructs an UltraGridPrintDocument.
		/// </summary>
		public UltraGridPrintDocument( ) : this( null ) { }

		/// <summary>
		/// Constructs an UltraGridPrintDocument.
		/// </summary>
		public UltraGridPrintDocument( IContainer container ) : base( container ) 
		{			
			// Obtaining a license context will throw an exception if we're in a Windows designed environment without a valid license.
			try { this.license = System.ComponentModel.LicenseManager.Validate( typeof( UltraGridPrintDocument ), this ) as UltraLicense; }
			catch ( System.IO.FileNotFoundException ) { }
		}

		#endregion Constructors

		#region Public

		/// <summary>
		/// The UltraGrid instance which will be the target of printing operations.
		/// </summary>
		/// <remarks>
		/// <p class="body">This is a required property and must be set prior to the document being used as a PrintDocument (e.g. PrintPreviewDialog).</p> 
		/// </remarks>
		[ DefaultValue( null ) ]
		[ LocalizedCategory( "LC_Behavior" ) ]
		[ LocalizedDescription("LD_UltraGridPrintDocument_P_Grid")]
		public UltraGrid Grid
		{
			get { return this.grid; }
			set
			{
				// Assigning the same grid again returns early, so the Disposed handler is never
				// attached twice.
				if ( this.grid == value ) return;

				// Detach from the old grid before replacing it, so a disposed grid elsewhere
				// cannot clear this document.
				if ( this.grid != null )
					this.grid.Disposed -= new EventHandler( this.OnGridDisposed );

				this.grid = value;

				if ( this.grid != null )
					this.grid.Disposed += new EventHandler( this.OnGridDisposed );

				this.NotifyPropChange( PropertyIds.Grid );
			}
		}

        /// <summary>
        /// Specifies the row property categories to be printed.
        /// </summary>
        [ Editor( typeof( Infragistics.Shared.FlagsEnumUITypeEditor ), typeof( UITypeEditor ) ) ]
        [ DefaultValue( RowPropertyCategories.All ) ]
        [ LocalizedCategory( "LC_Behavior" ) ]
        [ LocalizedDescription("LD_UltraGridPrintDocument_P_RowProperties")]
        public RowPropertyCategories RowProperties
        {
            get { return this.retainRowPropertyCategories; }
            set
            {
                if ( value == this.retainRowPropertyCategories )
                    return;

                this.retainRowPropertyCategories = value;

                this.NotifyPropChange( PropertyIds.RowProperties );
            }
        }

        /// <summary>
        /// Specifies the manner in which column clipping should be performed for the grid.
        /// </summary>
        [ DefaultValue( ColumnClipMode.Default ) ]
        [ LocalizedCategory( "LC_Behavior" ) ]
        [ LocalizedDescription("LD_UltraGridPrintDocument_P_ColumnClipMode")]
        public ColumnClipMode ColumnClipMode
        {
            get { return this.columnClipMode; }
            set
            {
                if ( value == this.columnClipMode )
                    return;

                // Rejects integers that are not named members of ColumnClipMode. A combined flag
                // value that is not itself defined is rejected too.
                UltraGridPrintDocument.VerifyEnumPropertyIsValid( typeof( ColumnClipMode ), (int)value );

                this.columnClipMode = value;

                this.NotifyPropChange( PropertyIds.ColumnClipMode );
            }
        }
		
		/// <summary>
		/// The maximum number of pages grid data will print across.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property specifies how many pages the grid data will print wide. If the value is 
		/// specified to be 0 then all of the data will print on the specified number of pages. Valid values are 
		/// 0 or greater.
		/// </p>
		/// </remarks>
		[ DefaultValue( FitWidthToPagesDefault ) ]
		[ LocalizedCategory( "LC_Behavior" ) ]
		[ LocalizedDescription("LD_UltraGridPrintDocument_P_FitWidthToPages")]
		public int FitWidthToPages
		{
			get { return this.fitWidthToPages; }
			set 
			{
				if ( value == this.fitWidthToPages ) return;

				// Negative values throw. The message quotes the default of 0 as the lower bound.
				if ( value < 0 )
					throw new ArgumentOutOfRangeException( "value", value, SR.GetString( "LER_ValueTooLow", "FitWidthToPages", UltraGridPrintDocument.FitWidthToPagesDefault ) );

				this.fitWidthToPages = value; 

				this.NotifyPropChange( PropertyIds.FitWidthToPages );
			}
		}

		#endregion Public

		#region Private

		/// <summary>
		/// Allows this class to null out reference instantly (instead of waiting for grid to null out reference 
		/// on it's own accord).
		/// </summary>
		private void OnGridDisposed( object sender, EventArgs e )
		{
			// Goes through the setter so the Disposed handler is detached and a property change is
			// raised.
			this.Grid = null;
		}

		// Helper to verify that an incoming value is a valid enum value
		private static void VerifyEnumPropertyIsValid(System.Type enumType , int value)
		{
			// Use Enum.IsDefined to see if value passed is not defined in the Enum
			//
			if (!Enum.IsDefined(enumType , value))
				throw new InvalidEnumArgumentException("value" , value , enumType);
		}

		#endregion Private

		#region Base class overrides

		#region DeserializeProperty

		/// <summary>
		/// Deserialization support method.
		/// </summary>
		protected override void DeserializeProperty( SerializationEntry entry )
		{
			switch( entry.Name )
			{
				case "FitWidthToPages":
					// Restored values are written straight to the fields, skipping the setters'
					// validation and change notifications.
					this.fitWidthToPages = 
                         ( int )Utils.DeserializeProperty( entry, typeof( int ), this.fitWidthToPages ); 
					break;
				case "ColumnClipMode":
					this.columnClipMode = 
                         ( ColumnClipMode )Utils.DeserializeProperty( entry, typeof( ColumnClipMode ), this.columnClipMode ); 
					break;
                case "RowProperties":
                    this.retainRowPropertyCategories =
                        ( RowPropertyCategories )Utils.DeserializeProperty( entry, typeof( RowPropertyCategories ), this.retainRowPropertyCategories ); 
                    break;
				default:
					base.DeserializeProperty( entry );
					break;
			}
		}

		#endregion DeserializeProperty

		#region Dispose

		/// <summary>
		/// Releases the resources used by the component.
		/// </summary>
        /// <param name="disposing">false to release only unmanaged resources</param>
		/// <seealso cref="Component.Dispose()"/>
		protected override void Dispose( bool disposing )
		{
			// Dispose of License
			if ( disposing && this.license != null )
			{
				this.license.Dispose();
				this.license = null;
			}

			base.Dispose( disposing );
		}

		#endregion Dispose

		#region GetObjectData

		/// <summary>
		/// Serialization support method.
		/// </summary>
		protected override void GetObjectData( ObjectStreamer streamer  )
		{
			base.GetObjectData( streamer ); 

			IDictionary serializationData = streamer.Dictionary;
			
			// Only non-default values are written. DeserializeProperty leaves an absent entry at
			// its current value, so that value must already be the default.
			if ( this.fitWidthToPages != UltraGridPrintDocument.FitWidthToPagesDefault )
				serializationData.Add( "FitWidthToPages", this.fitWidthToPages ); 

			if ( this.columnClipMode != ColumnClipMode.Default )
				serializationData.Add( "ColumnClipMode", this.columnClipMode ); 

            if ( this.retainRowPropertyCategories != RowPropertyCategories.All )
                serializationData.Add( "RowProperties", this.retainRowPropertyCategories ); 
		}

		#endregion GetObjectData

		#region OnBeginPrint
		/// <summary>
		/// Called before the document begins printing.
		/// </summary>
		protected override void OnBeginPrint( PrintEventArgs e )
		{
			base.OnBeginPrint( e );

			// Nothing more is done if the base or a handler has already cancelled.
			if ( e.Cancel == true )
				return;

			// With no grid or no rows, the print is cancelled and OnPrintEnded is not called.
			if ( this.Grid == null || this.Grid.Rows.Count == 0 )
			{
				e.Cancel = true;
				return;
			}
			
			// The print manager is already set up for this document.
			if ( this.Grid.PrintManager != null && this.Grid.PrintManager.PrintDocument == this )
				return;

			if ( this.Grid.PrintDocumentHelper( this ) == false )
			{
				e.Cancel = true;
			}
			else
			{
				PrintManager gridPrinter = this.Grid.PrintManager;

				if ( gridPrinter == null )
					e.Cancel = true;
				else
					gridPrinter.BeginPrint( this, e );
			}

			// Any cancellation from here on frees the grid's print helper through OnPrintEnded.
			if ( e.Cancel )
				this.OnPrintEnded();
		}
		#endregion OnBeginPrint

		#region OnPagePrinted
		/// <summary>
		/// Called after a page has been printed.
		/// </summary>
		protected override void OnPagePrinted( Infragistics.Win.Printing.PagePrintedEventArgs e )
		{
			base.OnPagePrinted( e );

			// Only widens a false to true. The grid's print manager can add pages, but a base
			// request for more pages is never cleared. If the grid has no print manager here, this
			// throws.
			if ( e.HasMorePages == false && this.Grid != null )
				e.HasMorePages = this.Grid.PrintManager.HasMorePages;
		}
		#endregion OnPagePrinted

		#region OnPrintEnded
		/// <summary>
		/// Called after the document has printed all pages.
		/// </summary>
		protected override void OnPrintEnded()
		{
			base.OnPrintEnded();

            if ( null != this.grid )
                this.grid.DisposePrintHelper();
		}
		#endregion OnPrintEnded

        #region Reset

        /// <summary>
        /// Resets the component to its default property values.
        /// </summary>
        /// <param name="deserializing">Serialization support argument.</param>
        public override void Reset( bool deserializing )
        {
			base.Reset( deserializing );

			// The grid's Disposed handler is detached before the grid reference is cleared.
			if ( deserializing == false && this.grid != null )
			{
				this.grid.Disposed -= new EventHandler( this.OnGridDisposed );
				this.grid = null;
			}

			this.columnClipMode = ColumnClipMode.Default;
			this.fitWidthToPages = UltraGridPrintDocument.FitWidthToPagesDefault;
            this.retainRowPropertyCategories = RowPropertyCategories.All;
        }

        #endregion Reset 
		
		/// <summary>
		/// Returns false since sections of variable size are not supported.
		/// </summary>
		protected override bool SupportsVariableSectionSize
		{ get { return false; } }

		/// <summary>
		/// Returns the total number of pages from the grid's print manager if available.
		/// </summary>
		protected override int? TotalNumberOfPages
		{ 
			get 
			{ 
				if ( this.Grid != null && this.Grid.PrintManager != null )
					return this.Grid.PrintManager.TotalNumberOfPages;

				return base.TotalNumberOfPages;
			} 
		} 

		#endregion Base class overrides

		#region IUltraLicensedComponent Members

		UltraLicense IUltraLicensedComponent.License
		{
			get { return this.license; }
		}


		#endregion
	}
	#endregion UltraGridPrintDocument
}
