/*
 * Holds one displayed status value together with its text, icon and diameter and rapid flags.
 * Assigning Value or ValueText also rewrites IsInTarget from the result of SetField, so a caller
 * who wants a particular in-target state must set IsInTarget after those properties.
 */
namespace BrideFen.Controls.SimulationStatusControl
{
    using System.Windows.Media;

    using BrideFen.Common;

    public class StatusVariableViewModel : ViewModelBase
    {
        private double value;
        private string valueText;
        private bool isInTarget;
        private Brush iconBrush;
        private string iconText;
        private bool isDiameter;
        private bool isRapid;

        public StatusVariableViewModel()
            : this(0d) { }

        public StatusVariableViewModel(string valueText)
            : this(0d)
        {
            // The ValueText setter replaces the IsInTarget value that this(0d) left behind.
            this.ValueText = valueText;
        }

        public StatusVariableViewModel(double value)
            : this(value, true) { }

        public StatusVariableViewModel(double value, bool isInTarget)
        {
            // The order matters: the Value setter writes IsInTarget, so the isInTarget argument is
            // assigned afterwards to take precedence.
            Value = value;
            IsInTarget = isInTarget;
        }

        public double Value
        {
            get { return value; }
            // IsInTarget is set to the negation of SetField's bool result, the same as in the
            // ValueText setter below.
            set { IsInTarget = !SetField(ref this.value, value); }
        }

        public string ValueText
        {
            get { return this.valueText; }
            set { IsInTarget = !SetField(ref this.valueText, value); }
        }

        public bool IsInTarget
        {
            get { return isInTarget; }
            set { SetField(ref this.isInTarget, value); }
        }

        public Brush IconBrush
        {
            get { return iconBrush; }
            set { SetField(ref this.iconBrush, value); }
        }

        public string IconText
        {
            get { return iconText; }
            set { SetField(ref this.iconText, value); }
        }

        public bool IsDiameter
        {
            get { return isDiameter; }
            set { SetField(ref this.isDiameter, value); }
        }

        public bool IsRapid
        {
            get { return this.isRapid; }
            set { SetField(ref this.isRapid, value); }
        }
    }
}
