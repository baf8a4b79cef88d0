/*
 * Holds two selected features that the measurement list shows as one pair, with each feature's
 * transformation, center and type read once when the pair is built.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using BrateTor.SimNCApiBasics;
using MatingLib;

namespace ALDATO.Document_Panels.Measurement
{
    public class FeaturePair : INotifyPropertyChanged
    {
        public FeaturePair(Feature f1, Feature f2)
        {
            F1 = f1;
            F2 = f2;
            Transformation1 = f1.Transformation;
            Transformation2 = f2.Transformation;
            // Centers come from GetCenter, so an unsupported feature type yields the origin.
            Center1 = f1.GetCenter();
            Center2 = f2.GetCenter();
            FeatureType1 = f1.Type;
            FeatureType2 = f2.Type;
        }

        /// <summary>
        /// M_Base matches pairs by F1 and F2 in either order, so a pair built as (A, B) also serves
        /// a later selection of B then A.
        /// </summary>
        public Feature F1 { get; }
        public Feature F2 { get; }
        public STransformation3 Transformation1 { get; }
        public STransformation3 Transformation2 { get; }
        public SPoint3 Center1 { get; }
        public SPoint3 Center2 { get; }
        public FeatureType FeatureType1 { get; }
        public FeatureType FeatureType2 { get; }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string? propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
