/*
 * Shows a plane's origin and two axis vectors in nine text editors and returns the user's edits as
 * SVector3 values. SetData fills the editors, and each getter builds a new vector from the current
 * editor contents every time it is read.
 */
using System;
using System.Windows.Forms;
using BrateTor.SimNCApiBasics;

namespace ALDATO.Dialogs
{
    public partial class WireEDMKinematics : Form
    {
        public WireEDMKinematics()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Puts each component of the three vectors into its own editor, which the matching getter
        /// below reads back.
        /// </summary>
        internal void SetData(BrateTor.SimNCApiBasics.SVector3 origin, BrateTor.SimNCApiBasics.SVector3 xAxis, BrateTor.SimNCApiBasics.SVector3 yAxis)
        {

            this.teOriginX.Value = origin.X;
            this.teOriginY.Value = origin.Y;
            this.teOriginZ.Value = origin.Z;

            this.teXAxisX.Value = xAxis.X;
            this.teXAxisY.Value = xAxis.Y;
            this.teXAxisZ.Value = xAxis.Z;

            this.teYAxisX.Value = yAxis.X;
            this.teYAxisY.Value = yAxis.Y;
            this.teYAxisZ.Value = yAxis.Z;
        }

        public SVector3 PlaneOrigin
        {
            get
            {
                return new SVector3(Convert.ToDouble(this.teOriginX.Value), Convert.ToDouble(this.teOriginY.Value), Convert.ToDouble(this.teOriginZ.Value));

            }
        }

        public SVector3 XAxis
        {
            get
            {
                return new SVector3(Convert.ToDouble(this.teXAxisX.Value), Convert.ToDouble(this.teXAxisY.Value), Convert.ToDouble(this.teXAxisZ.Value));

            }
        }

        public SVector3 YAxis
        {
            get
            {
                return new SVector3(Convert.ToDouble(this.teYAxisX.Value), Convert.ToDouble(this.teYAxisY.Value), Convert.ToDouble(this.teYAxisZ.Value));

            }
        }

    }
}
