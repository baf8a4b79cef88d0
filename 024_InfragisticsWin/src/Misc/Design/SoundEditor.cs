using System;
using System.Drawing;
using System.Media;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.Misc.Design
{
	/// <summary>
	/// The dialog of the <see cref="SoundPropertyUITypeEditor"/>: it picks one of the system sounds,
	/// or none, for a notification.
	/// </summary>
	public class SoundEditor : Form
	{
		#region SystemSoundConstants

		/// <summary>
		/// The system sounds, by the names of <see cref="SystemSounds"/>.
		/// </summary>
		public enum SystemSoundConstants
		{
			Asterisk = 0,
			Beep,
			Exclamation,
			Hand,
			Question
		}

		#endregion // SystemSoundConstants

		private ComboBox soundList;
		private object value;

		/// <summary>
		/// Creates the dialog with the current sound selected.
		/// </summary>
		public SoundEditor(object value)
		{
			this.value = value;

			this.Text = SR.GetString("SoundEditor_Caption");
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MinimizeBox = false;
			this.MaximizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ClientSize = new Size(260, 80);

			this.soundList = new ComboBox();
			this.soundList.DropDownStyle = ComboBoxStyle.DropDownList;
			this.soundList.SetBounds(10, 10, 240, 21);
			this.soundList.Items.Add(SR.GetString("SoundEditor_None"));
			foreach (SystemSoundConstants constant in Enum.GetValues(typeof(SystemSoundConstants)))
				this.soundList.Items.Add(constant);

			SystemSound sound = value as SystemSound;
			this.soundList.SelectedIndex = sound != null ? (int)ToSystemSoundConstant(sound) + 1 : 0;

			Button ok = new Button();
			ok.Text = SR.GetString("SoundEditor_OK");
			ok.DialogResult = DialogResult.OK;
			ok.SetBounds(94, 45, 75, 23);

			Button cancel = new Button();
			cancel.Text = SR.GetString("SoundEditor_Cancel");
			cancel.DialogResult = DialogResult.Cancel;
			cancel.SetBounds(175, 45, 75, 23);

			this.Controls.AddRange(new Control[] { this.soundList, ok, cancel });
			this.AcceptButton = ok;
			this.CancelButton = cancel;
		}

		/// <summary>
		/// The chosen sound: a <see cref="SystemSound"/>, or null for none.
		/// </summary>
		public object Value
		{
			get
			{
				if (this.DialogResult == DialogResult.OK)
				{
					int index = this.soundList.SelectedIndex;
					this.value = index > 0 ? ToSystemSound((SystemSoundConstants)(index - 1)) : null;
				}

				return this.value;
			}
		}

		/// <summary>
		/// Returns the system sound of the constant.
		/// </summary>
		public static SystemSound ToSystemSound(SystemSoundConstants constant)
		{
			switch (constant)
			{
				case SystemSoundConstants.Beep:
					return SystemSounds.Beep;
				case SystemSoundConstants.Exclamation:
					return SystemSounds.Exclamation;
				case SystemSoundConstants.Hand:
					return SystemSounds.Hand;
				case SystemSoundConstants.Question:
					return SystemSounds.Question;
				default:
					return SystemSounds.Asterisk;
			}
		}

		/// <summary>
		/// Returns the constant of the system sound.
		/// </summary>
		public static SystemSoundConstants ToSystemSoundConstant(SystemSound sound)
		{
			if (sound == SystemSounds.Beep)
				return SystemSoundConstants.Beep;
			if (sound == SystemSounds.Exclamation)
				return SystemSoundConstants.Exclamation;
			if (sound == SystemSounds.Hand)
				return SystemSoundConstants.Hand;
			if (sound == SystemSounds.Question)
				return SystemSoundConstants.Question;

			return SystemSoundConstants.Asterisk;
		}
	}
}
