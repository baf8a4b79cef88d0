/*
 * Round-trips three kinds of settings. A visited-links collection holding a null link is saved and
 * loaded in binary form. A grid-bag constraint and its clone each report a change to their own
 * insets. Margins are serialized with BinaryFormatter and read back. Both streams are rewound
 * before reading, because the reader starts at the stream's current position.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Infragistics.Win;
using Infragistics.Win.FormattedLinkLabel;
using Infragistics.Win.Layout;
using Infragistics.Shared;
using Xunit;

namespace Infragistics.Win.Tests
{
	// Settings objects the controls keep and save: what they write is read back the same, and a
	// change to one of their parts reaches their owner.
	public class SettingsTests
	{
		[Fact]
		public void VisitedLinks_WithALinkWithoutHref_SaveAndLoadBack()
		{
			VisitedLinksCollection links = new VisitedLinksCollection( );
			links.Add( "http://example.org/" );
			// The null entry stands for a link without an href, and the test expects it to be
			// saved and found again after loading.
			links.Add( null );

			MemoryStream stream = new MemoryStream( );
			links.SaveAsBinary( stream );
			stream.Position = 0;

			VisitedLinksCollection loaded = new VisitedLinksCollection( );
			loaded.LoadFromBinary( stream );

			Assert.Equal( 2, loaded.Count );
			Assert.True( loaded.Contains( "http://example.org/" ) );
			Assert.True( loaded.Contains( null ) );
		}

		[Fact]
		public void GridBagConstraint_GivenInsets_ReportsAChangeOfThem_AndSoDoesItsClone()
		{
			GridBagConstraint constraint = new GridBagConstraint( 0, 0, 1, 1, 0f, 0f, AnchorType.Center, FillType.None, new Insets( 1, 1, 1, 1 ) );
			GridBagConstraint clone = (GridBagConstraint)constraint.Clone( );

			PropChangeInfo changed = null;
			constraint.SubObjectPropChanged += delegate( PropChangeInfo propChange ) { changed = propChange; };
			// Changing a field of the insets is expected to reach the constraint's listeners as an
			// Insets change.
			constraint.Insets.Left = 4;
			Assert.Equal( LayoutPropertyIds.Insets, changed.PropId );

			changed = null;
			clone.SubObjectPropChanged += delegate( PropChangeInfo propChange ) { changed = propChange; };
			clone.Insets.Top = 4;
			Assert.Equal( LayoutPropertyIds.Insets, changed.PropId );
			// The clone's change must leave the original's Top at 1, so the clone holds its own
			// insets and listens to them.
			Assert.Equal( 1, constraint.Insets.Top );
		}

		[Fact]
		public void Margins_EqualToTheirDefaults_ComeBackAfterSaving()
		{
			Margins margins = new Margins( 2, 3, 4, 5 );
			// Left, Top and Bottom keep their constructor values and only Right changes to 6. The
			// assertion expects all four back, so values left as constructed must survive the
			// round trip.
			margins.Right = 6;

			MemoryStream stream = new MemoryStream( );
			BinaryFormatter formatter = new BinaryFormatter( );
			formatter.Serialize( stream, margins );
			stream.Position = 0;
			Margins loaded = (Margins)formatter.Deserialize( stream );

			Assert.Equal( new int[] { 2, 3, 6, 5 }, new int[] { loaded.Left, loaded.Top, loaded.Right, loaded.Bottom } );
		}
	}
}
