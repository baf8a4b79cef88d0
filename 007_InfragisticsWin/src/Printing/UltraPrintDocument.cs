using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.Printing
{
	/// <summary>
	/// A print document that divides every page into a page section, a header, a footer and a
	/// page body, prints their appearance, borders and header/footer texts, and raises events
	/// around each part so the body can be printed by a handler or a derived document.
	/// </summary>
	public class UltraPrintDocument : PrintDocument
	{
		#region Constants

		/// <summary>Replaced by the number of the page being printed.</summary>
		public const string PageNumberToken = "[Page #]";

		/// <summary>Replaced by the date the print job started.</summary>
		public const string DatePrintedToken = "[Date Printed]";

		/// <summary>Replaced by the total number of pages, when it is known.</summary>
		public const string TotalPagesToken = "[Pages #]";

		/// <summary>Replaced by the name of the user printing.</summary>
		public const string UserNameToken = "[User Name]";

		/// <summary>Replaced by the time the print job started.</summary>
		public const string TimePrintedToken = "[Time Printed]";

		#endregion Constants

		#region Member Variables

		private PageSection page;
		private PageSection pageBody;
		private HeaderFooterPageSection header;
		private HeaderFooterPageSection footer;
		private Appearance appearance;
		private ColorRenderMode printColorStyle = ColorRenderMode.Color;
		private int pageNumber;
		private DateTime printStartTime = DateTime.Now;
		private bool isPrinting;

		private static readonly object EventPagePrinting = new object();
		private static readonly object EventPagePrinted = new object();
		private static readonly object EventHeaderPrinting = new object();
		private static readonly object EventHeaderPrinted = new object();
		private static readonly object EventFooterPrinting = new object();
		private static readonly object EventFooterPrinted = new object();
		private static readonly object EventPageBodyPrinting = new object();
		private static readonly object EventPageBodyPrinted = new object();
		private static readonly object EventPropertyChanged = new object();

		#endregion Member Variables

		#region Constructors

		/// <summary>
		/// Initializes a new <see cref="UltraPrintDocument"/>.
		/// </summary>
		public UltraPrintDocument() : this( null ) { }

		/// <summary>
		/// Initializes a new <see cref="UltraPrintDocument"/> and adds it to the container.
		/// </summary>
		public UltraPrintDocument( IContainer container )
		{
			if ( null != container )
				container.Add( this );
		}

		#endregion Constructors

		#region Sections

		/// <summary>The section covering the whole printable area of each page.</summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public PageSection Page
		{
			get { return this.GetSection( ref this.page ); }
		}

		/// <summary>The section between the header and the footer, where the body is printed.</summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public PageSection PageBody
		{
			get { return this.GetSection( ref this.pageBody ); }
		}

		/// <summary>The header printed at the top of each page.</summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public HeaderFooterPageSection Header
		{
			get { return this.GetHeaderFooter( ref this.header, true ); }
		}

		/// <summary>The footer printed at the bottom of each page.</summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public HeaderFooterPageSection Footer
		{
			get { return this.GetHeaderFooter( ref this.footer, false ); }
		}

		private PageSection GetSection( ref PageSection section )
		{
			if ( null == section )
			{
				section = new PageSection( this );
				section.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.OnSubObjectPropChanged );
			}
			return section;
		}

		private HeaderFooterPageSection GetHeaderFooter( ref HeaderFooterPageSection section, bool isHeader )
		{
			if ( null == section )
			{
				section = new HeaderFooterPageSection( this, isHeader );
				section.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.OnSubObjectPropChanged );
			}
			return section;
		}

		#endregion Sections

		#region Properties

		/// <summary>The default appearance of all sections of the page.</summary>
		public AppearanceBase Appearance
		{
			get
			{
				if ( null == this.appearance )
				{
					this.appearance = new Appearance();
					this.appearance.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.OnSubObjectPropChanged );
				}
				return this.appearance;
			}
		}

		/// <summary>Returns true if an appearance has been created for the document.</summary>
		[Browsable( false )]
		public bool HasAppearance
		{
			get { return null != this.appearance; }
		}

		/// <summary>How colors are rendered when printing: in color, gray scale or monochrome.</summary>
		[DefaultValue( ColorRenderMode.Color )]
		public ColorRenderMode PrintColorStyle
		{
			get { return this.printColorStyle; }
			set
			{
				if ( value == this.printColorStyle )
					return;

				if ( !Enum.IsDefined( typeof( ColorRenderMode ), value ) )
					throw new InvalidEnumArgumentException( "value", (int)value, typeof( ColorRenderMode ) );

				this.printColorStyle = value;
				this.NotifyPropChange( UltraPrintDocumentPropertyIds.Appearance );
			}
		}

		/// <summary>The 1-based number of the page being printed.</summary>
		[Browsable( false )]
		public int PageNumber
		{
			get { return this.pageNumber; }
		}

		/// <summary>The time the current (or last) print job started.</summary>
		[Browsable( false )]
		public DateTime PrintStartTime
		{
			get { return this.printStartTime; }
		}

		/// <summary>
		/// The total number of pages, or null when it is not known before the pages are printed.
		/// </summary>
		protected virtual int? TotalNumberOfPages
		{
			get { return null; }
		}

		internal int? TotalNumberOfPagesInternal
		{
			get { return this.TotalNumberOfPages; }
		}

		/// <summary>
		/// Returns true if the sizes of the sections may change while the document is printing.
		/// </summary>
		protected virtual bool SupportsVariableSectionSize
		{
			get { return true; }
		}

		#endregion Properties

		#region Events

		/// <summary>Occurs before a page is printed.</summary>
		public event EventHandler<PagePrintingEventArgs> PagePrinting
		{
			add { this.Events.AddHandler( EventPagePrinting, value ); }
			remove { this.Events.RemoveHandler( EventPagePrinting, value ); }
		}

		/// <summary>Occurs after a page is printed.</summary>
		public event EventHandler<PagePrintedEventArgs> PagePrinted
		{
			add { this.Events.AddHandler( EventPagePrinted, value ); }
			remove { this.Events.RemoveHandler( EventPagePrinted, value ); }
		}

		/// <summary>Occurs before the header is printed.</summary>
		public event EventHandler<HeaderFooterPrintingEventArgs> HeaderPrinting
		{
			add { this.Events.AddHandler( EventHeaderPrinting, value ); }
			remove { this.Events.RemoveHandler( EventHeaderPrinting, value ); }
		}

		/// <summary>Occurs after the header is printed.</summary>
		public event EventHandler<HeaderFooterPrintedEventArgs> HeaderPrinted
		{
			add { this.Events.AddHandler( EventHeaderPrinted, value ); }
			remove { this.Events.RemoveHandler( EventHeaderPrinted, value ); }
		}

		/// <summary>Occurs before the footer is printed.</summary>
		public event EventHandler<HeaderFooterPrintingEventArgs> FooterPrinting
		{
			add { this.Events.AddHandler( EventFooterPrinting, value ); }
			remove { this.Events.RemoveHandler( EventFooterPrinting, value ); }
		}

		/// <summary>Occurs after the footer is printed.</summary>
		public event EventHandler<HeaderFooterPrintedEventArgs> FooterPrinted
		{
			add { this.Events.AddHandler( EventFooterPrinted, value ); }
			remove { this.Events.RemoveHandler( EventFooterPrinted, value ); }
		}

		/// <summary>Occurs before the page body is printed.</summary>
		public event EventHandler<PageBodyPrintingEventArgs> PageBodyPrinting
		{
			add { this.Events.AddHandler( EventPageBodyPrinting, value ); }
			remove { this.Events.RemoveHandler( EventPageBodyPrinting, value ); }
		}

		/// <summary>Occurs after the page body is printed.</summary>
		public event EventHandler<PageBodyPrintedEventArgs> PageBodyPrinted
		{
			add { this.Events.AddHandler( EventPageBodyPrinted, value ); }
			remove { this.Events.RemoveHandler( EventPageBodyPrinted, value ); }
		}

		/// <summary>Occurs when a property of the document or of one of its sections changes.</summary>
		public event Infragistics.Win.PropertyChangedEventHandler PropertyChanged
		{
			add { this.Events.AddHandler( EventPropertyChanged, value ); }
			remove { this.Events.RemoveHandler( EventPropertyChanged, value ); }
		}

		private void Raise<T>( object key, T e ) where T : EventArgs
		{
			EventHandler<T> handler = this.Events[ key ] as EventHandler<T>;
			if ( null != handler )
				handler( this, e );
		}

		/// <summary>Raises <see cref="PagePrinting"/>.</summary>
		protected virtual void OnPagePrinting( PagePrintingEventArgs e ) { this.Raise( EventPagePrinting, e ); }

		/// <summary>Raises <see cref="PagePrinted"/>.</summary>
		protected virtual void OnPagePrinted( PagePrintedEventArgs e ) { this.Raise( EventPagePrinted, e ); }

		/// <summary>Raises <see cref="HeaderPrinting"/> or <see cref="FooterPrinting"/>.</summary>
		protected virtual void OnHeaderFooterPrinting( HeaderFooterPrintingEventArgs e )
		{
			this.Raise( e.Section == this.header ? EventHeaderPrinting : EventFooterPrinting, e );
		}

		/// <summary>Raises <see cref="HeaderPrinted"/> or <see cref="FooterPrinted"/>.</summary>
		protected virtual void OnHeaderFooterPrinted( HeaderFooterPrintedEventArgs e )
		{
			this.Raise( e.Section == this.header ? EventHeaderPrinted : EventFooterPrinted, e );
		}

		/// <summary>Raises <see cref="PageBodyPrinting"/>.</summary>
		protected virtual void OnPageBodyPrinting( PageBodyPrintingEventArgs e ) { this.Raise( EventPageBodyPrinting, e ); }

		/// <summary>Raises <see cref="PageBodyPrinted"/>.</summary>
		protected virtual void OnPageBodyPrinted( PageBodyPrintedEventArgs e ) { this.Raise( EventPageBodyPrinted, e ); }

		#endregion Events

		#region Property change notification

		/// <summary>
		/// Raises <see cref="PropertyChanged"/> for a property of the document.
		/// </summary>
		protected void NotifyPropChange( Enum propId )
		{
			this.NotifyPropChange( new PropChangeInfo( this, propId, null ) );
		}

		private void NotifyPropChange( PropChangeInfo info )
		{
			Infragistics.Win.PropertyChangedEventHandler handler = this.Events[ EventPropertyChanged ] as Infragistics.Win.PropertyChangedEventHandler;
			if ( null != handler )
				handler( this, new PropertyChangedEventArgs( info ) );
		}

		private void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			UltraPrintDocumentPropertyIds id = propChange.Source == this.appearance
				? UltraPrintDocumentPropertyIds.Appearance
				: (UltraPrintDocumentPropertyIds)propChange.PropId;
			this.NotifyPropChange( new PropChangeInfo( this, id, propChange ) );
		}

		/// <summary>
		/// Throws when a section's size is changed while a document that does not support
		/// variable section sizes is printing.
		/// </summary>
		internal void VerifyPageSectionSizeChangeSupported()
		{
			if ( this.isPrinting && !this.SupportsVariableSectionSize )
				throw new NotSupportedException( SR.GetString( "LE_UltraPrintDocument_SectionSizeChangeNotSupported" ) );
		}

		#endregion Property change notification

		#region Printing

		/// <summary>
		/// Returns the text of a header or footer with its tokens replaced.
		/// </summary>
		protected internal virtual string GetFormattedHeaderFooterString( HeaderFooterPageSection section, string text )
		{
			return section.GetFormattedString( text );
		}

		/// <summary>
		/// Returns the size left for the page body of a page whose printable area has the given
		/// size, once the page section's margins, borders and padding and the header and footer
		/// are taken off.
		/// </summary>
		public Size CalculateAvailablePageSize( Size pageSize )
		{
			using ( Bitmap bitmap = new Bitmap( 1, 1 ) )
			using ( Graphics g = Graphics.FromImage( bitmap ) )
			{
				Rectangle header, footer;
				Rectangle body = this.CalculateBodyRect( g, new Rectangle( Point.Empty, pageSize ), out header, out footer );
				body = this.PageBody.GetSectionArea( body, PageSectionArea.WithinPadding );
				return body.Size;
			}
		}

		private Rectangle CalculateBodyRect( Graphics g, Rectangle pageRect, out Rectangle headerRect, out Rectangle footerRect )
		{
			Rectangle available = this.Page.GetSectionArea( pageRect, PageSectionArea.WithinPadding );

			headerRect = this.Header.CalculateSectionRect( available, g );
			footerRect = this.Footer.CalculateSectionRect( available, g );

			return Rectangle.FromLTRB( available.Left, headerRect.Bottom, available.Right, Math.Max( headerRect.Bottom, footerRect.Top ) );
		}

		/// <summary>
		/// Resets the page number and start time and marks the document as printing.
		/// </summary>
		protected override void OnBeginPrint( PrintEventArgs e )
		{
			this.pageNumber = 0;
			this.printStartTime = DateTime.Now;
			this.isPrinting = true;

			base.OnBeginPrint( e );

			if ( e.Cancel )
				this.OnPrintEnded();
		}

		/// <summary>
		/// Prints the page section, the header, the footer and the page body of one page.
		/// </summary>
		protected override void OnPrintPage( PrintPageEventArgs e )
		{
			this.pageNumber++;

			Graphics g = e.Graphics;
			Rectangle pageRect = e.MarginBounds;

			PagePrintingEventArgs pagePrinting = new PagePrintingEventArgs( this, g, e.PageSettings, pageRect, this.Page );
			this.OnPagePrinting( pagePrinting );
			if ( pagePrinting.Cancel )
			{
				e.Cancel = true;
				return;
			}

			if ( !pagePrinting.Handled )
				this.Page.PrintSection( g, pageRect, pageRect );

			Rectangle headerRect, footerRect;
			Rectangle bodyRect = this.CalculateBodyRect( g, pageRect, out headerRect, out footerRect );
			Rectangle available = this.Page.GetSectionArea( pageRect, PageSectionArea.WithinPadding );

			this.PrintHeaderFooter( g, e.PageSettings, this.Header, available, headerRect );
			this.PrintHeaderFooter( g, e.PageSettings, this.Footer, available, footerRect );

			PageBodyPrintingEventArgs bodyPrinting = new PageBodyPrintingEventArgs( this, g, e.PageSettings, bodyRect, this.PageBody );
			this.OnPageBodyPrinting( bodyPrinting );
			if ( !bodyPrinting.Handled )
				this.PageBody.PrintSection( g, bodyRect, bodyRect );

			// The body itself is printed by the PrintPage handlers and derived documents.
			e.HasMorePages = false;
			base.OnPrintPage( e );

			this.OnPageBodyPrinted( new PageBodyPrintedEventArgs( this, g, e.PageSettings, bodyRect, this.PageBody ) );

			PagePrintedEventArgs pagePrinted = new PagePrintedEventArgs( this, g, e.PageSettings, headerRect, footerRect, bodyRect );
			pagePrinted.HasMorePages = e.HasMorePages;
			this.OnPagePrinted( pagePrinted );

			if ( pagePrinted.ReprintPage )
				this.pageNumber--;

			e.HasMorePages = pagePrinted.HasMorePages || pagePrinted.ReprintPage;
			e.Cancel = pagePrinted.Cancel;
		}

		private void PrintHeaderFooter( Graphics g, PageSettings pageSettings, HeaderFooterPageSection section, Rectangle available, Rectangle sectionRect )
		{
			if ( sectionRect.Height <= 0 )
				return;

			HeaderFooterPrintingEventArgs printing = new HeaderFooterPrintingEventArgs( this, g, pageSettings, available, section );
			this.OnHeaderFooterPrinting( printing );
			if ( !printing.Handled )
				section.PrintSection( g, sectionRect, available );

			this.OnHeaderFooterPrinted( new HeaderFooterPrintedEventArgs( this, g, pageSettings, available, section, sectionRect ) );
		}

		/// <summary>
		/// Ends the print job.
		/// </summary>
		protected override void OnEndPrint( PrintEventArgs e )
		{
			base.OnEndPrint( e );
			this.OnPrintEnded();
		}

		/// <summary>
		/// Called when the print job has ended or was cancelled.
		/// </summary>
		protected virtual void OnPrintEnded()
		{
			this.isPrinting = false;
		}

		#endregion Printing

		#region Serialization and Reset

		/// <summary>
		/// Adds the document's settings that differ from their defaults to the streamer.
		/// </summary>
		protected virtual void GetObjectData( ObjectStreamer streamer )
		{
			IDictionary data = streamer.Dictionary;

			if ( null != this.page && this.page.ShouldSerialize() ) data.Add( "Page", this.page );
			if ( null != this.pageBody && this.pageBody.ShouldSerialize() ) data.Add( "PageBody", this.pageBody );
			if ( null != this.header && this.header.ShouldSerialize() ) data.Add( "Header", this.header );
			if ( null != this.footer && this.footer.ShouldSerialize() ) data.Add( "Footer", this.footer );
			if ( this.printColorStyle != ColorRenderMode.Color ) data.Add( "PrintColorStyle", this.printColorStyle );
		}

		/// <summary>
		/// Restores one setting written by <see cref="GetObjectData(ObjectStreamer)"/>.
		/// </summary>
		protected virtual void DeserializeProperty( SerializationEntry entry )
		{
			switch ( entry.Name )
			{
				case "Page":
					this.Page.InitializeFrom( (PageSection)Utils.DeserializeProperty( entry, typeof( PageSection ), null ) );
					break;
				case "PageBody":
					this.PageBody.InitializeFrom( (PageSection)Utils.DeserializeProperty( entry, typeof( PageSection ), null ) );
					break;
				case "Header":
					this.Header.InitializeFrom( (PageSection)Utils.DeserializeProperty( entry, typeof( HeaderFooterPageSection ), null ) );
					break;
				case "Footer":
					this.Footer.InitializeFrom( (PageSection)Utils.DeserializeProperty( entry, typeof( HeaderFooterPageSection ), null ) );
					break;
				case "PrintColorStyle":
					this.printColorStyle = (ColorRenderMode)Utils.DeserializeProperty( entry, typeof( ColorRenderMode ), this.printColorStyle );
					break;
			}
		}

		/// <summary>
		/// Returns the document's settings to their defaults.
		/// </summary>
		public virtual void Reset( bool deserializing )
		{
			if ( null != this.page ) this.page.Reset();
			if ( null != this.pageBody ) this.pageBody.Reset();
			if ( null != this.header ) this.header.Reset();
			if ( null != this.footer ) this.footer.Reset();
			if ( null != this.appearance ) this.appearance.Reset();
			this.printColorStyle = ColorRenderMode.Color;
		}

		#endregion Serialization and Reset

		#region Dispose

		/// <summary>
		/// Disposes the sections and the appearance.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if ( null != this.page ) this.page.Dispose();
				if ( null != this.pageBody ) this.pageBody.Dispose();
				if ( null != this.header ) this.header.Dispose();
				if ( null != this.footer ) this.footer.Dispose();
				if ( null != this.appearance ) this.appearance.Dispose();
			}

			base.Dispose( disposing );
		}

		#endregion Dispose
	}
}
