using System;
using System.ComponentModel;
using Infragistics.Shared;

namespace Infragistics.Win.AppStyling.Runtime
{
    /// <summary>
    /// A collection of <see cref="StyleSetSettings"/> instances.
    /// </summary>
    [TypeConverter(typeof(Infragistics.Shared.ExpandableCollectionConverter))]
    public class StyleSetSettingsCollection : KeyedSubObjectsCollectionBase
    {
        #region Private Variables

        /// <summary>
        /// The owning library; the settings read and write through appStyle.Info, which Load can
        /// replace.
        /// </summary>
        ApplicationStyleLibrary appStyle;
        #endregion Private Variables

        #region Constructor
        internal StyleSetSettingsCollection( ApplicationStyleLibrary appStyle )
        {
            this.appStyle = appStyle;
		}
        #endregion Constructor	
        
        #region AllowEmptyKeys

        /// <summary>
        /// Returns false
        /// </summary>
        public override bool AllowEmptyKeys
        {
            get { return false; }
        }
        #endregion	//AllowEmptyKeys	

        #region InitialCapacity

        /// <summary>
        /// Returns 3
        /// </summary>
        protected override int InitialCapacity
        {
            get { return 3; }
        }
        #endregion	//InitialCapacity	
        #region ISubObjectCollection Implementations

        /// <summary>
        /// Indicates whether more items may be added to the collection.
        /// (read-only)
        /// </summary>
        public override bool IsReadOnly
        {
            get { return false; }
        }

        #endregion //ISubObjectCollection Implementations

        /// <summary>
        /// Returns a string representation of the collection.
        /// </summary>
        public override string ToString()
        {
            return SR.GetString( "CollectionCount", this.Count );
        }
        #region Indexer

        /// <summary>
        /// Returns the StyleSetSettings instance corresponding to the index specified.
        /// </summary>
        /// <param name="index">Ordinal value of the StyleSetSettings instance to return.</param>
        /// <returns>A <see cref="StyleSetSettings"/>.</returns>
        public StyleSetSettings this[int index]
        {
            get { return this.GetItem( index ) as StyleSetSettings; }
        }

        /// <summary>
        /// Returns the StyleSetSettings instance corresponding to the key specified.
        /// </summary>
        /// <param name="name">Key of the StyleSetSettings instance to return.</param>
        /// <returns>A <see cref="StyleSetSettings"/></returns>
        public StyleSetSettings this[string name]
        {
            get { return this.GetItem( name ) as StyleSetSettings; }
        }

        #endregion	//Indexer

        #region Add
        /// <summary>
        /// Adds a new <see cref="StyleSetSettings"/> instance to the collection.
        /// </summary>
        /// <param name="name">The key of the StyleSetSettings instance to add.</param>
        /// <returns>A <see cref="StyleSetSettings"/> instance.</returns>
        public StyleSetSettings Add(string name)
        {
            // Checked before AddStyleSet so that a duplicate name does not leave an orphan entry
            // in info.
            this.ValidateKeyDoesNotExist( name );

            // info gets the new style set first; the settings wrapper is added at the same
            // position, which keeps both lists at matching indexes.
            int index = this.Add( this.appStyle.Info.AddStyleSet( name ) );
            return this[index];
        }

        private int Add( StyleSetInfo styleSet )
        {
            StyleSetSettings settings = new StyleSetSettings(this.appStyle, styleSet);
            return this.Add( settings );
        }

		private int Add(StyleSetSettings settings)
        {
            return this.List.Add( settings );
		}
        #endregion	//Add		
        
        #region Clear

        /// <summary>
        /// Removes all instances from the collection.
        /// </summary>
        public void Clear()
        {
            // Removal goes from the end so the remaining indexes do not shift.
            for ( int i = this.Count - 1; i >= 0; i-- )
            {
                this.RemoveAt( i );
            }
		}
        #endregion	//Clear	
        
        #region Flush

        internal void Flush()
        {
            for ( int i = 0, count = this.Count; i < count; i++ )
            {
                this[i].Flush();
            }

        }
        #endregion	//Flush	
    
        #region GetStyleSet

        /// <summary>
        /// Returns the <see cref="StyleSetSettings"/> instances corresponding to the name specified.
        /// </summary>
        /// <param name="name">Name of the <see cref="StyleSetSettings"/>.</param>
        /// <param name="createIfNull">True to create a new <see cref="StyleSetSettings"/> instance when the name specified doesn't already exist. 
        /// Otherwise returns null for names that don't exist.</param>
        /// <returns>A <see cref="StyleSetSettings"/>.</returns>
        public StyleSetSettings GetStyleSet( string name, bool createIfNull )
        {
            int index = this.IndexOf(name);
            StyleSetSettings result;
            if ( index >= 0 )
                result = this[index];
            else if ( createIfNull )
                result = this.Add( name );
            else
                result = null;
            return result;
        }

        #endregion	//GetStyleSet	
    
        #region Remove

        /// <summary>
        /// Removes a <see cref="StyleSetSettings"/> instance from the collection.
        /// </summary>
        /// <param name="name">Key of the StyleSetSettings instance to remove.</param>
        public void Remove( string name )
        {
            this.RemoveAt( this.IndexOf( name ) );
        }

        /// <summary>
        /// Removes a <see cref="StyleSetSettings"/> instance from the collection.
        /// </summary>
        /// <param name="settings">An instance of <see cref="StyleSetSettings"/>.</param>
        public void Remove( StyleSetSettings settings )
        {
            Remove( settings.Key );
        }

        /// <summary>
        /// Removes a <see cref="StyleSetSettings"/> instance from the collection.
        /// </summary>
        /// <param name="index">Ordinal value of the StyleSetSettings instance to remove.</param>
        public void RemoveAt(int index)
        {
            // Only the upper bound is checked here. IndexOf returns -1 for a missing key and
            // passes it through, so a negative index reaches the calls that follow.
            if ( index >= this.Count )
                throw new ArgumentOutOfRangeException();

            StyleSetSettings settings = this[index];

            this.InternalRemoveAt( index );
            
            // Removes by index, which relies on this list and info's style set list being in the
            // same order.
            this.appStyle.Info.RemoveStyleSet( index ); 

            // Disposed last, after it is out of both lists.
            settings.Dispose();
		}
        #endregion	//Remove	

        /// <summary>
        /// Rebuilds the list in info's order. A settings object whose info is still present is
        /// reused, so references held elsewhere stay valid; new infos get new wrappers.
        /// </summary>
        internal void Initialize()
        {
            // Save our current styles
            System.Collections.Generic.Dictionary<StyleSetInfo, StyleSetSettings> ourStyleSets = new System.Collections.Generic.Dictionary<StyleSetInfo, StyleSetSettings>();

            for ( int i = 0, count = this.Count; i < count; i++ )
            {
                // Keys are StyleSetInfo references, so two wrappers for the same info would make
                // Add throw.
                ourStyleSets.Add( this[i].Info, this[i] );
            }

            // The underlying list is cleared directly, so wrappers whose info is gone are dropped
            // without being disposed.
            this.List.Clear();

            // Rebuild the list from the style sets of the library, reusing existing settings
            int styleSetCount = this.appStyle.Info.StyleSetCount;
            for ( int i = 0; i < styleSetCount; i++ )
            {
                StyleSetInfo info = appStyle.Info.GetStyleSet( i );
                StyleSetSettings settingsForInfo;
                if ( !ourStyleSets.TryGetValue( info, out settingsForInfo ) )
                    this.Add( appStyle.Info.GetStyleSet( i ) );
                else
                {
                    // Remove it from the dictionary as we handle each item.
                    ourStyleSets.Remove( info );
                    this.Add( settingsForInfo );
                }
            }
        }
    }
}
