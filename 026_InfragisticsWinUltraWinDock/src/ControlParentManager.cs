using System;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Collections;

using Infragistics.Shared;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Tracks the parent chain of a control and raises notifications
	/// when the chain, its visibility or the activation of its forms changes.
	/// </summary>
	internal class ControlParentManager
	{
		
		/// <summary>
		/// Subscribes to the root control and then, through PushHelper, to every ancestor up the
		/// chain; the topmost ancestor ends up on top of the stack.
		/// </summary>
		internal ControlParentManager( Control rootControl )
		{
			Push( rootControl );
		}

		//default constructor
		internal ControlParentManager(){}
		
		internal void Clear()
		{
			Pop( null );
		}

		//This method fires the appropriate notification for this type of event.
		private void FireParentChainActivationChanged( EventArgs e )
		{
			if ( this.ParentChainActivationChanged != null )
				this.ParentChainActivationChanged( this, e );
		}

		internal void Initialize( Control rootControl )
		{
			// All handlers are detached first, so initializing again never leaves duplicate
			// subscriptions.
			Clear();
			Push( rootControl );
		}

		private void OnParentChanged( object sender, EventArgs e )
		{
			//cast
			Control ctrl = sender as Control;

			// Pop(ctrl) unwinds the stack down to and including ctrl, dropping its old ancestors;
			// Push then re-subscribes ctrl and its new ancestors.
			Pop( ctrl );
			Push( ctrl );

			//notify attached UltraDockManager
			if ( ParentChainChanged != null )
				ParentChainChanged( this, new ControlEventArgs( ctrl ) );
		}

		private void OnParentDisposed( object sender, EventArgs e )
		{
			//cast
			Control ctrl = sender as Control;
			// This unwinds through the disposed control, then also pops the next entry (its child)
			// and pushes it again, so that child's current ancestors are subscribed.
			Pop( ctrl );
			Control	newParent = this.Pop();

			if (newParent != null)
				Push(newParent);

			//notify attached UltraDockManager
			if ( ParentChainChanged != null )	
				ParentChainChanged( this, new ControlEventArgs( ctrl ) );
		}

		private void OnParentFormActivated( object sender, EventArgs e )
		{
			//notify control of activation event
			FireParentChainActivationChanged( EventArgs.Empty );
			
		}

		private void OnParentFormDeactivate( object sender, EventArgs e )
		{
			//notify control of activation event
			FireParentChainActivationChanged( EventArgs.Empty );
		}

		private void OnParentVisibleChanged( object sender, EventArgs e )
		{
			//cast
			Control ctrl = sender as Control;

			//notify attached UltraDockManager
			if ( this.ParentChainVisibleChanged != null )
				this.ParentChainVisibleChanged( this, new ControlEventArgs( ctrl ) );
		}

		private void Push( Control ctrl )
		{
			if ( ctrl == null )
				return;
				
			PushHelper( ctrl );

		}

		private void PushHelper( Control ctrl )
		{
			if ( ctrl == null )
				return;
				
			//attach event handlers
		    ctrl.ParentChanged	+= new EventHandler ( OnParentChanged );
			ctrl.Disposed		+= new EventHandler ( OnParentDisposed );	
			ctrl.VisibleChanged	+= new EventHandler ( OnParentVisibleChanged );

	        Form parentForm = ctrl as Form;
			if (null != parentForm)
			{
				parentForm.Activated += new EventHandler(OnParentFormActivated);
				parentForm.Deactivate += new EventHandler(OnParentFormDeactivate);
			}

			//add the control
			parentChain.Push( ctrl );

			// The recursion walks up the parents until Utilities.GetParent returns null; the stack
			// ends with the root at the bottom and the topmost ancestor on top.
			PushHelper(Utilities.GetParent(ctrl));
		}

		/// <summary>
		/// Pops and detaches entries until the given control has been popped, inclusively; with
		/// null, or a control not on the stack, it empties the whole stack.
		/// </summary>
		private void Pop( Control parent )
		{
			for (Control child = Pop();
			child != null && child != parent;
			child = Pop()){}
		}
		
		private Control Pop()
		{
			// On an empty stack this returns null, which ends the Pop(parent) loop.
			if (this.parentChain.Count == 0)
				return null;
			//pop the top off		
			Control child = (Control)this.parentChain.Pop();

			//detach event handlers
			child.ParentChanged  -= new EventHandler(OnParentChanged);
			child.Disposed		 -= new EventHandler(OnParentDisposed);
			child.VisibleChanged -= new EventHandler(OnParentVisibleChanged);
			
			Form	form = child as Form;

			// only forms have the Activated and Deactivate events; since they
			// are attached in the push they must be detached in the pop
			if (form != null)
			{
				form.Activated   -= new EventHandler(OnParentFormActivated);
				form.Deactivate  -= new EventHandler(OnParentFormDeactivate);
			}

			return child;
		}

		internal event EventHandler ParentChainActivationChanged;
		internal event ControlEventHandler ParentChainChanged;
		internal event ControlEventHandler ParentChainVisibleChanged;

		#region Stack Implementation
		private Stack parentChain = new Stack( 5 );
		#endregion Stack Implementation
	}

}
