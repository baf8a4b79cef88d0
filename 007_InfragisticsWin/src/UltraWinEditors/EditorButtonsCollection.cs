#region Using directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.UIAutomation.Stubs;

#endregion Using directives

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// The buttons shown on one side of an editor. Adding, removing and clearing raise the
	/// events the editor follows to lay its buttons out, and changes of a button are passed on
	/// to the listeners of the collection.
	/// </summary>
	[Serializable]
	public class EditorButtonsCollection : KeyedSubObjectsCollectionBase
	{
		#region Events

		/// <summary>Raised after a button was added.</summary>
		public event EditorButtonEventHandler ItemAdded;

		/// <summary>Raised before a button is removed.</summary>
		public event EditorButtonEventHandler ItemRemoving;

		/// <summary>Raised after a button was removed.</summary>
		public event EditorButtonEventHandler ItemRemoved;

		/// <summary>Raised before all buttons are removed.</summary>
		public event EventHandler CollectionClearing;

		#endregion Events

		#region Constructor

		/// <summary>
		/// Initializes a new, empty collection.
		/// </summary>
		public EditorButtonsCollection()
		{
		}

		#endregion Constructor

		#region Properties

		/// <summary>
		/// Returns false: buttons can be added and removed.
		/// </summary>
		public override bool IsReadOnly
		{
			get { return false; }
		}

		/// <summary>
		/// The capacity the list starts with.
		/// </summary>
		protected override int InitialCapacity
		{
			get { return 2; }
		}

		/// <summary>
		/// The button at the index.
		/// </summary>
		public EditorButtonBase this[int index]
		{
			get { return (EditorButtonBase)this.GetItem( index ); }
		}

		/// <summary>
		/// The button with the key.
		/// </summary>
		public EditorButtonBase this[string key]
		{
			get { return (EditorButtonBase)this.GetItem( key ); }
		}

		#endregion Properties

		#region Methods

		/// <summary>
		/// Adds the button and returns its index.
		/// </summary>
		public int Add( EditorButtonBase button )
		{
			if ( button == null )
				throw new ArgumentNullException( "button" );

			if ( this.Contains( button ) )
				throw new ArgumentException( "The button is already in the collection.", "button" );

			int index = this.InternalAdd( button );
			this.OnButtonAdded( button );
			return index;
		}

		/// <summary>
		/// Adds the buttons in order.
		/// </summary>
		public void AddRange( EditorButtonBase[] buttons )
		{
			if ( buttons == null )
				throw new ArgumentNullException( "buttons" );

			foreach ( EditorButtonBase button in buttons )
				this.Add( button );
		}

		/// <summary>
		/// Inserts the button at the index.
		/// </summary>
		public void Insert( int index, EditorButtonBase button )
		{
			if ( button == null )
				throw new ArgumentNullException( "button" );

			if ( this.Contains( button ) )
				throw new ArgumentException( "The button is already in the collection.", "button" );

			this.InternalInsert( index, button );
			this.OnButtonAdded( button );
		}

		/// <summary>
		/// Removes the button.
		/// </summary>
		public void Remove( EditorButtonBase button )
		{
			if ( button == null || !this.Contains( button ) )
				return;

			this.OnItemRemoving( new EditorButtonEventArgs( button, null ) );
			this.InternalRemove( button );
			button.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			this.OnItemRemoved( new EditorButtonEventArgs( button, null ) );
			this.NotifyPropChange( EditorButtonPropertyId.EditorButton );
		}

		/// <summary>
		/// Removes the button at the index.
		/// </summary>
		public void RemoveAt( int index )
		{
			this.Remove( this[index] );
		}

		/// <summary>
		/// Removes all buttons.
		/// </summary>
		public void Clear()
		{
			if ( this.Count == 0 )
				return;

			EventHandler clearing = this.CollectionClearing;

			if ( clearing != null )
				clearing( this, EventArgs.Empty );

			foreach ( EditorButtonBase button in (object[])this.All )
				button.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			this.InternalClear();
			this.NotifyPropChange( EditorButtonPropertyId.EditorButton );
		}

		/// <summary>
		/// Replaces the buttons with copies of those of the source, keys included.
		/// </summary>
		internal void InitializeFrom( EditorButtonsCollection source )
		{
			this.Clear();

			if ( source == null )
				return;

			for ( int i = 0; i < source.Count; i++ )
			{
				EditorButtonBase original = source[i];
				EditorButtonBase copy = (EditorButtonBase)original.Clone();
				copy.InitializeFrom( original );
				this.Add( copy );
			}
		}

		/// <summary>
		/// Raises <see cref="ItemRemoving"/>.
		/// </summary>
		protected virtual void OnItemRemoving( EditorButtonEventArgs e )
		{
			EditorButtonEventHandler handler = this.ItemRemoving;

			if ( handler != null )
				handler( this, e );
		}

		/// <summary>
		/// Raises <see cref="ItemRemoved"/>.
		/// </summary>
		protected virtual void OnItemRemoved( EditorButtonEventArgs e )
		{
			EditorButtonEventHandler handler = this.ItemRemoved;

			if ( handler != null )
				handler( this, e );
		}

		/// <summary>
		/// Raises <see cref="ItemAdded"/>.
		/// </summary>
		protected virtual void OnItemAdded( EditorButtonEventArgs e )
		{
			EditorButtonEventHandler handler = this.ItemAdded;

			if ( handler != null )
				handler( this, e );
		}

		/// <summary>
		/// Passes a change of a button on to the listeners of the collection.
		/// </summary>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			this.NotifyPropChange( EditorButtonPropertyId.EditorButton, propChange );
		}

		private void OnButtonAdded( EditorButtonBase button )
		{
			button.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			this.OnItemAdded( new EditorButtonEventArgs( button, null ) );
			this.NotifyPropChange( EditorButtonPropertyId.EditorButton );
		}

		#endregion Methods

		#region EditorButtonsCollectionUIAProviderStub

		/// <summary>
		/// The UI Automation provider of the buttons on one side of an editor: a group whose
		/// children are the providers of the buttons.
		/// </summary>
		public class EditorButtonsCollectionUIAProviderStub : EmbeddableEditorBase.EmbeddableEditorUIAProviderStub.EditorChildUIAProviderStub
		{
			/// <summary>
			/// The side of the editor the buttons are on.
			/// </summary>
			public enum ButtonCollection
			{
				/// <summary>The side is not known.</summary>
				Unknown,
				/// <summary>The buttons on the left of the editor.</summary>
				Left,
				/// <summary>The buttons on the right of the editor.</summary>
				Right,
			}

			private readonly ButtonCollection buttonSide;
			private readonly Dictionary<EditorButtonBase, EditorButtonBase.EditorButtonBaseUIAProviderStub> buttonStubs = new Dictionary<EditorButtonBase, EditorButtonBase.EditorButtonBaseUIAProviderStub>();

			/// <summary>
			/// Initializes the provider of one side's buttons.
			/// </summary>
			public EditorButtonsCollectionUIAProviderStub( ButtonCollection buttonSide, EmbeddableEditorBase.EmbeddableEditorUIAProviderStub parent, FragmentRootUIAProviderStub fragmentRoot )
				: base( buttonSide, parent, fragmentRoot )
			{
				this.buttonSide = buttonSide;
			}

			/// <summary>The side of the editor the buttons are on.</summary>
			public ButtonCollection ButtonSide
			{
				get { return this.buttonSide; }
			}

			/// <summary>Returns the provider of the editor.</summary>
			public EmbeddableEditorBase.EmbeddableEditorUIAProviderStub GetEditorStub()
			{
				return this.EditorStub;
			}

			private EditorButtonsCollection Buttons
			{
				get
				{
					EmbeddableEditorButtonBase editor = this.EditorStub != null ? this.EditorStub.Editor as EmbeddableEditorButtonBase : null;

					if ( editor == null )
						return null;

					return this.buttonSide == ButtonCollection.Left ? editor.ButtonsLeftInternal : this.buttonSide == ButtonCollection.Right ? editor.ButtonsRightInternal : null;
				}
			}

			/// <summary>Returns the provider of the button at the index, or null.</summary>
			public EditorButtonBase.EditorButtonBaseUIAProviderStub GetEditorButton( int index )
			{
				EditorButtonsCollection buttons = this.Buttons;

				if ( buttons == null || index < 0 || index >= buttons.Count )
					return null;

				EditorButtonBase button = buttons[index];
				EditorButtonBase.EditorButtonBaseUIAProviderStub stub;

				if ( !this.buttonStubs.TryGetValue( button, out stub ) )
				{
					stub = button.CreateUIAutomationProvider( this, this.FragmentRootStub );
					this.buttonStubs[button] = stub;
				}

				return stub;
			}

			/// <summary>Returns true if there are buttons on this side.</summary>
			public bool HasButtons
			{
				get
				{
					EditorButtonsCollection buttons = this.Buttons;
					return buttons != null && buttons.Count > 0;
				}
			}

			/// <summary>The providers of the buttons, in order.</summary>
			protected override List<FragmentUIAProviderStub> GetOrderedChildStubList()
			{
				List<FragmentUIAProviderStub> list = new List<FragmentUIAProviderStub>();
				EditorButtonsCollection buttons = this.Buttons;

				for ( int i = 0; buttons != null && i < buttons.Count; i++ )
				{
					if ( buttons[i].Visible )
						list.Add( this.GetEditorButton( i ) );
				}

				return list;
			}

			/// <summary>Returns the group control type.</summary>
			public override System.Windows.Automation.ControlType GetControlType()
			{
				return System.Windows.Automation.ControlType.Group;
			}

			/// <summary>Returns true if the editor is enabled.</summary>
			protected override bool GetIsEnabled()
			{
				return this.HasButtons;
			}

			/// <summary>Returns false: the group itself takes no focus.</summary>
			protected override bool GetIsKeyboardFocusable()
			{
				return false;
			}

			/// <summary>Returns the group child type.</summary>
			protected override EmbeddableEditorBase.EmbeddableEditorUIAProviderStub.EditorChildType ChildType
			{
				get { return EmbeddableEditorBase.EmbeddableEditorUIAProviderStub.EditorChildType.ButtonsCollection; }
			}

			/// <summary>Returns the bounds of the buttons of this side.</summary>
			public override Rectangle GetBoundingRectangle()
			{
				Rectangle bounds = Rectangle.Empty;

				foreach ( FragmentUIAProviderStub child in this.GetOrderedChildStubList() )
				{
					Rectangle r = child.GetBoundingRectangle();

					if ( !r.IsEmpty )
						bounds = bounds.IsEmpty ? r : Rectangle.Union( bounds, r );
				}

				return bounds;
			}
		}

		#endregion EditorButtonsCollectionUIAProviderStub
	}
}
