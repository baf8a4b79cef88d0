using System;

using Infragistics.Win.AppStyling.Definitions;

namespace Infragistics.Win.AppStyling.Runtime
{
    /// <summary>
    /// Encapsulates resolvable SharedObject definition data. Provides a list of roles that subscribe to it, and components that use it.
    /// </summary>
    /// <remarks>
    /// <p class="body">This class is used in the maintenance of SharedObject definition data of style sets within the StyleManager.</p>
    /// <p class="body">This class is returned within the collection returned by the <see cref="StyleManager.GetSharedObjects()"/> method.</p>
    /// </remarks>
    /// <seealso cref="SharedObjectInfo"/>
    /// <seealso cref="SharedObjectInfoCollection"/>
    /// <seealso cref="StyleManager.GetSharedObjects()"/>
    public class SharedObjectInfo
    {
        #region Private Members

        private SharedObjectDefinition  sharedObject;
        private RoleNodeCollection      relatedNodes;
        private ComponentRoleInfoCollection relatedComponents;

        #endregion // Private Members

        #region Constructor

        internal SharedObjectInfo(SharedObjectDefinition sharedObject)
        {
            // A definition is required, because Name and Type read from it with no null checks.
            if (null == sharedObject)
            {
                throw new ArgumentNullException();
            }

            this.sharedObject = sharedObject;
            // Both collections start empty. Filling them is left to whoever builds this info, and
            // the public getters return these same instances.
            this.relatedNodes = new RoleNodeCollection();
            this.relatedComponents = new ComponentRoleInfoCollection();
        }

        #endregion // Constructor

        #region Internal Properties

        internal SharedObjectDefinition Info
        {
            get { return this.sharedObject; }
        }

        #endregion // Internal Properties

        #region Public Properties

        /// <summary>
        /// Gets the name of the SharedObject.
        /// </summary>
        /// <remarks>
        /// <p class="body">The name of the SharedObject is unique within a particular StyleSet.</p>
        /// </remarks>
        public string Name
        {
            get { return this.sharedObject.Name; }
        }

        /// <summary>
        /// Gets the object type of the SharedObject.
        /// </summary>
        /// <remarks>
        /// <p class="body">Obtaining the type of the SharedObject is useful for discovering the implementation class of the shared data.</p>
        /// </remarks>
        public Type Type
        {
            // This is the type of the shared data as recorded in the definition, not the type of
            // this info object.
            get { return this.sharedObject.ObjectType; }
        }

        /// <summary>
        /// Gets the collection of related Style Roles that directly access this SharedObject.
        /// </summary>
        /// <remarks>
        /// <p class="body">A RoleNode is a containing test object that provides identifying information and a cloned representation of the actual Style Role.</p>
        /// </remarks>
        public RoleNodeCollection RelatedRoles
        {
            get { return this.relatedNodes; }
        }

        /// <summary>
        /// Gets the collection of related ComponentRole objects associated with Style Roles that access this SharedObject, either indirectly or directly.
        /// </summary>
        public ComponentRoleInfoCollection RelatedComponents
        {
            get { return this.relatedComponents; }
        }

        #endregion // Public Properties
    }
}
