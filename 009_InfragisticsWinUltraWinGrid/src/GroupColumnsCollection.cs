using System;
using System.ComponentModel.Design.Serialization;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Infragistics.Win;
using Infragistics.Shared;
using System.Collections;
using System.Collections.Generic;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// A collection of UltraGridColumn objects
	/// </summary>
	[ListBindable( false )]
	[ Serializable() ]
	public class GroupColumnsCollection : KeyedSubObjectsCollectionBase,
		ISerializable, IEnumerable<UltraGridColumn>
	{
		private UltraGridGroup group;
		private bool readOnly;


		// The serialized column ids are to be preserved during deserialization
		// because we need to do additional processings after all the
		// bands have been deserialized.
		//
		private SerializedColumnID[] serializedColumnIDs;

		/// <summary>
		/// An initial capacity to be used (if greater than Count).
		/// </summary>
		private int initialCapacity=5;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="group">The parent group.</param>
		public GroupColumnsCollection( UltraGridGroup group ) : base()
		{

			this.group = group;
		}


		/// <summary>
		/// constructor used during deserialization
		/// </summary>
		/// <param name="info">A SerializationInfo object containing the flattened
		/// object data.</param>
		/// <param name="context">The StreamingContext for the deserialization.
		/// </param>		
		protected GroupColumnsCollection( SerializationInfo info, StreamingContext context )
			: base()
		{
			// Without a PropertyCategories context, all categories are restored.
			PropertyCategories shouldSerialize = context.Context is PropertyCategories ? (PropertyCategories)context.Context : PropertyCategories.All;

			// deserialize serialized columns only if PropertyCategories.Groups 
			//
			if ( ( shouldSerialize & PropertyCategories.Groups ) == 0 )
				return;

			// The group is attached later through InitBand, once all bands are deserialized, and
			// ProcessSerializedColumnIDs resolves the columns at that point.
			this.group = null;

			// process all the persisted info
			//
			foreach ( SerializationEntry entry in info )
			{
				if ( entry.ObjectType == typeof(SerializedColumnID) )
				{
					SerializedColumnID colid = (SerializedColumnID)Utils.DeserializeProperty( entry, typeof(SerializedColumnID), null );
					// The entry name is the column's slot index as written by GetObjectData. This
					// depends on "Count" being read first to allocate the array.
					this.serializedColumnIDs[int.Parse(entry.Name)] = colid;
					continue;
				}

				switch ( entry.Name )
				{
					case "Count":
						int size = (int)Utils.DeserializeProperty( entry, typeof(int), 0);
						// Set the Count of columns the collection should hold.
						initialCapacity = Math.Max( initialCapacity, size );
						// Leave the columns array to be of the original size, because of the different band ordering serialization/deserialization.
						this.serializedColumnIDs = new SerializedColumnID[size];
						continue;
					case "Tag":
						this.DeserializeTag( entry );
						continue;
					default:
						continue;
				}

			}

		}

		#region ISerializable Members

		[ SecurityPermissionAttribute( SecurityAction.Demand, SerializationFormatter = true ) ]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			if ( this.Count > 0 )
			{
				Utils.SerializeProperty( info, "Count", this.Count );

				for ( int i = 0; i < this.Count; i++ )
				{
					// we need to store off the bound index
					// so use the band's BoundColumnsCount to determine
					// how they need to be normalize
					//
					int columnIndex = this[i].Index;

					if ( ! this[i].IsBound )
						columnIndex -= group.Band.Columns.BoundColumnsCount;

					SerializedColumnID colID = new SerializedColumnID( columnIndex, this[i].IsBound, SortIndicator.None, false, this[i].Key );

					Utils.SerializeProperty( info, i.ToString(), colID );
				}
			}
			else if ( this.serializedColumnIDs != null && 
				      this.serializedColumnIDs.Length > 0 )
			{
				Utils.SerializeProperty( info, "Count", this.serializedColumnIDs.Length );

				for ( int i = 0; i < this.serializedColumnIDs.Length; i++ )
				{
					Utils.SerializeProperty( info, i.ToString(), this.serializedColumnIDs[i] );

				}

			}


			this.SerializeTag( info );

		
		}

		#endregion

		private void ProcessSerializedColumnIDs(SerializedColumnID[] colids)
		{
			if ( colids == null &&
				this.group.Band != null )
				return;

			UltraGridColumn column = null;
			for ( int i = 0; i < colids.Length; i++ )
			{
				column = null;
				try 
				{
					// Lookup by key is preferred. A missing key falls back to the stored index,
					// and a failed lookup skips that column instead of failing the load.
					if ( colids[i].Key.Length > 0 )
						column = group.Band.Columns[colids[i].Key];
				} 
				catch ( Exception )
				{
				}

				if ( column == null )
				{
					// use the band's BoundColumnsCount to
					// determine where the index property
					// needs to be incremented to get the actual
					// index
					int index = (int)colids[i].RelativeIndex;
				
					if ( ! colids[i].Bound )
						index += group.Band.Columns.BoundColumnsCount;

					// if we fail to get the column just continue
					// instead of throwing
					//
					try
					{
						column = group.Band.Columns[index];
					}
					catch ( Exception )
					{
						continue;
					}
				}
					

				// hook up the column
				//
				if ( column != null )
				{
					column.Group = group;

					// hook up the subobject prop change handler
					//
					column.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				
			}

		}

		internal void InitializeFrom( GroupColumnsCollection source, PropertyCategories categories )
		{
			// do nothing it Groups isn't set
			//
			if ( (categories & PropertyCategories.Groups) != PropertyCategories.Groups )
				return;

			if ( source.ShouldSerializeTag() )
				this.tagValue = source.Tag;

			// Clear throws on a read-only collection, so this runs only on writable ones.
			this.Clear();

			// if our serializedColumnIDs was loaded then initialize
			// from that
			//
			if ( source.serializedColumnIDs != null )
			{
				this.ProcessSerializedColumnIDs( source.serializedColumnIDs );
				return;
			}

			// if the source's count is zero return
			//
			if ( source.Count < 1 )
				return;

			ColumnsCollection cols = this.group.Band.Columns;

			// if we don't have any collection just return
			//
			if ( cols == null )
				return;


			// otherwise initialize us from the source
			for ( int i = 0; i < source.Count; i++ )
			{
				for (int j = 0; j < cols.Count; j++ )
				{

					UltraGridColumn column = cols[j];
					// Each source column is matched to the first band column it can initialize
					// from. Unmatched source columns are silently dropped.
					if ( column.CanInitializeFrom( source[i] ) )
					{
						// need to set the level property back
						// to the source since the group is serialized
						// in the layout.
						column.Level = source[i].Level;
						column.Group = this.group;
						column.Header.VisiblePosition = source[i].Header.VisiblePosition;
						break;
					}
				}
			}
		}


		/// <summary>
		/// OnDispose method
		/// </summary>
		protected override void OnDispose()
		{
			base.InternalClear();
		}

		/// <summary>
		/// Indicates whether the collection can be modified.
		/// </summary>
		public override bool IsReadOnly
		{
			get
			{
				return this.readOnly;
			}
		}

		internal void SetReadOnly(bool readOnly)
		{
			this.readOnly = readOnly;
		}

		/// <summary>
		/// The group the collection is associated with.
		/// </summary>
		/// <value>The parent group.</value>
		public UltraGridGroup Group
		{
			get
			{
				return this.group;
			}
		}

		/// <summary>
		/// The UltraGridColumn object at the position indicated by index.
		/// </summary>
		/// <param name="index">The zero-based index of the desired column.</param>
		/// <value>The requested UltraGridColumn object.</value>
		public UltraGridColumn this[ int index ]
		{
			get
			{
				return (UltraGridColumn)this.GetItem( index );
			}
		}

		/// <summary>
		/// The UltraGridColumn object with the specified key.
		/// </summary>
		/// <param name="key">The key of the desired UltraGridColumn object.</param>
		/// <value>The requested UltraGridColumn object.</value>
		public UltraGridColumn this[ string key ]
		{
			get
			{
				return (UltraGridColumn)this.GetItem( key );
			}
		}

		/// <summary>
		/// The method returns an initial capacity.
		/// </summary>
		protected override int InitialCapacity
		{
			get
			{
				return this.initialCapacity;
			}
		}

		/// <summary>
		/// Returns an array of the UltraGridColumn-derived objects.
		/// </summary>
		/// <remarks>
		/// <p class="body">You can use the returned array to initialize another GroupColumnsCollection.</p>
		/// </remarks>
		/// <value>A new UltraGridColumn[] with each element representing the corresponding column in the collection.</value>
		public override object [] All
		{
			get
			{
				return base.All;
			}
			set
			{
				throw new NotSupportedException();
			}
		}

		/// <summary>
		/// Called when one of the contained column objects has changed
		/// </summary>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			// If the band uses a row layout style, ignore the notifications
			// and don't pass them onto the grid.
			UltraGridGroup grp = this.Group;
			UltraGridBand band	= (grp != null) ? grp.Band : null;
			// Under a row layout style, column changes are not forwarded as group notifications.
			if (band != null && band.RowLayoutStyle != RowLayoutStyle.None )
				return;

			this.NotifyPropChange( PropertyIds.Column, propChange );
		}

		/// <summary>
		/// Add method
		/// </summary>
		/// <param name="column">A UltraGridColumn-derived object that is to be added at the end of the collection.</param>
		public int Add( UltraGridColumn column )
		{
			return Add( column, -1, 0 );
		}

		/// <summary>
		/// Add method
		/// </summary>
		/// <param name="column">The UltraGridColumn-derived object that is to be inserted into the collection.</param>
		/// <param name="visiblePosition">The post-merge position the new column is to have.  If negative, the new column will be appended to the collection.</param>
		public int Add( UltraGridColumn column, int visiblePosition )
		{
			return Add( column, visiblePosition, 0 );
		}

		/// <summary>
		/// Add method
		/// </summary>
		/// <param name="column">The UltraGridColumn-derived object that is to be inserted into the collection.</param>
		/// <param name="level">The zero-based level the column is to reside on after the layout merge.</param>
		public int Add( UltraGridColumn column, short level )
		{
			return Add( column, -1, level );
		}

		/// <summary>
		/// Add method
		/// </summary>
		/// <param name="column">The UltraGridColumn-derived object that is to be inserted into the collection.</param>
		/// <param name="visiblePosition">The post-merge position the new column is to have.  If negative, the new column will be appended to the collection.</param>
		/// <param name="level">The zero-based level the column is to reside on after the layout merge.</param>
		public int Add( UltraGridColumn column, int visiblePosition, short level )
		{
			// Sanity-check our input
			if ( level < 0 || level >= this.Group.Band.LevelCount )
				throw new ArgumentOutOfRangeException( Shared.SR.GetString("LE_ArgumentOutOfRangeException_148"), level, Shared.SR.GetString("LE_ArgumentOutOfRangeException_311") );

			if ( column == null )
				throw new ArgumentNullException( Shared.SR.GetString( "LE_ArgumentNullException_149" ) );

			if ( this.group.Band != column.Band )
				throw new ArgumentException( Shared.SR.GetString( "LE_ArgumentException_153" ) );

			// SetGroup does the insertion. The returned index is read back afterwards and is -1 if
			// the column did not end up in this collection.
			column.SetGroup( this.Group, visiblePosition, level );

			return this.IndexOf( column );
		}

		/// <summary>
		/// Remove method
		/// </summary>
		/// <param name="index">Index of the UltraGridColumn, in the collection, that is to be removed.</param>
		public void RemoveAt( int index )
		{
			this.Remove( this[index] );
		}

		/// <summary>
		/// Remove method
		/// </summary>
		/// <param name="key">Key of the UltraGridColumn, in the collection, that is to be removed.</param>
		public void Remove( string key )
		{
			this.Remove( this[key] );
		}

		/// <summary>
		/// Remove method
		/// </summary>
		/// <param name="column">The UltraGridColumn-derived object that is to be removed from the collection.</param>
		public void Remove( UltraGridColumn column )
		{
			if ( this.readOnly )
				throw new ArgumentException( Shared.SR.GetString( "LE_ArgumentException_152" ) );

			// Removing a column not in the collection does nothing.
			if ( this.IndexOf( column ) >= 0 )
			{
				// unhook the subobject prop change handler
				//
				column.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

				this.InternalRemove( column );
			}
		}

		/// <summary>
		/// Clear method
		/// </summary>
		public void Clear()
		{
			if ( this.readOnly )
				throw new ArgumentException( Shared.SR.GetString( "LE_ArgumentException_152" ) );

			// unhook the subobject prop change handler
			//
			GroupColumnEnumerator enumerator = this.GetEnumerator();

			// Detaches each column from this group before the list is emptied, so no column keeps
			// pointing at the group or firing into this handler.
			using ( enumerator )
			{
				while( enumerator.MoveNext() )
				{
					UltraGridColumn column = enumerator.Current;
					column.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					column.InternalSetGroup( null );
				}
			}

			base.InternalClear();
		}

		/// <summary>
		/// GetEnumerator method
		/// </summary>
		/// <returns></returns>
		public GroupColumnEnumerator GetEnumerator()
		{
			return new GroupColumnEnumerator( this );
		}

		/// <summary>
		/// Clone method
		/// </summary>
		/// <returns></returns>
		public GroupColumnsCollection Clone()
		{
			GroupColumnsCollection cloneValue = new GroupColumnsCollection( this.group );

			// Marked read-only before filling; InternalAdd does not check readOnly, so filling
			// still works.
			cloneValue.SetReadOnly( true );

			if ( cloneValue != null )
			{
				for (int i = 0; i < this.Count; i++)
					cloneValue.InternalAdd( this[i] );
			}

			return cloneValue;
		}

		/// <summary>
		/// Used by internal processes.
		/// </summary>
		protected void AdjustWidthRangeByLevel
			(
				short level,
				 int levelWidth,
				 int levelMinWidth,
				 int levelMaxWidth,
				ref int maxActualWidth,
				ref int minWidth,
				ref int maxWidth
			)
		{
			maxActualWidth = Math.Max( maxActualWidth, levelWidth );

			if ( levelMinWidth > 0 )
				minWidth = Math.Max( minWidth, levelMinWidth );

			if ( levelMaxWidth > 0 )
			{
				// The first level that reports a max sets the group max only if it is level 0. For
				// later levels, a still-zero group max stays zero, meaning unlimited.
				if (maxWidth == 0)
					maxWidth = level > 0 ? 0 : levelMaxWidth;
				else
					maxWidth = Math.Min( maxWidth, levelMaxWidth );
			}
			else if ( levelMaxWidth == 0 )
				maxWidth = 0;
		}

		/// <summary>
		/// Used by internal processes.
		/// </summary>
		internal void GetColumnWidthRange( bool byMouse, bool adjustGroupWidthAlso, UltraGridColumn column, ref int minWidth, ref int maxWidth )
		{


			int columnLevel = column.Level;
			int colGrpWidth = 0;
			int minColWidthsAfterCol = 0;
			int totalColWidths = 0;
			int maxColWidthsAfterCol = 0;

			if ( column.LockedWidth )
			{
				minWidth = maxWidth = column.GetActualWidth( false );
				return;
			}

			bool foundColumn = false;
			for ( int i = 0; i < this.Count; i++ )
			{
				// we're only interested in columns on the same level
				//

				if ( this[i].Level < columnLevel )
					continue;
				else if ( this[i].Level > columnLevel )
					break;

				// Only columns on the same level as the target column reach this point. Because
				// the list is sorted by level, the loop can stop at the first higher level.
				if ( column == this[i] )
				{
					foundColumn = true;
				}
				// count **ALL** the columns after this one
				//
				else if ( foundColumn )
				{
					minColWidthsAfterCol += this[i].GetActualWidth( false );

					if ( this[i].IsWidthFixed( byMouse, false, null ) )
					{
						maxColWidthsAfterCol += this[i].GetActualWidth( false );
						totalColWidths       += this[i].GetActualWidth( false );
					}
					else
					{
						maxColWidthsAfterCol += this[i].MinWidth;
						
						if ( this[i].MaxWidth != 0 )
							totalColWidths += this[i].MaxWidthActual;
					}
				}
				
				colGrpWidth += this[i].GetActualWidth( false );
			}

			if ( foundColumn )
			{
				minWidth = column.MinWidth;

				if ( adjustGroupWidthAlso )
				{
					int grpWidth = 0;
					int grpMinWidth = 0;
					int grpMaxWidth = 0;
					this.GetGroupWidthRange( byMouse, false,
						ref grpMinWidth,
						ref grpMaxWidth,
						ref grpWidth );
                    
					// If the group has no maximum width, use the column's maximum width
					if ( grpMaxWidth == 0 )
					{
						maxWidth = column.MaxWidthActual;
					}
					else if ( 0 == column.MaxWidth )
					{
						// The column can grow by whatever room the group max leaves beyond the
						// current width of its level. For example, with a column width of 100, a
						// group max of 500 and a level total of 400, the result is 200.
						maxWidth = column.GetActualWidth( false ) + grpMaxWidth - colGrpWidth;
					}
					else
					{
						maxWidth = Math.Min( column.GetActualWidth( false ) + grpMaxWidth - colGrpWidth, column.MaxWidthActual );
					}
				}
				else
				{
					int grpWidth = group.GetActualWidth( false );
					int grpWidthDiff = grpWidth > colGrpWidth ? grpWidth - colGrpWidth : 0;
                    
                    // The group's spare width plus the room gained by shrinking the following
                    // resizable columns down to their minimums. Fixed columns add the same amount
                    // to both sums, so they contribute nothing.
                    maxWidth = column.GetActualWidth( false ) + grpWidthDiff + minColWidthsAfterCol - maxColWidthsAfterCol;

					if ( column.MaxWidth > 0 )
						maxWidth = Math.Min( maxWidth, column.MaxWidthActual );
				}
				return;
			}

			// The column is not in this collection, so only its own limits apply.
			minWidth = column.MinWidth;
			maxWidth = column.MaxWidthActual;
		}

		/// <summary>
		/// Used by internal processes.
		/// </summary>
		internal void GetGroupWidthRange( bool byMouse, bool groupResize, ref int minWidth, ref int maxWidth, ref int width )
		{
			short            curLevel;
			short            prevLevel          = (short)-1;
			int              levelWidth         = 0;
			int              levelMinWidth      = 0;
			int              levelMaxWidth      = 0;
			bool            maxWidthInLevel    = false;

			width							    = 0;
			minWidth						    = 0;
			maxWidth							= 0;

			for ( int i = 0; i < this.Count; i++ )
			{
				curLevel = (short)this[i].Level;

				// Columns are kept grouped by level, so a level change marks the end of the
				// previous level's totals. The group width is the widest level, the min is the
				// largest level minimum, and the max is the tightest level maximum.
				if ( prevLevel < (short)0 )
					prevLevel = curLevel;
				else if ( prevLevel != curLevel )
				{
					// maxWidthInLevel is never reset when moving to a new level, so once one
					// column without a max width is seen, every later level also passes 0 as its
					// max.
					if ( maxWidthInLevel )
						levelMaxWidth = 0;

					this.AdjustWidthRangeByLevel
						(
							prevLevel,
							levelWidth,
							levelMinWidth,
							levelMaxWidth,
							ref width,
							ref minWidth,
							ref maxWidth
						);


					// the level changed so save current col's width
					// as the new level's width so far
					prevLevel       = curLevel;
					levelWidth      = 0;
					levelMinWidth   = 0;
					levelMaxWidth   = 0;
				}

				levelWidth += this[i].GetActualWidth();

				if ( this[i].IsWidthFixed( byMouse, groupResize, null ) )
				{
					levelMinWidth += this[i].GetActualWidth( false );
					levelMaxWidth += this[i].GetActualWidth( false );
				}
				else
				{
					levelMinWidth += this[i].MinWidth;

					if ( 0 == this[i].MaxWidth )
					{
						maxWidthInLevel = true;
					}
					else
					{
						levelMaxWidth += this[i].MaxWidthActual;
					}
				}
			}

			if ( maxWidthInLevel )
				levelMaxWidth = 0;

			// prevLevel stays -1 only when the collection is empty. In that case width, min and
			// max all stay 0.
			if ( prevLevel > -1 )
			{
				this.AdjustWidthRangeByLevel
					(
						prevLevel,
						levelWidth,
						levelMinWidth,
						levelMaxWidth,
						ref width,
						ref minWidth,
						ref maxWidth
					);
			}

			if ( groupResize )
			{
				int groupActWidth = this.group.GetActualWidth( false );

				// When both limits are set, the max check runs last and overrides the min-based
				// result.
				if ( minWidth > 0 )
					width = Math.Max( minWidth, groupActWidth );

				if ( maxWidth > 0 )
					width = Math.Min( maxWidth, groupActWidth );	
			}
		}

		/// <summary>
		/// Used by internal processes. Distributes the difference between
		/// the group width and the width of the level's columns among the
		/// resizable columns of that level.
		/// </summary>
		protected void AdjustLevelWidths( int indexStart, bool byMouse, bool groupResize, bool duringDrag, int groupWidth, bool columnAdded, UltraGridColumn column )
		{
			int maxIndex = 0;
			int numDistribCols = 0;
			bool isWidthFixed;
			int totalLevWidth	   = 0;
			int totalDeltaWidth;
			int colActWidth	   	   = 0;
			int colMinWidth	   	   = 0;
			int colMaxWidth	   = 0;
			int totalPropWidth	= 0;
			int totalPropMinWidth	= 0;
			bool columnOnLevel		= false;
			int remainingDelta;
			int propDelta;
			int colDelta;
			int totalPropAdded;

			// make sure only columns with the same level as the first column
			// are processed in this loop
			//
			int firstLevel  = this[indexStart].Level;

			for ( int i = indexStart; i < this.Count; i++ )
			{
                UltraGridColumn colAtIndex = this[ i ];

				// Ignore hidden columns
				//
				if ( ! colAtIndex.HiddenResolved )
				{
					if ( firstLevel != colAtIndex.Level )
						break;

					colActWidth	 = colAtIndex.GetActualWidth( true );
					colMinWidth	 = colAtIndex.MinWidth;
					colMaxWidth	 = colAtIndex.MaxWidthActual;

					// Determine if this column is fixed or not.
					//
					isWidthFixed = colAtIndex.IsWidthFixed( byMouse, groupResize, null );

					// A column whose min and max widths are the same can't change its width.
					//
					if ( colMaxWidth > 0 && ( colMaxWidth - colMinWidth ) <= 0 )
						isWidthFixed = true;

					if ( column != null && column == colAtIndex )
						columnOnLevel = true;

					// Keep track of the proportionally resized columns
					//
					if ( ! isWidthFixed && ( null == column || column != colAtIndex ) && colAtIndex.ProportionalResizeResolved )
					{
						numDistribCols		++;
						totalPropWidth      += colActWidth;
						totalPropMinWidth	+= colMinWidth;
					}

					// sum the widths of the non-hidden columns
					//
					totalLevWidth += colAtIndex.GetActualWidth( true );

					// Keep track of the index of the last visible column
					//
					maxIndex = i;
				}
			}

			// Don't add any stretch if the totalLevWidth
			// is zero
			//
			if ( totalLevWidth == 0 )
				return;

			// The column passed in takes precedence, so leave its level alone
			//
			if ( columnOnLevel )
				return;

			// Negative when the level's visible columns are wider than the target group width,
			// positive when narrower. For example, a group width of 300 with level columns summing
			// to 340 gives -40, which the columns then shrink by.
			totalDeltaWidth	= groupWidth - totalLevWidth;

			if ( 0 == totalDeltaWidth )
				return;

			remainingDelta = totalDeltaWidth;
			propDelta = 0;
			totalPropAdded = 0;

			// First distribute the delta among the proportionally resized columns
			//
			if ( numDistribCols > 0 )
			{
				int remainingPropCols = numDistribCols;

				if ( totalDeltaWidth < 0 )
					propDelta = remainingDelta = Math.Max( totalDeltaWidth, totalPropMinWidth - totalPropWidth );
				else
					propDelta = remainingDelta = totalDeltaWidth;

				for ( int i = indexStart; i < this.Count; i++ )
				{
					if ( remainingDelta == 0 || firstLevel != this[i].Level )
						break;

					isWidthFixed = this[i].IsWidthFixed( byMouse, groupResize, null );

					if ( ! isWidthFixed && ( null == column || column != this[i] ) && this[i].ProportionalResizeResolved )
					{
						colActWidth = this[i].GetActualWidth( true );
						remainingPropCols--;
						colMinWidth = this[i].MinWidth;
						colMaxWidth = this[i].MaxWidthActual;

						if ( propDelta < 0 )
						{
							if ( remainingPropCols > 0 )
								colDelta = propDelta * colActWidth / totalPropWidth;
							else
								colDelta = Math.Max( remainingDelta, colMinWidth - colActWidth );

							// Never move past the remaining delta. Both values are negative here,
							// so Max picks the smaller shrink.
							colDelta = Math.Max( remainingDelta, colDelta );
						}
						else
						{
							if ( remainingPropCols > 0 )
								colDelta = propDelta * colActWidth / totalPropWidth;
							else if ( colMaxWidth > 0 )
								colDelta = Math.Min( remainingDelta, colMaxWidth - colActWidth );
							else
								colDelta = remainingDelta;

							// Mirror of the shrink case: a column never takes more than is still
							// left to hand out.
							colDelta = Math.Min( remainingDelta, colDelta );
						}

						if ( colDelta != 0 )
						{
							// The computed delta is clamped again to the column's own min and max
							// widths. colDelta is then recomputed from the clamped width, so
							// remainingDelta only drops by what was actually applied.
							int newWidth = colActWidth + colDelta;

							if ( colMaxWidth > 0 && newWidth > colMaxWidth )
								newWidth = colMaxWidth;

							if ( colMinWidth > 0 && newWidth < colMinWidth )
								newWidth = colMinWidth;

							colDelta = newWidth - colActWidth;
							remainingDelta -= colDelta;

							if ( duringDrag )
								this[i].SetWidthDuringDrag( colActWidth + colDelta );
							else
								this[i].SetWidth( colActWidth + colDelta, byMouse, false, false, false, groupResize, true );

							totalPropAdded += colDelta;
						}
					}
				}
			}

			// Then give whatever is left to the other resizable columns,
			// starting from the last visible column
			//
			remainingDelta = totalDeltaWidth - totalPropAdded;

			if ( remainingDelta != 0 )
			{
				bool isLastVisibleColumn = true;

				// Walks backwards from the last visible column on this level, so the rightmost
				// resizable columns absorb the leftover first. The loop stops at the first column
				// of another level.
				for ( int i = maxIndex; i >= 0; i-- )
				{
					if ( firstLevel != this[i].Level )
						break;

					if ( ! this[i].HiddenResolved )
					{
						isWidthFixed = this[i].IsWidthFixed( byMouse, groupResize, null );

						if ( ! isWidthFixed && ( null == column || column != this[i] ) && ! this[i].ProportionalResizeResolved )
						{
							colActWidth = this[i].GetActualWidth( true );

							if ( totalDeltaWidth < 0 )
							{
								colMinWidth = this[i].MinWidth;
								colDelta = Math.Max( remainingDelta, colMinWidth - colActWidth );
							}
							else
							{
								colMaxWidth = this[i].MaxWidthActual;

								if ( colMaxWidth == 0 )
									colDelta = remainingDelta;
								else
									colDelta = Math.Min( remainingDelta, colMaxWidth - colActWidth );
							}

							if ( colDelta != 0 )
							{
								remainingDelta -= colDelta;

								// the last visible column only gets its width set during a group resize
								//
								if ( ! isLastVisibleColumn || groupResize )
								{
									if ( duringDrag )
										this[i].SetWidthDuringDrag( colActWidth + colDelta );
									else
										this[i].SetWidth( colActWidth + colDelta, byMouse, false, false, false, groupResize, true );
								}

								if ( remainingDelta == 0 )
									break;
							}
						}

						isLastVisibleColumn = false;
					}
				}
			}
		}

		/// <summary>
		/// Used by internal processes. Used when the group 
        /// is being resized
		/// </summary>
		internal void AdjustGroupWidth(bool byMouse, bool groupResize, bool duringDrag)
		{
            // Undirty the groupWidthNeedsAdjusting flag
            //
			if ( this.group != null )
				this.group.groupWidthNeedsAdjusting = false;

			int minWidth		= 0;
			int maxWidth		= 0;
			int levelWidth		= 0;

			this.GetGroupWidthRange
				(
					byMouse,
					groupResize,
					ref minWidth,
					ref maxWidth,
					ref levelWidth
				);

			if ( duringDrag )
			{
				this.group.SetWidthDuringDrag( levelWidth );
			}
			else
			{
				this.group.SetWidth( levelWidth, byMouse, false, false, true );
			}
		}

		/// <summary>
		/// Used by internal processes. Used when the group 
		/// is being resized.
		/// </summary>
		internal void AdjustAllColumnWidths( bool byMouse, bool groupResize, bool duringDrag, bool fireGroupResizeEvent, bool columnAdded, UltraGridColumn column )
		{
			// for each distinct column level width (i.e. non-stacked column)
			// adjust its columns' widths
			short            curLevel;
			short            prevLevel          = -1;
			int              minWidth           = 0;
			int              maxWidth           = 0;
			int              levelWidth         = 0;
			int              totalWidth;

			this.GetGroupWidthRange( byMouse, groupResize,
													   ref minWidth,
													   ref maxWidth,
													   ref levelWidth );

			// The target width is the widest level's width, clamped into the group's [minWidth,
			// maxWidth] range. A maxWidth of 0 means no upper limit.
			totalWidth = Math.Max( minWidth, levelWidth );

			if ( maxWidth > 0 )
				totalWidth = Math.Min( totalWidth, maxWidth );

            for ( int i = 0; i < this.Count; i++ )
            {
                curLevel = (short)this[i].Level;

                // AdjustLevelWidths is called once for the first column of each level. This relies
                // on the collection being kept sorted by level, which InternalAdd maintains.
                if ( prevLevel < (short)0 )
                {
                    prevLevel = curLevel;
                    this.AdjustLevelWidths( 0, byMouse, groupResize, duringDrag, totalWidth, columnAdded, column );
                }
                else if ( prevLevel != curLevel )
                {
                    prevLevel = curLevel;
                    this.AdjustLevelWidths( i, byMouse, groupResize, duringDrag, totalWidth, columnAdded, column );
                }
            }

            if ( duringDrag )
            {
                this.group.SetWidthDuringDrag( totalWidth );
            }
            else
            {
                this.group.SetWidth( totalWidth, byMouse, fireGroupResizeEvent, false, false );
            }
		}

		/// <summary>
		/// Tells the position of the specified column in the collection.
		/// </summary>
		/// <param name="column">The UltraGridColumn whose position is to be queried.</param>
		/// <param name="visiblePosition">If successful, contains the column's position.</param>
		/// <param name="level">If successful, contains the column's level.</param>
		internal bool GetPosition( UltraGridColumn column, ref int visiblePosition, ref short level )
		{
			int position = -1;
			short curLevel      = (short)-1;
			short prevLevel     = (short)-1;
			int levelPositionCount = 0;

			// Position is counted within the column's level, not across the whole collection. If
			// the column is absent, visiblePosition is -1 and level is that of the last column.
			// The method always returns true.
			for ( int i = 0; i < this.Count; i++ )
			{
				curLevel = (short)this[i].Level;

				if ( prevLevel < (short)0 )
					prevLevel = curLevel;
				else if ( prevLevel != curLevel )
				{
					prevLevel = curLevel;
					levelPositionCount = 0;
				}
				else
					levelPositionCount ++;

				if ( this[i] == column )
				{
					position = levelPositionCount;
					break;
				}
			}

			visiblePosition = position;
			level			= curLevel;

			return true;
		}

		/// <summary>
		/// Sets the position of the specified column in the collection.
		/// </summary>
		/// <param name="column">The UltraGridColumn-derived object for which the position is to be set.</param>
		/// <param name="newPosition">The column's new position in the collection.</param>
		/// <param name="newLevel">The column's new level in the collection.</param>
		/// <param name="changed">Flag indicating whether an operation succeeded.</param>
		internal bool SetPosition( UltraGridColumn column, short newPosition, short newLevel, ref bool changed )
		{
			if ( this.readOnly )
				throw new ArgumentException( Shared.SR.GetString( "LE_ArgumentException_152" ) );

			changed = false;

			// Get the column's current position.
			int visiblePosition = -1;
			short    curLevel       = -1;

			if ( this.GetPosition( column, ref visiblePosition, ref curLevel ) == false )
				return false;

			if ( visiblePosition < 0 )
				return false;

			// Nothing changes when the position and level already match, so the column is never
			// removed and re-added.
			if ( visiblePosition == newPosition && curLevel == newLevel )
				return true;

			// Remove the column, set its group and re-add it.
			this.Remove( column );

			column.InternalSetGroup( this.Group );

			this.InternalAdd( column, newPosition, newLevel );

			changed = true;
			return true;
		}

		/// <summary>
		/// Sets the post-merge position of the specified column.
		/// </summary>
		/// <param name="column">The UltraGridColumn-derived object whose position is to be set.</param>
		/// <param name="newPosition">The column's new position within the rest of its level.</param>
		/// <param name="changed">Flag indicating whether an operation succeeded.</param>
		internal bool SetVisiblePosition( UltraGridColumn column, short newPosition, ref bool changed )
		{
			if ( this.readOnly )
				throw new ArgumentException( Shared.SR.GetString( "LE_ArgumentException_152" ) );

			// Determine the column's current position.
			//
			short level = -1;

			if ( false == this.GetLevel( column, ref level ) )
				return false;

			return this.SetPosition( column, newPosition, level, ref changed );
		}

		/// <summary>
		/// Gets the post-merge position of the specified column.
		/// </summary>
		/// <param name="column">The UltraGridColumn-derived object whose position is to be queried.</param>
		/// <param name="visiblePosition"></param>
		internal bool GetVisiblePosition( UltraGridColumn column, ref int visiblePosition )
		{
			short level = -1;
			return this.GetPosition( column, ref visiblePosition, ref level );
		}

		/// <summary>
		/// Sets the post-merge level of the specified column.
		/// </summary>
		/// <param name="column">The UltraGridColumn-derived object whose level is to be set.</param>
		/// <param name="newLevel">The column's new level.</param>
		/// <param name="changed">Flag indicating whether an operation succeeded.</param>
		internal bool SetLevel( UltraGridColumn column, short newLevel, ref bool changed )
		{
			if ( this.readOnly )
				throw new ArgumentException( Shared.SR.GetString( "LE_ArgumentException_152" ) );

			// A position of -1 never matches a level position, so the column lands at the end of
			// its new level.
			return SetPosition( column, -1, newLevel, ref changed );
		}

		/// <summary>
		/// Gets the post-merge level of the specified column.
		/// </summary>
		/// <param name="column">The UltraGridColumn-derived object whose level is to be queried.</param>
		/// <param name="newLevel">If successful, contains the current level.</param>
		internal bool GetLevel( UltraGridColumn column, ref short newLevel )
		{
			int position = -1;
			return this.GetPosition( column, ref position, ref newLevel );
		}

		/// <summary>
		/// Use this routine to swap two components.
		/// </summary>
		/// <param name="ColOne">The first column to swap</param>
		/// <param name="ColTwo">The second column to swap.</param>
		public void Swap( UltraGridColumn ColOne, UltraGridColumn ColTwo )
		{
			// Make sure it isn't a read only collection.
			//
			if ( this.readOnly )
				throw new ArgumentException( Shared.SR.GetString( "LE_ArgumentException_152" ) );

			// Locate the two Items specified..
			//
			int indexOne = -1;
			int indexTwo = -1;
			UltraGridColumn colOne = null;
			UltraGridColumn colTwo = null;

			for ( int i = 0; i < this.Count; i++ )
			{
				if ( ColOne == this[i] )
				{
					indexOne = i;
					colOne = this[i];
				}
				else if ( ColTwo == this[i] )
				{
					indexTwo = i;
					colTwo = this[i];
				}
			}

			// Passing the same column twice always fails, because the else-if never records the
			// second index.
			if ( indexOne == -1 || indexTwo == -1 )
				throw new ArgumentException( Shared.SR.GetString( "LE_System.ArgumentException_152" ) );

			// Cache off the levels from the columns and switch the position.
			int curOneLevel = ColOne.Level;
			int curTwoLevel = ColTwo.Level;

			colOne.InternalSetLevel( curTwoLevel, false );
			colTwo.InternalSetLevel( curOneLevel, false );

			// Assigns directly to the underlying list, which bypasses the add and remove paths.
			// The event hooks stay as they were, since both columns remain in the collection.
			base.List[indexOne] = base.List[indexTwo];
			base.List[indexTwo] = colOne;

			if ( null != this.group )
				this.group.groupWidthNeedsAdjusting = true;

			// Notify without PropChangeInfo
			//
			this.NotifyPropChange( PropertyIds.Columns, null );
		}

		/// <summary>
		/// Used internally to bypass the check for 'ReadOnly' in the public Add method
		/// </summary>
		/// <param name="column">The UltraGridColumn-derived object that will be added to the collection.</param>
		internal int InternalAdd( UltraGridColumn column )
		{
			if ( column == null || this.group.Band != column.Band )
				throw new ArgumentException( Shared.SR.GetString( "LE_ArgumentException_153" ) );

			// hook up the subobject prop change handler
			//
			column.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			return base.InternalAdd( column );
		}

		/// <summary>
		/// Used internally to bypass the check for 'ReadOnly' in the public Insert method
		/// </summary>
		/// <param name="index">The position at which this column is to be inserted.</param>
		/// <param name="column">The UltraGridColumn-derived object that will be inserted into the collection.</param>
		internal void InternalInsert( int index, UltraGridColumn column )
		{
			if ( this.readOnly )
				throw new ArgumentException( Shared.SR.GetString( "LE_ArgumentException_152" ) );

			if (column == null || this.group.Band != column.Band)
				throw new ArgumentException( Shared.SR.GetString( "LE_ArgumentException_153" ) );

			// hook up the subobject prop change handler
			//
			column.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			base.InternalInsert( index, column );
		}

		internal void InternalAdd( UltraGridColumn column, int visiblePosition, int level )
		{
			int insertIndex = 0;
			int foundIndex = -1;

			// Find out where to insert the column in the collection.
			// The GetLevel() routine assumes that within a level, post-merge visible position 0
			// is near textual visible position 0, 1 is near 1, etc.
			//
			short	curLevel;
			short	prevLevel = (short)-1;
			int		levelPositionCount = 0;

			// Finds the slot at the requested position within the requested level, or the first
			// slot of a higher level. A negative or too large visiblePosition falls through to the
			// start of the next level, or to the end of the list.
			for ( int i = 0; i < this.Count; i++, insertIndex++ )
			{
				curLevel = (short)this[i].Level;

				if ( prevLevel < (short)0 )
					prevLevel = curLevel;
				else if ( prevLevel != curLevel )
				{
					prevLevel = curLevel;
					levelPositionCount = 0;
				}
				else
					levelPositionCount ++;

				if ( level == curLevel )
				{
					if (visiblePosition != levelPositionCount)
						continue;

					foundIndex = insertIndex;
					break;
				}
				else if ( level < curLevel )
				{
					foundIndex = insertIndex;
					break;
				}
			}

			if ( foundIndex >= 0 )
				InternalInsert( foundIndex, column );
			else
				InternalAdd( column );

			// The level is set only after insertion, so the ordering search above uses the
			// requested level, not the column's old one.
			column.InternalSetLevel( level, false );
			this.Group.OnColumnsChanged();

			if ( null != this.group )
				this.group.groupWidthNeedsAdjusting = true;
		}

		/// <summary>
		/// Used internally to bypass the check for 'ReadOnly' in the public Remove method
		/// </summary>
		/// <param name="column">The UltraGridColumn-derived object that will be removed from the collection.</param>
		internal void InternalRemove( UltraGridColumn column )
		{
			base.InternalRemove( column );
			column.InternalSetGroup( null );
			this.Group.OnColumnsChanged();

			if ( null != this.group )
				this.group.groupWidthNeedsAdjusting = true;
		}
		
		
		internal void InitBand( UltraGridBand band, UltraGridGroup group )
		{
			this.group = group;

			this.ProcessSerializedColumnIDs(this.serializedColumnIDs);
		}

		internal void InitDuringDeserialization( UltraGridColumn[] columns )
		{
			// Fills the list directly without hooking change handlers or setting column levels.
			// Null entries are skipped.
			base.InternalClear();

			for ( int i = 0; i < columns.Length; i++ )
			{
				if ( null != columns[i] )
					base.InternalAdd( columns[i] );
			}


			if ( null != this.group )
				this.group.groupWidthNeedsAdjusting = true;
		}

		#region IEnumerable<UltraGridColumn> Members

		IEnumerator<UltraGridColumn> IEnumerable<UltraGridColumn>.GetEnumerator()
		{
			using ( GroupColumnEnumerator enumerator = this.GetEnumerator() )
			{
				while ( enumerator.MoveNext() )
					yield return enumerator.Current;
			}
		}

		#endregion
	}
	
	#region GroupColumnEnumerator Class

	/// <summary>
	/// Enumerator for the columns of a GroupColumnsCollection
	/// </summary>
	public class GroupColumnEnumerator : DisposableObjectEnumeratorBase
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="columns"></param>
		public GroupColumnEnumerator(GroupColumnsCollection columns) : base( columns )
		{
		}

		/// <summary>
		/// Returns the current item in the enumeration
		/// </summary>
		public UltraGridColumn Current { get { return (UltraGridColumn)base.Current; } }
	}

	#endregion

}
