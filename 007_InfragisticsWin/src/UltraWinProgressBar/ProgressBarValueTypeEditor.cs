using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Design = System.Windows.Forms.Design;
using Infragistics.Win.Design;

namespace Infragistics.Win.UltraWinProgressBar
{
	#region ProgressBarValueTypeEditor Class

	/// <summary>
	/// The ProgressBarValueTypeEditor Class.
	/// </summary>
	[ComVisible(false)]
	public class ProgressBarValueTypeEditor : Infragistics.Win.Design.TrackBarEditor
    {
        /// <summary>
        /// Gets a value indicating whether the component supports a picture representation of itself
        /// </summary>
        protected override bool PaintPreviewSupported
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Method that gets called so the trackbar can be initialized
        /// </summary>
        protected override void InitializeTrackBar(System.Windows.Forms.TrackBar trackBar)
        {
            base.InitializeTrackBar(trackBar);

            if (null == Context)
                return;

            // get the associated progress bar info
            //
            IProgressBarInfo info = Context.Instance as IProgressBarInfo;
            if (null == info)
                return;

            // Limits the slider to the bar's own Minimum..Maximum so the value picked at design
            // time stays in range.
            trackBar.SetRange(info.Minimum, info.Maximum);
        }
    
	}//End Class

    #endregion//ProgressBarValueTypeEditor
}
