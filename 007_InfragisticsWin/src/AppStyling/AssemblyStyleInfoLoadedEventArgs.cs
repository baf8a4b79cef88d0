namespace Infragistics.Win.AppStyling
{
    using System;

    using Infragistics.Win.AppStyling.Definitions;

    
    /// <summary>
    /// Event args for AssemblyStyleLibraryLoaded event
    /// </summary>
	internal class AssemblyStyleInfoLoadedEventArgs : System.EventArgs
	{
        private AssemblyStyleInfo[] assemblyStyleInfos;


        /// <summary>
        /// Initializes AssemblyStyleLibraryLoadedEventArgs
        /// </summary>
        /// <param name="assemblyStyleInfos">The assembly style library that's loaded</param>
        public AssemblyStyleInfoLoadedEventArgs(AssemblyStyleInfo[] assemblyStyleInfos)
        {
            // A null argument is stored as an empty array, so GetAssemblyStyleInfos never returns
            // null.
            if (assemblyStyleInfos != null)
                this.assemblyStyleInfos = assemblyStyleInfos;
            else
                this.assemblyStyleInfos = new AssemblyStyleInfo[0];
            
        }

        /// <summary>
        /// The new value
        /// </summary>
        public AssemblyStyleInfo[] GetAssemblyStyleInfos()
        {
            // Make a copy to prevent modifications to the underlying array
            // of these AssemblyStyleInfo instances
            AssemblyStyleInfo[] copy = new AssemblyStyleInfo[this.assemblyStyleInfos.Length];
            // Only the array is copied; the AssemblyStyleInfo objects it holds are shared with the
            // caller.
            Array.Copy( this.assemblyStyleInfos, copy, this.assemblyStyleInfos.Length );
            return copy;
        }
    }
}
