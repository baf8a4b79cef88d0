using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// The picker of the customize dialog that lists the images of the toolbars manager's image
	/// list (small or large) for the selected tool. Picking one sets <see cref="SelectedImage"/>,
	/// the image list index that the tool's appearance takes, and raises <see cref="OnImageSelected"/>.
	/// </summary>
	[System.ComponentModel.ToolboxItem(false)]
	public class ImageSelectionControl : UserControl
	{
		/// <summary>
		/// The handler of the <see cref="OnImageSelected"/> event.
		/// </summary>
		public delegate void OnImageSelectedEventHandler(object sender, EventArgs e);

		/// <summary>
		/// Raised when the user picks an image.
		/// </summary>
		public event OnImageSelectedEventHandler OnImageSelected;

		private ListView listView;
		private PictureBox preview;
		private UltraToolbarsManager toolbarsManager;
		private ImageList imageList;
		private bool isSmall = true;
		private object selectedImage;
		private bool initializing;

		/// <summary>
		/// Creates the control.
		/// </summary>
		public ImageSelectionControl()
		{
			this.preview = new PictureBox();
			this.preview.Dock = DockStyle.Right;
			this.preview.Width = 40;
			this.preview.SizeMode = PictureBoxSizeMode.CenterImage;
			this.preview.Visible = false;

			this.listView = new ListView();
			this.listView.Dock = DockStyle.Fill;
			this.listView.MultiSelect = false;
			this.listView.HideSelection = false;
			this.listView.SelectedIndexChanged += new EventHandler(this.OnListViewSelectedIndexChanged);

			this.Controls.Add(this.listView);
			this.Controls.Add(this.preview);
		}

		/// <summary>
		/// Returns or sets whether the selected image is also shown beside the list.
		/// </summary>
		public bool ShowPreview
		{
			get { return this.preview.Visible; }
			set { this.preview.Visible = value; }
		}

		/// <summary>
		/// Returns the image picked: an index into the image list, or the image the control was initialized with.
		/// </summary>
		public object SelectedImage
		{
			get { return this.selectedImage; }
		}

		/// <summary>
		/// Fills the list with the images of the image list and selects the current image.
		/// </summary>
		public void Initialize(UltraToolbarsManager toolbarsManager, ImageList imageList, bool isSmall, object currentImage)
		{
			this.toolbarsManager = toolbarsManager;
			this.imageList = imageList;
			this.isSmall = isSmall;
			this.selectedImage = currentImage;

			this.initializing = true;
			try
			{
				this.listView.BeginUpdate();
				this.listView.Items.Clear();
				this.listView.View = isSmall ? View.SmallIcon : View.LargeIcon;
				this.listView.SmallImageList = isSmall ? imageList : null;
				this.listView.LargeImageList = isSmall ? null : imageList;

				int count = null != imageList ? imageList.Images.Count : 0;

				for (int i = 0; i < count; i++)
				{
					ListViewItem item = new ListViewItem(string.Empty, i);
					this.listView.Items.Add(item);

					if (currentImage is int && (int)currentImage == i)
						item.Selected = true;
				}

				this.listView.EndUpdate();
			}
			finally
			{
				this.initializing = false;
			}

			this.UpdatePreview();
		}

		private void OnListViewSelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.initializing || this.listView.SelectedIndices.Count == 0)
				return;

			this.selectedImage = this.listView.SelectedIndices[0];
			this.UpdatePreview();

			if (null != this.OnImageSelected)
				this.OnImageSelected(this, EventArgs.Empty);
		}

		private void UpdatePreview()
		{
			Image image = this.selectedImage as Image;

			if (null == image && this.selectedImage is int && null != this.imageList &&
				(int)this.selectedImage >= 0 && (int)this.selectedImage < this.imageList.Images.Count)
				image = this.imageList.Images[(int)this.selectedImage];

			this.preview.Image = image;
		}
	}
}
