#region Using directives

using System;
using Infragistics.Shared;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using Infragistics.Win.UIAutomation;

#endregion // Using directives

namespace Infragistics.Win.UltraWinEditors
{
    /// 
    /// Summary description for DropDownEditorButtonBase
    /// 
    abstract public class DropDownEditorButtonBase : EditorButton
    {
        #region Private Members
        
        #region DroppedDownList

        //The property for DroppedDown must be overridden in specific implementations.

        #endregion

        #region RightAlignDropDown

        private DefaultableBoolean rightAlignDropDown;

        #endregion
       
        #region AfterDropDown

        /// <summary>
        /// Null until the first AfterCloseUp handler is added.
        /// </summary>
        private EditorButtonEventHandler afterCloseUpDelegate = null;

        #endregion

        #region BeforeDropDown

        /// <summary>
        /// Null until the first BeforeDropDown handler is added.
        /// </summary>
        private BeforeEditorButtonDropDownEventHandler beforeDropDownDelegate;

        #endregion

        #endregion

        #region Constructors

        protected DropDownEditorButtonBase()
		{
		}

		// documented in base class
		protected DropDownEditorButtonBase( string key ) : base(key) 
		{
		}

		#endregion

        #region Base Class Overrides

        #region AccessibleRole

        /// 
        /// Returns the AccessibleRole for this button in the contect of an 
        /// 'EmbeddableEditorAccessibleObject' or 'UltraGridAccessibleObject'.
        /// 
        protected override AccessibleRole AccessibleRole
        {
            get
            {
                return AccessibleRole.ButtonDropDown;
            }
        }

        #endregion // AccessibleRole

        #region CloneWithProperties

        /// 
        /// Returns a copy of this EditorButton
        /// 
        /// A copy of this EditorButton
        public abstract override object Clone();
		#endregion

		#region CreateInstanceDescriptor
		// --------------------------------------------------------------------
		/// <summary>
		/// EditorButton sub-classes must override this method since they can be added to UltraCombo 
		/// and the UltraCombo may want to control the serialization. 
		/// This method is called by EditorButtonInstanceDescriptor when serializing
		/// itself.
		/// </summary>
		/// <param name="context"></param>
		/// <returns></returns>
		protected abstract override InstanceDescriptor CreateInstanceDescriptor( ITypeDescriptorContext context );
		// --------------------------------------------------------------------

		#endregion // CreateInstanceDescriptor

		#region CreateUIAutomationProvider
		// --------------------------------------------------------------------
		/// <summary>
		/// Overridden. Creates a UI Automation 'DropDownEditorButtonUIAProviderStub'
		/// </summary>
		/// <param name="parent">The parent provider</param>
		/// <param name="fragmentRoot">The root UI Automation provider</param>
		public override EditorButtonBase.EditorButtonBaseUIAProviderStub CreateUIAutomationProvider(Infragistics.Win.UIAutomation.Stubs.FragmentUIAProviderStub parent, Infragistics.Win.UIAutomation.Stubs.FragmentRootUIAProviderStub fragmentRoot)
		{
			// Every subclass gets the drop-down provider stub unless it overrides this method.
			return new EditorButtonBase.DropDownEditorButtonUIAProviderStub(this, parent, fragmentRoot);
		} 
		#endregion //CreateUIAutomationProvider

        #region DoDefaultAction

        protected override void DoDefaultAction(Infragistics.Win.UltraWinEditors.EditorButtonBase.EditorButtonBaseUIAProviderStub button, Infragistics.Win.EmbeddableEditorBase.EmbeddableEditorUIAProviderStub parent)
        {
			// Without both the button provider and its parent editor provider there is no edit
			// mode to check or enter, so the action is ignored.
			if (button == null)
				return;

			if (null == parent)
				return;

			// Toggles by current state: if the editor is already editing and the list is open, the
			// action closes it; otherwise the editor must first enter edit mode, and if it refuses
			// the list is not dropped down.
			if (parent.IsInEditMode && this.IsDroppedDown)
				this.CloseUp();
			else if (!parent.EnterEditMode())
				return;
			else
				this.DropDown();
        } 
        #endregion // DoDefaultAction

		#region UIRoleName

		/// <summary>
		/// Fixed role name for every subclass.
		/// </summary>
		protected internal override string UIRoleName { get { return "DropDownEditorButton"; } }

		#endregion UIRoleName

		#region InitializeFrom

		/// 
		/// Initializes properties of this instance using values from another instance.
		/// 
		/// The 'EditorButton' whose properties are to be used for the initialization
		protected internal override void InitializeFrom( EditorButtonBase button )
		{
			base.InitializeFrom( button );
    
			// The base part is always copied; RightAlignDropDown is copied only when the source is
			// also a drop-down button, so other button types can still be used as a source.
			DropDownEditorButtonBase source = button as DropDownEditorButtonBase;
			if ( null == source )
				return;

			//
            // Initialize the properties
			//
			this.rightAlignDropDown = source.rightAlignDropDown;
		}
		#endregion

		#region IsDroppedDown
		/// 
		/// Returns true if the drop down is currently showing.
		/// 
		/// 
		/// 
		/// Only drop down EditorButtons set this property to true when dropped down.
		/// This property will always be false for EditorButtons not supporting dropdowns.
		/// 
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		abstract public bool IsDroppedDown { get; }
		#endregion

		#region GetDefaultAction

		protected override string GetDefaultAction( AccessibleObject buttonAccessibleObject )
		{
			EditorButtonBase.EditorButtonBaseAccessibleObject buttonAccObj;
			// The incoming object may be wrapped; unwrap it before casting, and report no action
			// when it is not an editor button's accessible object or has no parent editor.
			buttonAccObj = AccessibleObjectWrapper.FromAccessibleObject( buttonAccessibleObject )
				as EditorButtonBase.EditorButtonBaseAccessibleObject;

			if ( null == buttonAccObj )
				return null;

			EmbeddableEditorBase.EmbeddableEditorAccessibleObject parent = buttonAccObj.InternalParent;
			if ( null == parent )
				return null;

			// The action name must match what DoDefaultAction will do, so it uses the same
			// edit-mode and dropped-down test.
			bool isCloseUp = parent.IsInEditMode && this.IsDroppedDown;

			return Infragistics.Shared.SR.GetString( isCloseUp
				? "AccessibleActionCloseUp" : "AccessibleActionDropDown" );
		}

		#endregion // GetDefaultAction

		#region DoDefaultAction

		protected override void DoDefaultAction( AccessibleObject buttonAccessibleObject )
		{
			EditorButtonBase.EditorButtonBaseAccessibleObject buttonAccObj;
			buttonAccObj = AccessibleObjectWrapper.FromAccessibleObject( buttonAccessibleObject )
				as EditorButtonBase.EditorButtonBaseAccessibleObject;

			if ( null == buttonAccObj )
				return;

			EmbeddableEditorBase.EmbeddableEditorAccessibleObject parent = buttonAccObj.InternalParent;
			if ( null == parent )
				return;

			// Same toggle as the UI Automation overload: close when editing and open, otherwise
			// enter edit mode first and drop down only if that succeeds, so DropDown is never
			// called on an editor that stayed out of edit mode.
			if ( parent.IsInEditMode && this.IsDroppedDown )
				this.CloseUp( );
			else if ( ! parent.EnterEditMode( ) )
				return;
			else 
				this.DropDown( );
		}
		#endregion // DoDefaultAction

		#endregion

		#region CloseUp
		/// 
		/// Closes the dropdown.
		/// 
		abstract public void CloseUp( );
		#endregion

		#region DropDown
		/// 
		/// Drops down the list.
		/// 
		abstract public void DropDown( );
		#endregion
    
		#region RightAlignDropDown
		/// 
		/// Determines whether the dropdown is right aligned with the edit area of the parent editor control.
		/// 
		/// 
		/// This property applies to any dropdown-type editors used throughout the editor controls. 
		/// When True, the DropDown is right 
		/// aligned with the right edge of the control's client area or if there are embeddable buttons then with the left 
		/// edge of the leftmost embedded button. When False, the left edge of the
		/// dropdown is aligned with the left edge of the control's client area. 
		/// The default value is "Default".
		/// 
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_DropDownEditorButtonBase_P_RightAlignDropDown")]
		[DefaultValue( DefaultableBoolean.Default )]
		public Infragistics.Win.DefaultableBoolean RightAlignDropDown
		{
			get 
			{
				return this.rightAlignDropDown;
			}
			set
			{
				if (value == this.rightAlignDropDown)
					return;

				// The equality check runs first, so assigning the current value returns before
				// validation and raises no change notification. Values outside DefaultableBoolean
				// are rejected.
				if (!Enum.IsDefined(typeof(Infragistics.Win.DefaultableBoolean), value))
					throw new System.ComponentModel.InvalidEnumArgumentException("value", (int)value, typeof(Infragistics.Win.DefaultableBoolean));

				this.rightAlignDropDown = value;
				// Raised only on a real change, after the field is updated, so listeners read the
				// new value.
				this.NotifyPropChange( EditorButtonPropertyId.RightAlignDropDown );
			}
		}
		#endregion

        #region AfterCloseUp

        /// 
        /// Occurs when the list portion of the combo button is closed.
        /// 
        public event EditorButtonEventHandler AfterCloseUp
        {
            add
            {	
				// The first handler is stored directly and later ones are combined. Removing when
				// nothing is attached is a no-op.
				if (this.afterCloseUpDelegate == null)
					this.afterCloseUpDelegate = value;
				else
					this.afterCloseUpDelegate += value;
            }
			remove
			{
				if (this.afterCloseUpDelegate != null)
					this.afterCloseUpDelegate -= value;
			}
        }


        /// 
        /// Fires the AfterCloseUp event.
        /// 
        protected virtual void OnAfterCloseUp( EditorButtonEventArgs e )
        {
			// Handlers run synchronously on the caller's thread; none attached means nothing
			// happens.
			if (null != afterCloseUpDelegate)
				afterCloseUpDelegate.Invoke( this, e );
        }
        #endregion //AfterCloseUp

        #region BeforeDropDown
        /// 
        /// Occurs when the list portion of the combo button is about to be dropped down.
        /// 
        public event BeforeEditorButtonDropDownEventHandler BeforeDropDown
		{
			add
			{	
				// Same add and remove pattern as AfterCloseUp.
				if (this.beforeDropDownDelegate == null)
					this.beforeDropDownDelegate = value;
				else
					this.beforeDropDownDelegate += value;
			}
			remove
			{
				if (this.beforeDropDownDelegate != null)
					this.beforeDropDownDelegate -= value;
			}
		}


        /// 
        /// Fires the BeforeDropDown event.
        /// 
        protected virtual void OnBeforeDropDown(BeforeEditorButtonDropDownEventArgs e )
        {
			// BeforeEditorButtonDropDownEventArgs is passed to every handler in turn, so each sees
			// changes made by the ones before it.
			if (null != beforeDropDownDelegate)
				beforeDropDownDelegate.Invoke( this, e );
        }
        #endregion //BeforeDropDown

		/// <summary>
		/// Returns the calculated preferred size for the button.
		/// </summary>
		/// <param name="buttonInfo"></param>
		/// <returns></returns>
		protected override Size CalculatePreferredSize(EditorButtonInfo buttonInfo)
		{
			// Example: a base width of 16 becomes 26 when the button has text or an image; an
			// arrow-only button keeps the base size. Height is never changed.
			Size sz = base.CalculatePreferredSize( buttonInfo );

			// add an extra amount if we have text or an image (ie. not just an arrow)
			// 
			if ( this.HasText || this.HasImage )
				sz.Width += 10;
		
			return sz;
		}

	}
}
