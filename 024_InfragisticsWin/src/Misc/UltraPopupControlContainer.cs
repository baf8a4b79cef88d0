using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// A component that shows a control of the form, its <see cref="PopupControl"/>, as a drop down
	/// which closes when the user clicks elsewhere.
	/// </summary>
	[ToolboxItem(true)]
	[DefaultEvent("Opening")]
	public class UltraPopupControlContainer : Component, IPopupItem
	{
		#region Private Members

		private Control popupControl;
		private Control sourceControl;
		private Control dropDownOwner;
		private DropDownResizeHandleStyle dropDownResizeHandleStyle = DropDownResizeHandleStyle.Default;
		private bool isDisplayed;

		private static readonly object EventOpening = new object();
		private static readonly object EventOpened = new object();
		private static readonly object EventClosed = new object();

		#endregion // Private Members

		#region Constructors

		/// <summary>
		/// Creates a popup control container.
		/// </summary>
		public UltraPopupControlContainer()
		{
		}

		/// <summary>
		/// Creates a popup control container and adds it to the given container.
		/// </summary>
		public UltraPopupControlContainer(IContainer container) : this()
		{
			if (container != null)
				container.Add(this);
		}

		#endregion // Constructors

		#region Properties

		/// <summary>
		/// Gets or sets the control shown in the popup.
		/// </summary>
		[LocalizedDescription("LD_UltraPopupControlContainer_P_PopupControl")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(null)]
		public Control PopupControl
		{
			get { return this.popupControl; }
			set
			{
				if (this.popupControl == value)
					return;

				if (this.isDisplayed)
					this.Close();

				this.popupControl = value;

				// The control is shown in the drop down only, which hides it again when it closes.
				if (value != null && !this.DesignMode)
					value.Visible = false;
			}
		}

		/// <summary>
		/// Gets or sets the style of the handle that resizes the drop down.
		/// </summary>
		[LocalizedDescription("LD_UltraPopupControlContainer_P_DropDownResizeHandleStyle")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(DropDownResizeHandleStyle.Default)]
		public DropDownResizeHandleStyle DropDownResizeHandleStyle
		{
			get { return this.dropDownResizeHandleStyle; }
			set { this.dropDownResizeHandleStyle = value; }
		}

		/// <summary>
		/// Returns whether the popup is shown.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsDisplayed
		{
			get { return this.isDisplayed; }
		}

		/// <summary>
		/// Returns the control the popup was last shown for, if any.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Control SourceControl
		{
			get { return this.sourceControl; }
		}

		#endregion // Properties

		#region Events

		/// <summary>
		/// Raised before the popup is shown; cancelling it keeps the popup closed.
		/// </summary>
		public event CancelEventHandler Opening
		{
			add { this.Events.AddHandler(EventOpening, value); }
			remove { this.Events.RemoveHandler(EventOpening, value); }
		}

		/// <summary>
		/// Raised after the popup is shown.
		/// </summary>
		public event EventHandler Opened
		{
			add { this.Events.AddHandler(EventOpened, value); }
			remove { this.Events.RemoveHandler(EventOpened, value); }
		}

		/// <summary>
		/// Raised after the popup is closed.
		/// </summary>
		public event EventHandler Closed
		{
			add { this.Events.AddHandler(EventClosed, value); }
			remove { this.Events.RemoveHandler(EventClosed, value); }
		}

		/// <summary>
		/// Raises the <see cref="Opening"/> event.
		/// </summary>
		protected virtual void OnOpening(CancelEventArgs e)
		{
			CancelEventHandler handler = (CancelEventHandler)this.Events[EventOpening];
			if (handler != null)
				handler(this, e);
		}

		/// <summary>
		/// Raises the <see cref="Opened"/> event.
		/// </summary>
		protected virtual void OnOpened(EventArgs e)
		{
			EventHandler handler = (EventHandler)this.Events[EventOpened];
			if (handler != null)
				handler(this, e);
		}

		/// <summary>
		/// Raises the <see cref="Closed"/> event.
		/// </summary>
		protected virtual void OnClosed(EventArgs e)
		{
			EventHandler handler = (EventHandler)this.Events[EventClosed];
			if (handler != null)
				handler(this, e);
		}

		#endregion // Events

		#region Show / Close

		/// <summary>
		/// Shows the popup at the mouse position.
		/// </summary>
		public void Show()
		{
			PopupInfo info = new PopupInfo();
			info.PreferredLocation = Cursor.Position;
			this.Show(info);
		}

		/// <summary>
		/// Shows the popup where the given info places it: at its preferred location, or beside its
		/// exclusion rectangle.
		/// </summary>
		public void Show(PopupInfo info)
		{
			if (this.popupControl == null || this.isDisplayed)
				return;

			CancelEventArgs e = new CancelEventArgs();
			this.OnOpening(e);
			if (e.Cancel)
				return;

			Control owner = info.Owner;
			if (owner == null)
				owner = info.SourceControl;
			if (owner == null)
				owner = Form.ActiveForm;
			if (owner == null)
				owner = this.popupControl;

			this.sourceControl = info.SourceControl;
			this.dropDownOwner = owner;
			this.isDisplayed = true;

			DropDownManager.DropDown(owner, this.popupControl, null, new EventHandler(this.OnCloseUp),
				info.ExclusionRect, this.popupControl.Size, info.PreferredLocation, info.AlignRight,
				true, true, false, info.Position);

			this.OnOpened(EventArgs.Empty);
		}

		/// <summary>
		/// Closes the popup if it is shown.
		/// </summary>
		public void Close()
		{
			if (!this.isDisplayed || this.popupControl == null)
				return;

			DropDownManager.CloseDropDown(this.dropDownOwner);

			// The manager calls OnCloseUp; if it didn't know the drop down, close it here.
			if (this.isDisplayed)
				this.OnCloseUp(this, EventArgs.Empty);
		}

		private void OnCloseUp(object sender, EventArgs e)
		{
			if (!this.isDisplayed)
				return;

			this.isDisplayed = false;
			this.OnClosed(EventArgs.Empty);
		}

		#endregion // Show / Close

		#region Dispose

		/// <summary>
		/// Closes the popup and releases the component.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
				this.Close();

			base.Dispose(disposing);
		}

		#endregion // Dispose
	}
}
