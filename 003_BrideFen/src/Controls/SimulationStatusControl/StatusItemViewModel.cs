/*
 * Holds one row of the simulation status display: a display name, a status item type and an
 * observable list of StatusVariableViewModel entries that the converters index into.
 * GetDisplayValue formats a variable's value by the item type, or by CustomStatusItemType when a
 * custom key is set. Only for PositionX items does the view model watch the variables'
 * PropertyChanged and raise RadialDiametralChanged when IsDiameter changes. It hooks the variables
 * present at construction, follows collection changes to hook added variables and unhook removed
 * ones, and removes the hooks in Dispose.
 */
namespace BrideFen.Controls.SimulationStatusControl
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Globalization;
    using System.Linq;
    using System.Threading;

    using Common;

    using Converters;

    public class StatusItemViewModel : ViewModelBase
    {
        /// <summary>
        /// Derives the display name from the item type through StatusItemTypeToStringConverter.
        /// </summary>
        public StatusItemViewModel(StatusItemType statusItemType, IEnumerable<StatusVariableViewModel> values)
            : this(GetStatusItemName(statusItemType), statusItemType, values) { }

        public string CustomItemKey { get; } = string.Empty;

        public string DisplayName { get; }

        public StatusItemViewModel(string displayName, StatusItemType statusStatusItemType, IEnumerable<StatusVariableViewModel> values)
        {
            DisplayName = displayName;
            this.StatusItemType = statusStatusItemType;
            // The incoming sequence is materialised into a new collection, but the variable
            // objects in it are the caller's own instances.
            this.values = new ObservableCollection<StatusVariableViewModel>(values.ToList());
            if (this.StatusItemType == StatusItemType.PositionX)
            {
                // Variables already present at construction are hooked here; later additions are
                // hooked through collection changes.
                foreach (var vm in this.values)
                {
                    vm.PropertyChanged += this.OnValuePropertyChanged;
                }

                Values.CollectionChanged += this.OnValuesCollectionChanged;
            }
        }

        /// <summary>
        /// Custom items always carry StatusItemType.Custom. The key set here is what makes
        /// GetDisplayValue switch on CustomStatusItemType; with a null or empty key the item falls
        /// into the Custom case of the first switch and shows ValueText.
        /// </summary>
        public StatusItemViewModel(string displayName, string key, CustomStatusItemType customStatusStatusItemType, IEnumerable<StatusVariableViewModel> values)
            : this(displayName, StatusItemType.Custom, values.ToList())
        {
            this.CustomStatusItemType = customStatusStatusItemType;
            this.CustomItemKey = key;
        }
        
        public StatusItemType StatusItemType { get; }

        public CustomStatusItemType CustomStatusItemType { get; }

        private bool isVisible = true;

        public ObservableCollection<StatusVariableViewModel> Values
        {
            get { return this.values; }
            set { this.SetField(ref this.values, value); }
        }

        private ObservableCollection<StatusVariableViewModel> values;
        public object UpperLimit { get; set; }

        public object LowerLimit { get; set; }

        public bool IsVisible
        {
            get { return this.isVisible; }
            set { this.SetField(ref this.isVisible, value); }
        }

        public int Index { get; set; }

        public event EventHandler RadialDiametralChanged;

        /// <summary>
        /// Resets every variable to zero and empty text. IsInTarget and IsRapid are assigned last
        /// because the Value and ValueText setters overwrite IsInTarget as a side effect.
        /// </summary>
        public void SetDefaultValues()
        {
            foreach (var valueViewModel in this.Values)
            {
                valueViewModel.Value = 0d;
                valueViewModel.ValueText = "";
                valueViewModel.IsInTarget = false;
                valueViewModel.IsRapid = false;
            }
        }

        /// <summary>
        /// valueIndex is zero-based here, because the converters subtract one from their one-based
        /// binding index before calling. The variable's IsDiameter flag is passed on so that
        /// PositionX values can be doubled.
        /// </summary>
        public string GetDisplayValueText(int valueIndex, int fractionDigits)
        {
            var variable = this.values[valueIndex];
            return this.GetDisplayValue(variable.Value, variable.ValueText, fractionDigits, variable.IsDiameter);
        }

        /// <summary>
        /// Formats a standalone value with the same rules, always as a radius, because isDiameter
        /// keeps its default of false.
        /// </summary>
        public string GetDisplayValueText(double value, string valueText, int fractionDigits)
        {
            return this.GetDisplayValue(value, valueText, fractionDigits);
        }

        /// <summary>
        /// Formats a limit value in the culture given by its LCID.
        /// </summary>
        public string GetDisplayValueText(object value, int cultureLcid)
        {
            // CultureInfo.GetCultureInfo throws for an LCID it does not know; a null value yields
            // an empty string.
            return System.Convert.ToString(value, CultureInfo.GetCultureInfo(cultureLcid));
        }

        public string GetDisplayValue(double value, string valueText, int fractionDigits, bool isDiameter = false)
        {
            // Built-in items have no custom key, so they are formatted by StatusItemType; keyed
            // custom items go to the CustomStatusItemType switch below.
            if (string.IsNullOrEmpty(this.CustomItemKey))
            {
                switch (this.StatusItemType)
                {
                    case StatusItemType.PositionX:
                        // A PositionX variable in diameter mode shows twice its stored value: 12.5
                        // with IsDiameter true is formatted as 25 with the requested fraction
                        // digits.
                        return FloatingValueDigitToStringMultiConverter.Convert(isDiameter ? 2 * value : value, fractionDigits, Thread.CurrentThread.CurrentCulture);
                    case StatusItemType.OffsetValue:
                    case StatusItemType.Feedrate:
                    case StatusItemType.PositionY:
                    case StatusItemType.PositionZ:
                    case StatusItemType.PositionU:
                    case StatusItemType.PositionV:
                    case StatusItemType.PositionW:
                    case StatusItemType.EdmWireTilt:
                    case StatusItemType.EdmMaximumAngle:
                        return FloatingValueDigitToStringMultiConverter.Convert(value, fractionDigits, Thread.CurrentThread.CurrentCulture);
                    case StatusItemType.OffsetRegister:
                    case StatusItemType.Power:
                    case StatusItemType.SpindleSpeed:
                    case StatusItemType.OperationProgress:
                        // "F0" rounds to a whole number in the current thread culture and ignores
                        // fractionDigits, so 42.7 shows as "43".
                        return value.ToString("F0");
                    case StatusItemType.Workoffset:
                    case StatusItemType.Coolant:
                    case StatusItemType.OffsetSide:
                    case StatusItemType.Motion:
                    case StatusItemType.Custom:
                        // Text-valued types show ValueText as it is and ignore the numeric value.
                        return valueText;
                    default:
                        // A type not listed in this switch throws NotImplementedException carrying
                        // the type name, so every new StatusItemType needs a case here.
                        throw new NotImplementedException(this.StatusItemType.ToString());
                }
            }

            switch (this.CustomStatusItemType)
            {
                case CustomStatusItemType.DoubleNumber:
                    return FloatingValueDigitToStringMultiConverter.Convert(value, fractionDigits, Thread.CurrentThread.CurrentCulture);
                case CustomStatusItemType.IntNumber:
                    return value.ToString("F0");
                case CustomStatusItemType.PlainText:
                    // Plain text custom items show ValueText.
                    return valueText;
                default:
                    // An unlisted custom type throws in the same way as an unlisted built-in type
                    // above.
                    throw new NotImplementedException(this.CustomStatusItemType.ToString());
            }
        }

        private static string GetStatusItemName(StatusItemType statusItemType)
        {
            return (string)new StatusItemTypeToStringConverter().Convert(statusItemType, null, null, CultureInfo.DefaultThreadCurrentCulture);
        }

        /// <summary>
        /// Runs only for PositionX items. Removed variables are unhooked and added ones are hooked,
        /// so removed variables stop raising RadialDiametralChanged and added ones start.
        /// </summary>
        private void OnValuesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.OldItems != null)
            {
                foreach (StatusVariableViewModel vm in e.OldItems.Cast<StatusVariableViewModel>())
                {
                    vm.PropertyChanged -= this.OnValuePropertyChanged;
                }
            }

            if (e.NewItems == null)
            {
                return;
            }

            foreach (var vm in e.NewItems.Cast<StatusVariableViewModel>())
            {
                vm.PropertyChanged += this.OnValuePropertyChanged;
            }
        }

        /// <summary>
        /// Forwards only IsDiameter changes, with this view model as the sender; other property
        /// changes of a variable are ignored here.
        /// </summary>
        private void OnValuePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(StatusVariableViewModel.IsDiameter))
            {
                this.RadialDiametralChanged?.Invoke(this, e);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Only PositionX items subscribe in the constructor, so only they unhook here; the
            // handlers are removed from the variables currently in Values.
            if (disposing && this.StatusItemType == StatusItemType.PositionX)
            {
                foreach (var vm in this.Values)
                {
                    vm.PropertyChanged -= this.OnValuePropertyChanged;
                }

                this.Values.CollectionChanged -= this.OnValuesCollectionChanged;
            }

            base.Dispose(disposing);
        }
    }
}
