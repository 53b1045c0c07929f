/*
 * Attaches to a Xamarin.Forms Entry and reacts to each text change. On every change it parses the
 * typed text as a number, checks it against Minimum and Maximum, and colours the text red when the
 * check fails. It then writes the number and its valid flag into the shared
 * CalculationTabbedPage.Userdata. OnAttachedTo subscribes the handler and OnDetachingFrom removes
 * it, so the behavior acts only while attached. BindableTextChanged does the parsing and the range
 * check, then hands off to SetInput, which picks the target field by ValidatorName and converts
 * the value first when the imperial input setting is on. The range check runs on the value as
 * typed, before any conversion.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

using RalneTix.Model;
using RalneTix.Views;

using Plugin.Settings;
using Plugin.Settings.Abstractions;

namespace RalneTix.Behaviors
{
    /// <summary>
    /// Validate a numeric user input against its range and store it for the calculation
    /// </summary>
    public class NumberValidatorBehavior : Behavior<Entry>
    {
		/// <summary>
		/// Used for every conversion in SetInput, but only when the imperial input setting is on.
		/// </summary>
		readonly ImperialConverter converter = new ImperialConverter();
        /// <summary>
        /// Read-only bindable property: outside code can read or bind IsValid, but only this class
        /// can set it, through the private key. It stays false until the first text change.
        /// </summary>
        private static readonly BindablePropertyKey IsValidPropertyKey = BindableProperty.CreateReadOnly("IsValid", typeof(bool), typeof(NumberValidatorBehavior), false);
        public static readonly BindableProperty IsValidProperty = IsValidPropertyKey.BindableProperty;

        /// <summary>
        /// Lower bound, inclusive. With both bounds left at their default of 0.0, only the value 0
        /// passes the range check.
        /// </summary>
        public static readonly BindableProperty MinimumProperty =
            BindableProperty.Create("Minimum", typeof(double), typeof(NumberValidatorBehavior), 0.0d);

        public static readonly BindableProperty MaximumProperty =
            BindableProperty.Create("Maximum", typeof(double), typeof(NumberValidatorBehavior), 0.0d);

        /// <summary>
        /// Two-way bindable name behind both ValidatorName and Name; SetInput uses it to choose
        /// which Userdata field receives the value.
        /// </summary>
        public static readonly BindableProperty NameProperty =
            BindableProperty.Create("Name", typeof(string), typeof(NumberValidatorBehavior), string.Empty, BindingMode.TwoWay);

        public bool IsValid {
            get => (bool)GetValue(IsValidProperty);
            private set => SetValue(IsValidPropertyKey, value);
        }

        public double Minimum {
            get => (double)GetValue(MinimumProperty);
            set => SetValue(MinimumProperty, value);
        }

        public double Maximum {
            get => (double)GetValue(MaximumProperty);
            set => SetValue(MaximumProperty, value);
        }

        /// <summary>
        /// Reads and writes the same NameProperty as Name, so setting either one changes both.
        /// </summary>
        public string ValidatorName {
            get => (string)GetValue(NameProperty);
            set => SetValue(NameProperty, value);
        }

        public string Name {
            get => (string)GetValue(NameProperty);
            set => SetValue(NameProperty, value);
        }

        protected override void OnAttachedTo(Entry bindable)
        {
            bindable.TextChanged += BindableTextChanged;
        }

        /// <summary>
        /// Runs on every keystroke and on every programmatic text change, so each edit replaces the
        /// stored value and valid flag for this field.
        /// </summary>
        private void BindableTextChanged(object sender, TextChangedEventArgs e)
        {
            // Commas become dots so that both decimal separators parse alike under the invariant
            // culture: "12,5" becomes "12.5" and parses to 12.5.
            string newString = e.NewTextValue.Replace(',', '.');

            if (sender is Entry entry)
            {
                // Counts decimal points as the number of pieces after splitting on dots, minus
                // one: "1.2.3" splits into three pieces, giving 2.
                int numberPoints = newString.Split('.').Length - 1;

                //validate input
                // When parsing fails, doubleValue holds 0, and that 0 is what SetInput stores next
                // to a false valid flag.
                IsValid = double.TryParse(newString, NumberStyles.Any, CultureInfo.InvariantCulture, out double doubleValue);

                // With more than one point, the edit is undone by restoring the previous text, or
                // empty text when there was none. Setting Text raises TextChanged again, so the
                // handler reruns on the restored text. The early return skips colouring and
                // storing for the rejected edit.
                if (numberPoints > 1)
                {
                    entry.Text = e.OldTextValue ?? string.Empty;
                    return;
                }
                else
                {
                    // Both bounds are inclusive: with Minimum 0 and Maximum 100, 100 passes and
                    // 100.5 fails. A value that did not parse stays invalid and is not
                    // range-checked.
                    if (IsValid)
                        IsValid = doubleValue > Maximum || doubleValue < Minimum ? false : true;
                }
                // Red text is the only visible sign of an invalid value; the value is still stored
                // below, with its flag set to false.
                entry.TextColor = IsValid ? Color.Default : Color.Red;

                //set userdefined input
                SetInput(doubleValue, IsValid);
            }
        }
        /// <summary>
        /// Unsubscribes, so the Entry's later text changes no longer reach the handler or update
        /// Userdata.
        /// </summary>
        protected override void OnDetachingFrom(Entry bindable)
        {
            bindable.TextChanged -= BindableTextChanged;
        }

        /// <summary>
        /// Stores the value and the valid flag into the Userdata field that matches ValidatorName.
        /// Matching is case-sensitive, and a name that matches none of the ten checks stores
        /// nothing.
        /// </summary>
        void SetInput(double input, bool validState)
        {
            // When the saved imperial-input preference is on (false if it was never saved), each
            // value is converted before it is stored. Otherwise it is stored as typed.
            if (CrossSettings.Current.GetValueOrDefault(App.UserPrefSwitchUserinput, false))
            {
                if (ValidatorName.Equals("ValidatorShotweight"))
                {
                    // In this branch, the shot weight goes through ToGram, temperatures through
                    // ToCelsius, the projected area through ToSquareCentimeter, and every other
                    // field through ToMilimeterDouble.
                    CalculationTabbedPage.Userdata.ShotWeight = converter.ToGram(input);
                    CalculationTabbedPage.Userdata.ShotWeightValid = validState;
                }
                if (ValidatorName.Equals("ValidatorProjectedArea"))
                {
                    CalculationTabbedPage.Userdata.ProjectedArea = converter.ToSquareCentimeter(input);
                    CalculationTabbedPage.Userdata.ProjectedAreaValid = validState;
                }
                if (ValidatorName.Equals("ValidatorFlowLengthWall"))
                {
                    CalculationTabbedPage.Userdata.FlowLengthBottomAndWall = converter.ToMilimeterDouble(input);
                    CalculationTabbedPage.Userdata.FlowLengthBottomAndWallValid = validState;
                }
                if (ValidatorName.Equals("ValidatorFlowLengthBottom"))
                {
                    CalculationTabbedPage.Userdata.FlowLengthBottom= converter.ToMilimeterDouble(input);
                    CalculationTabbedPage.Userdata.FlowLengthBottomValid = validState;
                }
                if (ValidatorName.Equals("ValidatorWallThicknessAverage"))
                {
                    CalculationTabbedPage.Userdata.WallthicknessAverage = converter.ToMilimeterDouble(input);
                    CalculationTabbedPage.Userdata.WallthicknessAverageValid = validState;
                }
                if (ValidatorName.Equals("ValidatorWallThicknessMaximum"))
                {
                    CalculationTabbedPage.Userdata.WallthicknessMaximum = converter.ToMilimeterDouble(input);
                    CalculationTabbedPage.Userdata.WallthicknessMaximumValid = validState;
                }
                if (ValidatorName.Equals("ValidatorScrewDiameter"))
                {
                    CalculationTabbedPage.Userdata.ScrewDiameter = converter.ToMilimeterDouble(input);
                    CalculationTabbedPage.Userdata.ScrewDiameterValid = validState;
                }
                if (ValidatorName.Equals("ValidatorMeltTemperature"))
                {
                    CalculationTabbedPage.Userdata.MeltTemperature = converter.ToCelsius(input);
                    CalculationTabbedPage.Userdata.MeltTemperatureValid= validState;
                }
                if (ValidatorName.Equals("ValidatorMouldTemperature"))
                {
                    CalculationTabbedPage.Userdata.MouldTemperature = converter.ToCelsius(input);
                    CalculationTabbedPage.Userdata.MouldTemperatureValid = validState;
                }
                if (ValidatorName.Equals("ValidatorDeMouldTemperature"))
                {
                    CalculationTabbedPage.Userdata.DeMouldingTemperature = converter.ToCelsius(input);
                    CalculationTabbedPage.Userdata.DeMouldingTemperatureValid = validState;
                }
            }
            else
            {
                // Metric branch: the same ten names map to the same fields, and each value is
                // stored unchanged.
                if (ValidatorName.Equals("ValidatorShotweight"))
                {
                    CalculationTabbedPage.Userdata.ShotWeight = input;
                    CalculationTabbedPage.Userdata.ShotWeightValid = validState;
                }
                if (ValidatorName.Equals("ValidatorProjectedArea"))
                {
                    CalculationTabbedPage.Userdata.ProjectedArea = input;
                    CalculationTabbedPage.Userdata.ProjectedAreaValid = validState;
                }
                if (ValidatorName.Equals("ValidatorFlowLengthWall"))
                {
                    CalculationTabbedPage.Userdata.FlowLengthBottomAndWall = input;
                    CalculationTabbedPage.Userdata.FlowLengthBottomAndWallValid = validState;
                }
                if (ValidatorName.Equals("ValidatorFlowLengthBottom"))
                {
                    CalculationTabbedPage.Userdata.FlowLengthBottom = input;
                    CalculationTabbedPage.Userdata.FlowLengthBottomValid = validState;
                }
                if (ValidatorName.Equals("ValidatorWallThicknessAverage"))
                {
                    CalculationTabbedPage.Userdata.WallthicknessAverage = input;
                    CalculationTabbedPage.Userdata.WallthicknessAverageValid = validState;
                }
                if (ValidatorName.Equals("ValidatorWallThicknessMaximum"))
                {
                    CalculationTabbedPage.Userdata.WallthicknessMaximum = input;
                    CalculationTabbedPage.Userdata.WallthicknessMaximumValid = validState;
                }
                if (ValidatorName.Equals("ValidatorScrewDiameter"))
                {
                    CalculationTabbedPage.Userdata.ScrewDiameter = input;
                    CalculationTabbedPage.Userdata.ScrewDiameterValid = validState;
                }
                if (ValidatorName.Equals("ValidatorMeltTemperature"))
                {
                    CalculationTabbedPage.Userdata.MeltTemperature = input;
                    CalculationTabbedPage.Userdata.MeltTemperatureValid = validState;
                }
                if (ValidatorName.Equals("ValidatorMouldTemperature"))
                {
                    CalculationTabbedPage.Userdata.MouldTemperature = input;
                    CalculationTabbedPage.Userdata.MouldTemperatureValid = validState;
                }
                if (ValidatorName.Equals("ValidatorDeMouldTemperature"))
                {
                    CalculationTabbedPage.Userdata.DeMouldingTemperature = input;
                    CalculationTabbedPage.Userdata.DeMouldingTemperatureValid = validState;
                }
            }
        }
    }
}
