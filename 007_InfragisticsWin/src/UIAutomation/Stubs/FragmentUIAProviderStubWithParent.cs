using System.Windows.Automation;
using System.Windows.Automation.Provider;
using System.Drawing;

using Size = System.Drawing.Size;
using Rectangle = System.Drawing.Rectangle;
using Control = System.Windows.Forms.Control;
using Point = System.Drawing.Point;

namespace Infragistics.Win.UIAutomation.Stubs
{
    #region Class FragmentUIAProviderStubWithParent
    /// <summary>
    /// Stub that stores its parent explicitly rather than deriving it from the context.
    /// </summary>
    public abstract class FragmentUIAProviderStubWithParent : FragmentUIAProviderStub
	{
        #region Memeber variables

        private FragmentUIAProviderStub parentStub = null;

        #endregion // Memeber variables

        /// <summary>
		/// Constructs a <see cref="FragmentUIAProviderStubWithParent"/> object.
		/// </summary>
		/// <param name="context">The context object passed to the base stub.</param>
        /// <param name="parentStub">Parent <see cref="FragmentUIAProviderStub"/>.</param>
        protected FragmentUIAProviderStubWithParent(object context, FragmentUIAProviderStub parentStub) : base (context)
		{
            this.Initialize(parentStub);
		}

        /// <summary>
        /// Internal so the parent can be replaced after construction.
        /// </summary>
        internal void Initialize(FragmentUIAProviderStub parentStub)
        {
            this.parentStub = parentStub;
        }

		/// <summary>
		/// Returns the parent <see cref="FragmentUIAProviderStub"/> object.
		/// </summary>
		/// <returns>
		/// Parent stub of type <see cref="FragmentUIAProviderStub"/> object
		/// </returns>
		protected internal override FragmentUIAProviderStub GetParentStub()
		{
            return this.parentStub;
		}

        /// <summary>
		/// Returns the parent provider of this stub.
		/// </summary>
        /// <returns>An <see cref="IRawElementProviderFragment"/> object which represents the parent stub's provider object.</returns>
		public override IRawElementProviderFragment GetParent()
		{
            // Throws NullReferenceException when no parent was set; GetParentStub returns null in
            // that case instead.
            return this.parentStub.Provider;
        }
    }
    #endregion // Class FragmentUIAProviderStubWithParent
}
