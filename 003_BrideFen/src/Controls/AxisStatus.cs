/*
 * Draws an axis position on a canvas, adding a rotation mode and optional limit readouts to the
 * drive status display. OnApplyTemplate looks up three named template parts, and any of them may
 * be absent. UpdateTextDigits refreshes the bindings only on the parts that were found.
 * ComputeCanvasPosition uses the base mapping unless the axis is a rotation axis without limits;
 * in that case the value is first wrapped into one turn and then scaled.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace BrideFen.Controls
{
    [TemplatePart(Name = "Part_Canvas", Type = typeof(Canvas))]
    [TemplatePart(Name = "Part_CurrentValueTextBlock", Type = typeof(TextBlock))]
    [TemplatePart(Name = "Part_LimitDisplay", Type = typeof(LimitDisplay))]
    public class AxisStatus : DriveStatus
    {
        private TextBlock currentValueTextBlock;
        private LimitDisplay limitDisplay;
        
        /// <summary>
        /// Both flags default to false, so a plain instance always takes the base position mapping.
        /// </summary>
        public static DependencyProperty HasLimitsProperty = DependencyProperty.Register("HasLimits", typeof(bool), typeof(AxisStatus));
		public static DependencyProperty IsRotationAxisProperty = DependencyProperty.Register("IsRotationAxis", typeof(bool), typeof(AxisStatus));
        
        public bool HasLimits
        {
            get { return (bool)GetValue(HasLimitsProperty); }
            set { SetValue(HasLimitsProperty, value); }
        }

        public bool IsRotationAxis
        {
            get { return (bool)GetValue(IsRotationAxisProperty); }
            set { SetValue(IsRotationAxisProperty, value); }
        }

        public AxisStatus()
        {
            DefaultStyleKey = typeof(AxisStatus);

            // Positioning runs again once the control is loaded, after OnApplyTemplate has already
            // filled the part fields.
            Loaded += (a, b) => { SetCurrentValuePosEllipse(); };
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // canvas is declared in DriveStatus and is filled here from this control's template.
            canvas = Template.FindName("Part_Canvas", this) as Canvas;
            currentValueTextBlock = Template.FindName("Part_CurrentValueTextBlock", this) as TextBlock;
            limitDisplay = Template.FindName("Part_LimitDisplay", this) as LimitDisplay;
        }

        protected override double ComputeCanvasPosition(double canvasLength, double machineValue)
        {
            if (!IsRotationAxis || HasLimits)
                return base.ComputeCanvasPosition(canvasLength, machineValue);

            // Rotation axis without limits: wrap the value into 0..360

            var machineValuePositive = machineValue >= 0;
            // Counts whole turns toward zero because the int cast truncates: 725 gives 2, and -400
            // gives 1.
            var numberOf360 = Math.Abs((int)(machineValue / 360));

            var correctedMachineValue = machineValue;
            if (numberOf360 > 0)
            {
                correctedMachineValue = machineValuePositive
                                            ? machineValue - numberOf360 * 360
                                            : machineValue + numberOf360 * 360;
            }

            // Shifts a negative remainder up into the turn: -30 becomes 330, and -400 first
            // becomes -40 and then 320.
            if (!machineValuePositive)
                correctedMachineValue = 360 + correctedMachineValue;

            // Scales degrees to the canvas length: 5 degrees on a 720-wide canvas gives 10.
            return correctedMachineValue * (canvasLength / 360);
        }
        
        protected override void UpdateTextDigits()
        {
            if (currentValueTextBlock != null)
				UpdateBindingTarget(currentValueTextBlock, TextBlock.TextProperty);

            if (limitDisplay == null)
                return;

            UpdateBindingTarget(limitDisplay, LimitDisplay.MinTextProperty);
            UpdateBindingTarget(limitDisplay, LimitDisplay.MaxTextProperty);
        }
    }
}
