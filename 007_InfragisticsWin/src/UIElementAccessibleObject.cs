using System.Windows.Forms;
using System.Drawing;

using ISelectableItem = Infragistics.Shared.ISelectableItem;

namespace Infragistics.Win
{
	/// <summary>
	/// An AccessibleObjectWrapper for a <see cref="UIElement"/>.
	/// </summary>
	public class UIElementAccessibleObject : AccessibleObjectWrapper
	{
		#region Private Members

		private UIElement				element;
		private string					defaultName;
		private string					defaultDescription;
		private AccessibleRole			role = AccessibleRole.Default;		

		#endregion Private Members

		#region Contructor/Destructor

		/// <summary>
		/// Initializes a new instance of the <see cref="UIElementAccessibleObject"/> class.
		/// </summary>
		/// <param name="element"></param>
		/// <param name="role"></param>
		/// <param name="defaultName"></param>
		/// <param name="defaultDescription"></param>
		public UIElementAccessibleObject( UIElement element, 
										  AccessibleRole role, 
										  string defaultName, 
										  string defaultDescription) : base()
		{
			this.element = element; 
			this.role	 = role;

			this.defaultName = defaultName;
			this.defaultDescription = defaultDescription;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="UIElementAccessibleObject"/> class.
		/// </summary>
		/// <param name="element"></param>
		/// <param name="role"></param>
		/// <param name="defaultName"></param>
		public UIElementAccessibleObject( UIElement element,
										  AccessibleRole role,
										  string defaultName ) : this( element, role, defaultName, null )
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="UIElementAccessibleObject"/> class.
		/// </summary>
		/// <param name="element"></param>
		/// <param name="defaultName"></param>
		/// <param name="defaultDescription"></param>
		public UIElementAccessibleObject(UIElement element, 
										  string defaultName, 
										  string defaultDescription) : this( element, AccessibleRole.Default, defaultName, defaultDescription ) 
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="UIElementAccessibleObject"/> class.
		/// </summary>
		/// <param name="element"></param>
		/// <param name="defaultName"></param>
		public UIElementAccessibleObject(UIElement element, 
										  string defaultName): this( element, AccessibleRole.Default, defaultName, null ) 
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="UIElementAccessibleObject"/> class.
		/// </summary>
		/// <param name="element"></param>
		/// <param name="role"></param>
		public UIElementAccessibleObject( UIElement element, AccessibleRole role ) : this( element, role, null, null )
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="UIElementAccessibleObject"/> class.
		/// </summary>
		/// <param name="element"></param>
		public UIElementAccessibleObject( UIElement element) : this( element, AccessibleRole.Default, null, null ) 
		{
		}
		#endregion Contructor/Destructor

		#region Overrides

		/// <summary>
		/// Returns the control to use for marshalling method calls.
		/// </summary>
		protected override System.Windows.Forms.Control GetMarshallingControl()
		{
			// The element's own control is preferred. Otherwise the parent chain is walked through
			// the parent accessible objects, and the result is null when no parent is a wrapper.
			Control control = this.element.Control;
			if ( control != null )
				return control;

			// get the marshalling control from the parent accessible object
			AccessibleObjectWrapper parentWrapper = AccessibleObjectWrapper.FromAccessibleObject(this.Parent);
			if (parentWrapper != null)
				return parentWrapper.MarshallingControl;

			return null;
		}

		/// <summary>
		/// <see cref="AccessibleObjectWrapper.HitTest"/>
		/// </summary>
		public override AccessibleObject HitTest( int x, int y )
		{
			// The element handles hit testing and navigation itself whenever one is present.
			if ( null != this.element )
				return this.element.HitTest( x, y );

			return base.HitTest( x,y );
		}

		/// <summary>
		/// <see cref="AccessibleObjectWrapper.Navigate"/>
		/// </summary>
		public override AccessibleObject Navigate( AccessibleNavigation navdir )
		{
			if ( null != this.element )
				return this.element.Navigate( navdir );

			return base.Navigate( navdir );
		}

		/// <summary>
		/// <see cref="AccessibleObjectWrapper.Bounds"/>
		/// </summary>
		public override Rectangle Bounds
		{
			get 
			{ 
				if ( !this.IsVisible )
					return Rectangle.Empty;

				Control control = this.element.Control;
				// Converting to screen coordinates needs a live control, so a disposing or
				// disposed control gives empty bounds.
				if ( null != control && !control.Disposing && !control.IsDisposed )
					return control.RectangleToScreen( this.element.DrawingRect );

				return Rectangle.Empty;
			}
		}

		/// <summary>
		/// <see cref="AccessibleObjectWrapper.Parent"/>
		/// </summary>
		public override AccessibleObject Parent
		{
			get
            { 
                UIElement parent = this.element.Parent;

                if (null != parent)
				    return parent.AccessibilityInstanceResolved; 
                
                return null;
			}
		}

		/// <summary>
		/// <see cref="AccessibleObjectWrapper.Role"/>
		/// </summary>
		public override AccessibleRole Role
		{
			get
			{ 
				// Default acts as "not set" and is reported as None.
				if ( this.role != AccessibleRole.Default )
					return this.role;

				return AccessibleRole.None;
			}
		}

		/// <summary>
		/// <see cref="AccessibleObjectWrapper.State"/>
		/// </summary>
		public override AccessibleStates State
		{
			get
			{
				AccessibleStates result = AccessibleStates.None;

				// Invisible elements are also always reported as Unavailable.
				bool visible = this.IsVisible;

				// ensure correct visibility in response to UIElement properties
				if ( !visible )
					result |= AccessibleStates.Invisible;

				// ensure correct enable in response to UIElement
				if ( !visible || !this.element.Enabled )
					result |= AccessibleStates.Unavailable;

				ISelectableItem selectable = this.element.SelectableItem;
				if ( null != selectable )
				{
					// only mark as selectable when the parent element does not represent the same selectable item
					if ( null == this.element.Parent || 
						 null == this.element.Parent.SelectableItem ||
						 this.element.Parent.SelectableItem != selectable )
						result |= AccessibleStates.Selectable;
				}

				return result;
			}
		}

		/// <summary>
		/// <see cref="AccessibleObjectWrapper.Name"/>
		/// </summary>
		public override string Name
		{
			get 
			{ 
				string name = base.Name;

				if ( null != name )
					return name;
				
				// An explicitly set name wins over the default; with neither, the result is null.
				if ( null != this.defaultName )
					return this.defaultName;
				
				return name;
			}
			set
			{
				base.Name = value;
			}
		}

		/// <summary>
		/// <see cref="AccessibleObjectWrapper.GetChild"/>
		/// </summary>
		public override AccessibleObject GetChild(int index)
		{
			if ( this.element.HasChildElements )
			{
				int count = 0;

				// The index counts only accessible, non-null children, so it matches
				// GetChildCount. An index out of range falls to the base, which returns null.
				foreach( UIElement child in this.element.ChildElements )
				{
					if ( null != child && child.IsAccessibleElement )
					{
						if ( count == index )
							return child.AccessibilityInstance;

						count ++;
					}
				}
			}

			return base.GetChild( index );
		}

		/// <summary>
		/// <see cref="AccessibleObjectWrapper.GetChildCount"/>
		/// </summary>
		public override int GetChildCount()
		{
			int count = 0;

			if ( this.element.HasChildElements )
			{
				foreach( UIElement child in this.element.ChildElements )
				{
					if ( null != child && child.IsAccessibleElement )
						count++;
				}
			}

			return count;
		}

		/// <summary>
		/// <see cref="AccessibleObjectWrapper.Description"/>
		/// </summary>
		public override string Description
		{
			get 
			{ 
				return this.defaultDescription; 
			}
		}
		#endregion Overrides

		#region Properties

		/// <summary>
		/// Returns the associated <see cref="UIElement"/>.
		/// </summary>
		public UIElement UIElement { get { return this.element; } }

		/// <summary>
		/// Returns true if the element is visible.
		/// </summary>
		protected virtual bool IsVisible
		{
			get
			{
				Rectangle clip = this.element.ClipRect;
				Size size = clip.Size;

				// An empty clip size means the element is not visible.
				if ( size.IsEmpty )
					return false;

				UIElement last = this.element;
				UIElement current;

				for ( current = last.Parent; null != current; current = current.Parent )
				{
					// An element that its parent no longer lists as a child is treated as
					// detached, and so not visible.
					if ( !current.ChildElements.Contains( last ) )
						return false;

					last = current;
				}

                // Visibility finally depends on the root element being a control element whose
                // control is Visible.
                if (last is ControlUIElementBase) // return false if its not parented to a control element
                    return ((ControlUIElementBase)last).Control.Visible;

                return false;
			}
		}
		#endregion Properties
	}
}
