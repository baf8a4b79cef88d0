using System.Windows.Forms;
using System.Drawing;

namespace Infragistics.Win
{
	/// <summary>
	/// Provides a base class to assist in creating your own abstract AccessibleObject implementations.
	/// </summary>
	public abstract class AccessibleObjectWrapper
	{
		/// <summary>
		/// Created lazily and then reused, so one wrapper always hands out the same
		/// AccessibleObject.
		/// </summary>
		private AccessibleObject	accessibleObject;
        private Control             marshallingControl;		

		private string	accessibleName;
		private string	accessibleValue;

		#region Contructor/Destructor

		/// <summary>
		/// Initializes a new instance of the AccessibleObject class.
		/// </summary> 
		protected AccessibleObjectWrapper() 
		{
		}
		#endregion Contructor/Destructor

		/// <summary>
		/// Returns the control to use for marshalling method calls.
		/// </summary>
		protected abstract System.Windows.Forms.Control GetMarshallingControl();

		#region Properties

		/// <summary>
		/// Returns the object marshaling control.
		/// </summary>
		public System.Windows.Forms.Control MarshallingControl
		{
			get
			{
                // The control is fetched again after disposal, so calls are never marshalled
                // through a dead control.
                if (this.marshallingControl == null ||
                    this.marshallingControl.IsDisposed)
                    this.marshallingControl = this.GetMarshallingControl();

                return this.marshallingControl;
			}
		}

		/// <summary>
		/// Gets the AccessibleObject that wraps this wrapper class.
		/// </summary>
		public System.Windows.Forms.AccessibleObject AccessibleObject
		{
			get
			{
				if ( null == this.accessibleObject )
				{
					this.accessibleObject = this.CreateAccessibilityInstance();
				}
				return this.accessibleObject;
			}
		}

		/// <summary>
		/// provides a boolean flag that indicates if the element supports a default action
		/// </summary>
		protected virtual bool CanPerformDefaultAction
		{
			get 
			{ 
				// The default action is offered only while the element is not marked Unavailable.
				return (this.State & System.Windows.Forms.AccessibleStates.Unavailable) == 0; 
			}
		}
		#endregion Properties

		#region Methods

		/// <summary>
		/// Children are checked first, in index order, and the first match wins. This object is
		/// returned only when no child has the state.
		/// </summary>
		private AccessibleObject GetObjectWithState( AccessibleStates state )
		{
			// The base GetChildCount returns -1, so the loop does not run unless a subclass counts
			// children.
			int count = this.GetChildCount();

			for (int i = 0; i < count; ++i )
			{
				AccessibleObject child = this.GetChild(i);

				if ( null != child && (child.State & state) != 0 )
				{
					return child;
				}
			}

			if ( 0 != (this.State & state) )
				return this.AccessibleObject;

			return null;
		}

		/// <summary>
		/// Creates an AccessibleObject which wraps this wrapper instance.
		/// </summary>
		/// <returns></returns>
		protected virtual AccessibleObject CreateAccessibilityInstance()
		{
			return new UltraAccessibleObject( this );
		}

		#region methods corresponding to AccessibleObject

		/// <summary>
		/// <see cref="AccessibleObject.DoDefaultAction"/> 
		/// </summary>
		public virtual void DoDefaultAction()
		{
		}

		/// <summary>
		/// <see cref="AccessibleObject.GetChild"/>. For wrapper classes returning AccessibleObjects for child elements, the wrapper should handle a request to get the AccessibleObject for a UIElement by calling the AccessibilityInstance property.
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public virtual System.Windows.Forms.AccessibleObject GetChild (int index)
		{
			return null;
		}

		/// <summary>
		/// <see cref="AccessibleObject.GetChildCount"/>. 
		/// </summary>
		public virtual int GetChildCount()
		{
			return -1;
		}

		/// <summary>
		/// <see cref="AccessibleObject.GetFocused"/> 
		/// </summary>
		public virtual AccessibleObject GetFocused()
		{
			return this.GetObjectWithState( AccessibleStates.Focused );
		}

		/// <summary>
		/// <see cref="AccessibleObject.GetHelpTopic" /> 
		/// </summary>
		public virtual int GetHelpTopic( out string fileName )
		{            
			fileName = null;
			return -1;
		}

		/// <summary>
		/// <see cref="AccessibleObject.GetSelected"/> 
		/// </summary>
		/// <returns></returns>
		public virtual AccessibleObject GetSelected()
		{
			return this.GetObjectWithState( AccessibleStates.Selected );
		}

		/// <summary>
		/// <see cref="AccessibleObject.HitTest(int, int)" /> 
		/// </summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		/// <returns></returns>
		public virtual AccessibleObject HitTest( int x, int y )
		{
			int count = this.GetChildCount();

			// The first child whose bounds contain the point wins; otherwise this object is
			// returned if the point lies inside its own bounds.
			for ( int i = 0; i < count; ++i )
			{
				AccessibleObject child = this.GetChild( i );

				if ( null != child )
				{
					Rectangle bounds = child.Bounds;

					if ( bounds.Contains( x,y ) )
						return child;
				}
			}

			if ( this.Bounds.Contains( x,y ) )
				return this.AccessibleObject;

			return null;
		}

		/// <summary>
		/// <see cref="AccessibleObject.Navigate"/> 
		/// </summary>
		/// <param name="navdir"></param>
		/// <returns></returns>
		public virtual AccessibleObject Navigate( AccessibleNavigation navdir )
		{
			// Sibling and spatial moves are not handled here; only first and last child are
			// resolved.
			switch ( navdir )
			{
				case AccessibleNavigation.Up:
				case AccessibleNavigation.Down:
				case AccessibleNavigation.Left:
				case AccessibleNavigation.Right:
				case AccessibleNavigation.Next:
				case AccessibleNavigation.Previous:
					return null;

				case AccessibleNavigation.FirstChild:
					if ( this.GetChildCount() > 0 )
						return this.GetChild( 0 );
					break;

				case AccessibleNavigation.LastChild:
					int count = this.GetChildCount();
					if ( count > 0 )
						return this.GetChild( count - 1 );
					break;
			}

			return null;
		}

		/// <summary>
		/// <see cref="AccessibleObject.Select(AccessibleSelection)"/> 
		/// </summary>
		/// <param name="flags"></param>
		public virtual void Select( AccessibleSelection flags )
		{            
		}
		#endregion methods corresponding to AccessibleObject

		#region properties corresponding to AccessibleObject
		/// <summary>
		/// <see cref="AccessibleObject.Bounds"/>
		/// </summary>
		public virtual System.Drawing.Rectangle Bounds
		{
			get 
            { 
                return System.Drawing.Rectangle.Empty; 
            }
		}

		/// <summary>
		/// <see cref="AccessibleObject.DefaultAction"/> 
		/// </summary>
		public virtual string DefaultAction
		{
			get 
            { 
                return null; 
            }
		}

		/// <summary>
		/// <see cref="AccessibleObject.Description"/> 
		/// </summary>
		public virtual string Description
		{
			get 
            { 
                return null; 
            }
		}

		/// <summary>
		/// <see cref="AccessibleObject.Help"/> 
		/// </summary>
		public virtual string Help
		{
			get 
            { 
                return null; 
            }
		}

		/// <summary>
		/// <see cref="AccessibleObject.KeyboardShortcut"/> 
		/// </summary>
		public virtual string KeyboardShortcut
		{
			get 
            { 
                return null; 
            }
		}

		/// <summary>
		/// <see cref="AccessibleObject.Name"/> 
		/// </summary>
		public virtual string Name
		{
			get 
            { 
                return this.accessibleName; 
            }
			set 
            { 
                this.accessibleName = value;
            }
		}

		/// <summary>
		/// <see cref="AccessibleObject.Parent"/> 
		/// </summary>
		public virtual AccessibleObject Parent
		{
			get 
            { 
                return null; 
            }
		}

		/// <summary>
		/// <see cref="AccessibleObject.Role"/> 
		/// </summary>
		public virtual AccessibleRole Role
		{
			get 
            { 
                return AccessibleRole.None; 
            }
		}

		/// <summary>
		/// <see cref="AccessibleObject.State"/> 
		/// </summary>
		public virtual AccessibleStates State
		{
			get 
            { 
                return AccessibleStates.None; 
            }
		}

		/// <summary>
		/// <see cref="AccessibleObject.Value"/> 
		/// </summary>
		public virtual string Value
		{
			get 
            { 
                return this.accessibleValue; 
            }
			set 
            { 
                this.accessibleValue = value; 
            }
		}
		#endregion properties corresponding to AccessibleObject
		#endregion Methods
		#region Static

		/// <summary>
		/// Returns the instance for which the specified AccessibleObject serves as the wrapper when the wrapper was an instance of this class.
		/// </summary>
		/// <param name="accessibleObject"></param>
		/// <returns></returns>
		public static AccessibleObjectWrapper FromAccessibleObject( AccessibleObject accessibleObject )
		{
			if ( accessibleObject is UltraAccessibleObject )
				return ((UltraAccessibleObject)accessibleObject).Wrapper;

			return null;
		}
		#endregion Static

		#region UltraAccessibleObject

		/// <summary>
		/// An extension of the native Windows <see cref="AccessibleObject"/>.
		/// </summary>
		public class UltraAccessibleObject : AccessibleObject
		{
			/// <summary>
			/// Initializes a new instance of the <see cref="UltraAccessibleObject"/> class.
			/// </summary>
			/// <param name="wrapper"></param>
			public UltraAccessibleObject(AccessibleObjectWrapper wrapper)
			{
				this.wrapper = wrapper;	
			}

			/// <summary>
			/// False when no marshalling control exists, so calls then run directly on the calling
			/// thread.
			/// </summary>
			private bool InvokeRequired
            {            
				get
				{
					// Every member checks this first and, when off the UI thread, runs the wrapper
					// call synchronously on the control's thread through Invoke.
					Control control = this.wrapper.MarshallingControl;
					return null != control && control.InvokeRequired;
				}
			}

			private AccessibleObjectWrapper wrapper;

			/// <summary>
			/// Returns the UltraAccessibleObjectWrapper associated with this AccessibleObject.
			/// </summary>
			public AccessibleObjectWrapper Wrapper { get { return this.wrapper; } }

			private delegate AccessibleObject AccessibleObjectDelegate();
			private delegate AccessibleObject AccessibleObjectIntDelegate( int index );
			private delegate int GetHelpTopicDelegate( string[] stringArray );
			private delegate int IntDelegate();
			private delegate void SelectDelegate( AccessibleSelection flags );
			private delegate Rectangle RectangleDelegate();
			private delegate AccessibleObject HitTestDelegate( int x, int y );
			private delegate AccessibleObject NavigationDelegate( AccessibleNavigation navDir );
			private delegate string StringGetDelegate();
			private delegate void StringSetDelegate( string newValue );

			#region Methods

			#region methods wrapping thoose from Accessible Object

			/// <summary>
			/// Performs the default action associated with this AccessibilityObject.
			/// </summary>
			public override void DoDefaultAction() 
			{
				if ( this.InvokeRequired )
                    this.wrapper.MarshallingControl.Invoke(new MethodInvoker(this.wrapper.DoDefaultAction));
				else
					this.wrapper.DoDefaultAction();
			}

			/// <summary>
			/// Retrieves the child AccessibleObject located at the specified index.
			/// </summary>
			/// <param name="index">Index of the child AccessibleObject.</param>
			/// <returns></returns>
			public override AccessibleObject GetChild(int index) 
			{
				if ( this.InvokeRequired )
				{
					return this.wrapper.MarshallingControl.Invoke( new AccessibleObjectIntDelegate( this.wrapper.GetChild ),
						new object[] { index } ) as AccessibleObject;
				}

				return this.wrapper.GetChild( index );
			}

			/// <summary>
			/// Retrieves the number of children belonging to an accessible object.
			/// </summary>
			/// <returns></returns>
			public override int GetChildCount() 
			{
				if ( this.InvokeRequired )
				{
					return (int) this.wrapper.MarshallingControl.Invoke( new IntDelegate( this.wrapper.GetChildCount ), null );
				}

				return this.wrapper.GetChildCount();
			}

			/// <summary>
			/// Retrieves an object that represents the child object that currently has the keyboard focus.
			/// </summary>
			/// <returns></returns>
			public override AccessibleObject GetFocused() 
			{
				if ( this.InvokeRequired )
				{
					return this.wrapper.MarshallingControl.Invoke( new AccessibleObjectDelegate( this.wrapper.GetFocused ), null ) as AccessibleObject;
				}

				return this.wrapper.GetFocused();
			}

			/// <summary>
			/// Retrieves the Help topic identifier and path to the Help file associated with this accessible object.
			/// </summary>
			/// <param name="fileName"></param>
			/// <returns></returns>
			public override int GetHelpTopic( out string fileName ) 
			{
				if ( this.InvokeRequired )
				{
					// An out parameter cannot cross Invoke, so a one-slot array carries the file
					// name back.
					string[] stringArray = new string[ 1 ];

					int retValue = (int)this.wrapper.MarshallingControl.Invoke( new GetHelpTopicDelegate( this.GetHelpTopicSynchronized ),
						new object[] { stringArray } );
					fileName = stringArray[ 0 ];
					return retValue;
				}

				return this.wrapper.GetHelpTopic( out fileName );
			}

			/// <summary>
			/// Retrieves an AccessibleObject item that is currently selected.
			/// </summary>
			public override AccessibleObject GetSelected() 
			{
				if ( this.InvokeRequired )
				{
					return this.wrapper.MarshallingControl.Invoke( new AccessibleObjectDelegate( this.wrapper.GetSelected ), null ) as AccessibleObject;
				}

				return this.wrapper.GetSelected();
			}

			/// <summary>
			/// Retrieves an object that represents the child object at the specified screen coordinates.
			/// </summary>
			/// <param name="x"></param>
			/// <param name="y"></param>
			/// <returns></returns>
			public override AccessibleObject HitTest( int x, int y ) 
			{
				if ( this.InvokeRequired )
				{
					return this.wrapper.MarshallingControl.Invoke( new HitTestDelegate( this.wrapper.HitTest ),
						new object[] { x, y } ) as AccessibleObject;
				}
				return this.wrapper.HitTest( x, y );
			}

			/// <summary>
			/// Retrieves the object that is navigable in the specified direction.
			/// </summary>
			/// <param name="navdir"></param>
			/// <returns></returns>
			public override AccessibleObject Navigate( AccessibleNavigation navdir ) 
			{
				if ( this.InvokeRequired )
				{
					return this.wrapper.MarshallingControl.Invoke( new NavigationDelegate( this.wrapper.Navigate ),
						new object[] { navdir } ) as AccessibleObject;
				}
				return this.wrapper.Navigate( navdir );
			}

			/// <summary>
			/// Selects an AccessibleObject value.
			/// </summary>
			/// <param name="flags"></param>
			public override void Select( AccessibleSelection flags ) 
			{
				if ( this.InvokeRequired )
				{
                    this.wrapper.MarshallingControl.Invoke(new SelectDelegate(this.wrapper.Select), new object[] { flags });
				}
				else
				{
					this.wrapper.Select( flags );
				}
			}
			#endregion methods  wrapping thoose from Accessible Object
			#endregion Methods

			#region Properties

			#region Properties wrapping those from Accessible Object
			/// <summary>
			/// Gets the bounds of the accessible object, in screen coordinates.
			/// </summary>
			public override Rectangle Bounds 
			{
				get 
				{
					if ( this.InvokeRequired )
					{
						// Routed through GetBounds so that the delegate returns a plain value.
						return (Rectangle) this.wrapper.MarshallingControl.Invoke( new RectangleDelegate( this.GetBounds ), null );
					}

					return this.wrapper.Bounds;
				}
			}

			/// <summary>
			/// Gets a string that describes the default action of the object. Not all objects have a default action.
			/// </summary>
			public override string DefaultAction 
			{
				get 
				{
					if ( this.InvokeRequired )
					{
						return (string)this.wrapper.MarshallingControl.Invoke( new StringGetDelegate( this.GetDefaultAction ), null );
					}

					// Unlike the other getters, this path also runs the CanPerformDefaultAction
					// check.
					return this.GetDefaultAction();
				}
			}

			/// <summary>
			/// Gets a description of this AccessibleObject.
			/// </summary>
			public override string Description 
			{
				get 
				{
					if ( this.InvokeRequired )
					{
						return (string)this.wrapper.MarshallingControl.Invoke( new StringGetDelegate( this.GetDescription ), null );
					}

					return this.wrapper.Description;
				}
			}

			/// <summary>
			/// Gets a description of what the object does or how the object is used.
			/// </summary>
			public override string Help 
			{
				get 
				{
					if ( this.InvokeRequired )
					{
						return (string)this.wrapper.MarshallingControl.Invoke( new StringGetDelegate( this.GetHelp ), null );
					}

					return this.wrapper.Help;
				}
			}

			/// <summary>
			/// Gets the object shortcut key or access key for an accessible object.
			/// </summary>
			public override string KeyboardShortcut 
			{
				get 
				{
					if ( this.InvokeRequired )
					{
						return (string)this.wrapper.MarshallingControl.Invoke( new StringGetDelegate( this.GetKeyboardShortcut ), null );
					}
					
					return this.wrapper.KeyboardShortcut;
				}
			}

			/// <summary>
			/// Gets or sets the object name.
			/// </summary>
			public override string Name 
			{
				get 
				{ 
					if ( this.InvokeRequired )
					{
						return (string)this.wrapper.MarshallingControl.Invoke( new StringGetDelegate( this.GetName ), null );
					}

					return this.wrapper.Name;
				}

				set 
				{	
					if ( this.InvokeRequired )
					{
						this.wrapper.MarshallingControl.Invoke( new StringSetDelegate( this.SetName ),
							new object[] { value } );
					}
					else
						this.wrapper.Name = value;
				}
			}

			/// <summary>
			/// Gets an AccessibleObject. that represents the parent of an accessible object
			/// </summary>
			public override AccessibleObject Parent 
			{
				get 
				{ 
					if ( this.InvokeRequired )
					{
						return this.wrapper.MarshallingControl.Invoke( new AccessibleObjectDelegate( this.GetParent ), null ) as AccessibleObject;
					}

					return this.wrapper.Parent;
				}
			}

			/// <summary>
			/// Gets a description of the role of the accessible object.
			/// </summary>
			public override AccessibleRole Role 
			{
				get 
				{ 
					if ( this.InvokeRequired )
					{
						// Role and State travel through Invoke as ints and are cast back to their
						// enums here.
						return (AccessibleRole) this.wrapper.MarshallingControl.Invoke( new IntDelegate( this.GetRole ), null );
					}

					return this.wrapper.Role;
				}
			}

			/// <summary>
			/// Gets a description of the current state of the accessible object.
			/// </summary>
			public override AccessibleStates State 
			{
				get 
				{ 
					if ( this.InvokeRequired )
					{
						return (AccessibleStates) this.wrapper.MarshallingControl.Invoke( new IntDelegate( this.GetState ), null );
					}

					return this.wrapper.State;
				}
			}

			/// <summary>
			/// Gets or sets the value of an accessible object.
			/// </summary>
			public override string Value 
			{
				get 
				{ 
					if ( this.InvokeRequired )
					{
						return (string)this.wrapper.MarshallingControl.Invoke( new StringGetDelegate( this.GetValue ), null );
					}

					return this.wrapper.Value;
				}

				set 
				{
					if ( this.InvokeRequired )
					{
						this.wrapper.MarshallingControl.Invoke( new StringSetDelegate( this.SetValue ),
							new object [] { value } );
					}
					else
						this.wrapper.Value = value;	
				}
			}

			#endregion Properties wrapping those from Accessible Object
			#endregion Properties
#region call method wrapper methods

			#region complex methods with new parms

			private int GetHelpTopicSynchronized( string[] arr )
			{
				string fileName;

				int retValue = this.wrapper.GetHelpTopic( out fileName );
				arr[ 0 ] = fileName;

				return retValue;
			}
			#endregion complex methods with new parms

			#region properties (GETTERS ONLY for simple properties)            

			private Rectangle GetBounds()
			{
				return this.wrapper.Bounds;
			}

			private string GetDefaultAction()
			{
				string defaultAction = this.wrapper.DefaultAction;
				
                // No action string is reported when the wrapper has none, or when the element
                // cannot act.
                if ( null == defaultAction )
					return null;

				if ( !this.wrapper.CanPerformDefaultAction )
					return null;

				return defaultAction;
			}

			private string GetDescription()
			{
				return this.wrapper.Description;
			}

			private string GetHelp()
			{
				return this.wrapper.Help;
			}

			private string GetKeyboardShortcut()
			{
				return this.wrapper.KeyboardShortcut;
			}            

			private AccessibleObject GetParent()
			{
				return this.wrapper.Parent;
			}

			private int GetRole()
			{
				return (int)this.wrapper.Role;
			}

			private int GetState()
			{
				return (int)this.wrapper.State;
			}

			private string GetName()
			{
				return this.wrapper.Name;
			}

			private void SetName( string newName )
			{
				this.wrapper.Name = newName;
			}

			private string GetValue()
			{
				return this.wrapper.Value;
			}

			private void SetValue( string newValue )
			{
				this.wrapper.Value = newValue;
			}

			#endregion properties (GETTERS ONLY for simple properties)
			#endregion call method wrapper methods
		}
		#endregion UltraAccessibleObject
	}
}
