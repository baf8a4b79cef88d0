using System;
using System.ComponentModel;
using Infragistics.Shared;

namespace Infragistics.Win.AppStyling.Runtime
{
    /// <summary>
    /// Defines a resource for an associated <see cref="ApplicationStyleLibrary"/>.
    /// </summary>
    /// <remarks>
    /// <p class="body">
    /// A resource is a named set of appearance options which can be shared by a <see cref="ResourceReferenceValue"/>, <see cref="StateResourceReferenceValue"/> or <see cref="RoleResourceReferenceValue"/>.
    /// </p>
    /// </remarks>
    /// <seealso cref="ApplicationStyleLibrary.Resources"/>
    /// <seealso cref="ResourceReferenceValue"/>
    /// <seealso cref="StateResourceReferenceValue"/>
    /// <seealso cref="RoleResourceReferenceValue"/>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class ResourceSettings : AppearanceSettings
    {
        #region Private Members

        private string name;
        private ApplicationStyleLibrary owner;

        #endregion //Private Members

        #region Constructor/Destructor

        internal ResourceSettings(ApplicationStyleLibrary owner, string name, ResourceInfo resourceInfo)
            : base(resourceInfo)
        {
            this.owner = owner;
            this.name = name;
        }

        #endregion Constructor/Destructor

        #region Properties

        #region Info

        /// <summary>
        /// The cast holds because the constructor always passes a ResourceInfo.
        /// </summary>
        internal ResourceInfo Info { get { return (ResourceInfo)base.Info; } }

        #endregion //Info

        #region Name

        /// <summary>
        /// Name that identifies the resource
        /// </summary>
        public string Name
        {
			get { return name; }
			set
			{
				this.VerifyNotDisposed();

				// Renaming to an equal name skips the library notification.
				if ( false == StyleUtilities.AreEqual( this.name, value ))
				{
					// The library is told before the field changes, so handlers still see the old
					// name on this object.
					this.owner.OnResourceRenaming( this, value );

					this.name = value;
				}
			}
        }

        #endregion Name

		#endregion Properties 

        #region Base class overrides

        /// <summary>
        /// Returns the library which contains this object.
        /// </summary>
        protected sealed override ApplicationStyleLibrary Library
        {
            get
            {
                return this.owner;
            }
        }

        #region ToString

        /// <summary>
        /// Returns a string representation of this instance
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return this.Name;
        }

        #endregion

        #endregion //Base class overrides    

        #region Methods

        #region CopyToClipboard

        /// <summary>
        /// Serializes this object to the windows clipboard
        /// </summary>
        public void CopyToClipboard()
        {
            // Pending appearance changes are written into the info before the info is copied.
            this.Flush();
            this.Info.CopyToClipboard();
        }

		#endregion // CopyToClipboard

		#region InitialzeFrom

		/// <summary>
		/// Copies the settings from the specified resource into this resource.
		/// </summary>
		/// <param name="resource">the source resource</param>
		public void InitializeFrom( ResourceSettings resource )
		{
			if (resource == null)
				throw new ArgumentNullException("resource");

			VerifyNotDisposed();
			resource.VerifyNotDisposed();

			// The info is copied first; the appearance is then refreshed from it.
			this.Info.InitializeFrom( resource.Info, AppearancePropFlags.AllRenderAndCursor );
			// The color category is recomputed on this resource from its copied info.
			this.InitializeColorCategory();
			RefreshAppearanceFromInfo();
		}

		#endregion //InitialzeFrom	

		#endregion Methods

		#region Internal Methods

		/// <summary>
		/// Sets the name without checks or notifying the library, unlike the Name setter.
		/// </summary>
		internal void SetName(string name)
		{
			this.name = name;
		}

		#endregion //Internal Methods
    }
}
