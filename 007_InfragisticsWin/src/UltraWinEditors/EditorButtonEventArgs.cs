/*
 * Holds the editor button that an event is about, plus a context object. The context is either
 * passed in directly or fetched from the owner the first time it is read.
 */
using System;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinEditors
{
	public class EditorButtonEventArgs : EventArgs
	{
		private EditorButtonBase button;

		#region Private Members

		private object context;
		private EmbeddableEditorOwnerBase owner;
		private object ownerContext;

		#endregion

		public EditorButtonEventArgs( EditorButtonBase button, object context )
		{
			this.button = button;
			this.context = context;
		}

		public EditorButtonEventArgs( EditorButtonBase button, EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			this.button = button;
			this.owner = owner;
			this.ownerContext = ownerContext;
		}
		
		public EditorButtonBase Button
		{
			get{ return button; }
		}

		public object Context
		{
			get 
			{
				// When no context was given and an owner exists, the owner converts its owner
				// context on first read and the result is cached. A null result is looked up again
				// on the next read.
				if (this.context == null && owner != null)
					this.context = owner.GetExternalContext(ownerContext);

				return this.context;
			}
		}
	}
}
