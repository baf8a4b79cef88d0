using System;
using System.Collections.Generic;
using System.ComponentModel;
using Infragistics.Shared;

namespace Infragistics.Win.Misc
{
	#region UltraDesktopAlertButton

	/// <summary>
	/// A button shown in the alert windows of an <see cref="UltraDesktopAlert"/>; clicking it raises
	/// the AlertButtonClicked event.
	/// </summary>
	public class UltraDesktopAlertButton : KeyedSubObjectBase
	{
		#region Private Members

		private DesktopAlertButtonsCollection parentCollection;
		private AppearanceHolder appearanceHolder;
		private bool enabled = true;
		private bool visible = true;
		private string toolTipText = string.Empty;

		#endregion // Private Members

		#region Constructors

		/// <summary>
		/// Creates a button.
		/// </summary>
		public UltraDesktopAlertButton()
		{
		}

		/// <summary>
		/// Creates a button with the key.
		/// </summary>
		public UltraDesktopAlertButton(string key) : base(key)
		{
		}

		#endregion // Constructors

		#region Properties

		/// <summary>
		/// The appearance of the button.
		/// </summary>
		[LocalizedDescription("UltraDesktopAlertButton_P_Appearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase Appearance
		{
			get
			{
				if (this.appearanceHolder == null)
				{
					this.appearanceHolder = new AppearanceHolder();
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.appearanceHolder.Appearance;
			}
			set
			{
				if (this.appearanceHolder == null)
				{
					this.appearanceHolder = new AppearanceHolder();
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				this.appearanceHolder.Appearance = value;
				this.NotifyPropChange(DesktopAlertPropertyIds.Appearance);
			}
		}

		/// <summary>
		/// Returns whether an appearance was created for the button.
		/// </summary>
		[Browsable(false)]
		public bool HasAppearance
		{
			get { return this.appearanceHolder != null && this.appearanceHolder.HasAppearance; }
		}

		/// <summary>
		/// Whether the button can be clicked.
		/// </summary>
		[LocalizedDescription("UltraDesktopAlertButton_P_Enabled")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(true)]
		public bool Enabled
		{
			get { return this.enabled; }
			set
			{
				if (this.enabled == value)
					return;

				this.enabled = value;
				this.NotifyPropChange(DesktopAlertPropertyIds.Enabled);
			}
		}

		/// <summary>
		/// Whether the button is shown.
		/// </summary>
		[LocalizedDescription("UltraDesktopAlertButton_P_Visible")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(true)]
		public bool Visible
		{
			get { return this.visible; }
			set
			{
				if (this.visible == value)
					return;

				this.visible = value;
				this.NotifyPropChange(DesktopAlertPropertyIds.Visible);
			}
		}

		/// <summary>
		/// The tool tip shown over the button.
		/// </summary>
		[LocalizedDescription("UltraDesktopAlertButton_P_ToolTipText")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue("")]
		public string ToolTipText
		{
			get { return this.toolTipText; }
			set
			{
				value = value ?? string.Empty;
				if (this.toolTipText == value)
					return;

				this.toolTipText = value;
				this.NotifyPropChange(DesktopAlertPropertyIds.ToolTipText);
			}
		}

		internal DesktopAlertButtonsCollection ParentCollection
		{
			get { return this.parentCollection; }
		}

		#endregion // Properties

		#region Methods

		internal void InitParentCollection(DesktopAlertButtonsCollection parentCollection)
		{
			this.parentCollection = parentCollection;
		}

		internal void OnRemovedFromCollection()
		{
			this.parentCollection = null;
		}

		/// <summary>
		/// Passes a change of the appearance on to the button's listeners.
		/// </summary>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			this.NotifyPropChange(DesktopAlertPropertyIds.Appearance, propChange);
		}

		/// <summary>
		/// Releases the appearance.
		/// </summary>
		protected override void OnDispose()
		{
			if (this.appearanceHolder != null)
			{
				this.appearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.appearanceHolder.Reset();
				this.appearanceHolder = null;
			}

			base.OnDispose();
		}

		#endregion // Methods
	}

	#endregion // UltraDesktopAlertButton

	#region DesktopAlertButtonsCollectionBase

	/// <summary>
	/// A list of alert buttons, in display order.
	/// </summary>
	public class DesktopAlertButtonsCollectionBase : KeyedSubObjectsCollectionBase
	{
		/// <summary>
		/// Returns the button at the index.
		/// </summary>
		public UltraDesktopAlertButton this[int index]
		{
			get { return (UltraDesktopAlertButton)this.GetItem(index); }
		}

		/// <summary>
		/// Returns the button with the key.
		/// </summary>
		public UltraDesktopAlertButton this[string key]
		{
			get { return (UltraDesktopAlertButton)this.GetItem(key); }
		}

		/// <summary>
		/// Returns false.
		/// </summary>
		public override bool IsReadOnly
		{
			get { return false; }
		}

		/// <summary>
		/// The initial capacity of the list.
		/// </summary>
		protected override int InitialCapacity
		{
			get { return 3; }
		}

		/// <summary>
		/// Adds a button and returns its index.
		/// </summary>
		public virtual int Add(UltraDesktopAlertButton button)
		{
			if (button == null)
				throw new ArgumentNullException("button");

			return this.InternalAdd(button);
		}

		/// <summary>
		/// Removes all the buttons.
		/// </summary>
		public virtual void Clear()
		{
			this.InternalClear();
		}
	}

	#endregion // DesktopAlertButtonsCollectionBase

	#region DesktopAlertButtonsCollection

	/// <summary>
	/// The alert buttons of an <see cref="UltraDesktopAlert"/>.
	/// </summary>
	public class DesktopAlertButtonsCollection : DesktopAlertButtonsCollectionBase
	{
		private UltraDesktopAlert desktopAlert;
		private int collectionVersion;

		internal DesktopAlertButtonsCollection(UltraDesktopAlert desktopAlert)
		{
			this.desktopAlert = desktopAlert;
		}

		internal int Version
		{
			get { return this.collectionVersion; }
		}

		/// <summary>
		/// Adds a button and returns its index.
		/// </summary>
		public override int Add(UltraDesktopAlertButton button)
		{
			int index = base.Add(button);
			button.InitParentCollection(this);
			button.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			this.NotifyPropChange(DesktopAlertPropertyIds.AlertButtonAdded);
			return index;
		}

		/// <summary>
		/// Creates a button with the key, adds it and returns it.
		/// </summary>
		public UltraDesktopAlertButton Add(string key)
		{
			UltraDesktopAlertButton button = new UltraDesktopAlertButton(key);
			this.Add(button);
			return button;
		}

		/// <summary>
		/// Removes the button.
		/// </summary>
		public void Remove(UltraDesktopAlertButton button)
		{
			if (!this.List.Contains(button))
				return;

			button.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			this.InternalRemove(button);
			button.OnRemovedFromCollection();
			this.NotifyPropChange(DesktopAlertPropertyIds.AlertButtonRemoved);
		}

		/// <summary>
		/// Removes all the buttons.
		/// </summary>
		public override void Clear()
		{
			for (int i = 0; i < this.Count; i++)
			{
				this[i].SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this[i].OnRemovedFromCollection();
			}

			base.Clear();
			this.NotifyPropChange(DesktopAlertPropertyIds.AlertButtonsCleared);
		}

		/// <summary>
		/// Marks the visible buttons of the desktop alert for rebuilding.
		/// </summary>
		internal void BumpCollectionVersion()
		{
			this.collectionVersion++;
		}

		/// <summary>
		/// Passes a change of a button on to the desktop alert.
		/// </summary>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			this.NotifyPropChange(propChange.PropId, propChange);
		}
	}

	#endregion // DesktopAlertButtonsCollection

	#region DesktopAlertVisibleButtonsNonModifiableCollection

	/// <summary>
	/// The visible buttons of a desktop alert's <see cref="UltraDesktopAlert.AlertButtons"/>,
	/// rebuilt whenever that collection or a button's visibility changed.
	/// </summary>
	public class DesktopAlertVisibleButtonsNonModifiableCollection : DesktopAlertButtonsCollectionBase
	{
		private UltraDesktopAlert desktopAlert;
		private int verifiedVersion = -1;

		internal DesktopAlertVisibleButtonsNonModifiableCollection(UltraDesktopAlert desktopAlert)
		{
			this.desktopAlert = desktopAlert;
		}

		/// <summary>
		/// Returns true: buttons are added to the desktop alert's AlertButtons.
		/// </summary>
		public override bool IsReadOnly
		{
			get { return true; }
		}

		/// <summary>
		/// The number of visible buttons.
		/// </summary>
		public override int Count
		{
			get
			{
				this.Verify();
				return base.Count;
			}
		}

		/// <summary>
		/// Returns the visible button at the index.
		/// </summary>
		public override object GetItem(int index)
		{
			this.Verify();
			return base.GetItem(index);
		}

		/// <summary>
		/// Not supported: the collection only reflects the desktop alert's buttons.
		/// </summary>
		public override int Add(UltraDesktopAlertButton button)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Not supported: the collection only reflects the desktop alert's buttons.
		/// </summary>
		public override void Clear()
		{
			throw new NotSupportedException();
		}

		private void Verify()
		{
			DesktopAlertButtonsCollection buttons = this.desktopAlert.AlertButtons;
			if (this.verifiedVersion == buttons.Version)
				return;

			this.verifiedVersion = buttons.Version;
			this.InternalClear();
			for (int i = 0; i < buttons.Count; i++)
			{
				if (buttons[i].Visible)
					this.InternalAdd(buttons[i]);
			}
		}
	}

	#endregion // DesktopAlertVisibleButtonsNonModifiableCollection
}
