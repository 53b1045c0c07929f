/*
 * Lets the user pick a calculation and a moulding part shape, then shows only the input rows that
 * calculation needs and sets the allowed wall-thickness range for the chosen shape and unit
 * system. Selections are written to the shared CalculationTabbedPage.Userdata object, so the
 * calculation picker and the part radio buttons read each other's state. Under Shear_Stress, the
 * stored part decides which flow-length rows show, and two calculations replace the part's
 * thickness range with a wider generic one. The unit system comes from the
 * App.UserPrefSwitchUserinput setting, read through CrossSettings on every range change, with
 * false meaning metric millimetres. Entry-completed handlers move focus and scrolling from field
 * to field on platforms other than Android, info buttons open a help page, and the toolbar reset
 * restores the first choices.
 */
using System;
using System.Collections.Generic;
using RalneTix.Model;
using RalneTix.Resx;
using Plugin.Settings;
using Xamarin.Forms;

namespace RalneTix.Views
{
    public partial class UserinputSelectCalcPage : ContentPage
    {
        /// <summary>
        /// Builds a header and help text for whichever info button raised the event and pushes an
        /// InfoUserinputPage bound to it. The sender is matched by reference against each button
        /// field in turn. The header is the field's localized name, a space, then
        /// AppResources.UserinputInfo, so the shot weight button yields the ShotWeight text
        /// followed by that suffix.
        /// </summary>
        public async void OnInfoClicked(Object sender, EventArgs args)
        {
            Model.InfoData infoData = new Model.InfoData();
            Button senderButton = sender as Button;

            if (senderButton == btShotweight)
            {
                infoData.InfoHeaderTxt = AppResources.ShotWeight + " " + AppResources.UserinputInfo;
                infoData.InfoTxt = AppResources.ShotWeightInfoTXT;
            }
            else if (senderButton == btProjectedArea)
            {
                infoData.InfoHeaderTxt = AppResources.ProjectedArea + " " + AppResources.UserinputInfo;
                infoData.InfoTxt = AppResources.ProjectedAreaInfoTXT;
            }
            else if (senderButton == btFlowLengthWall)
            {
                infoData.InfoHeaderTxt = AppResources.FlowLengthBottomWall + " " + AppResources.UserinputInfo;
                infoData.InfoTxt = AppResources.FlowLengthBottomWallInfoTXT;

            }
            else if (senderButton == btFlowLengthBottom)
            {
                infoData.InfoHeaderTxt = AppResources.FlowLengthBottom + " " + AppResources.UserinputInfo;
                infoData.InfoTxt = AppResources.FlowLengthBottomInfoTXT;
            }
            else if (senderButton == btWallThicknessAverage)
            {
                infoData.InfoHeaderTxt = AppResources.WallthicknessAverage + " " + AppResources.UserinputInfo;
                infoData.InfoTxt = AppResources.WallthicknessAverageInfoTXT;
            }
            else if (senderButton == btWallThicknessMaximum)
            {
                infoData.InfoHeaderTxt = AppResources.WallthicknessMaximum + " " + AppResources.UserinputInfo;
                infoData.InfoTxt = AppResources.WallthicknessMaximumInfoTXT;
            }
            else if (senderButton == btScrewDiameter)
            {
                infoData.InfoHeaderTxt = AppResources.ScrewDiameter + " " + AppResources.UserinputInfo;
                infoData.InfoTxt = AppResources.ScrewDiameterInfoTXT;
            }
            else if (senderButton == btMeltTemperature)
            {
                infoData.InfoHeaderTxt = AppResources.MeltTemperature + " " + AppResources.UserinputInfo;
                infoData.InfoTxt = AppResources.MeltTemperatureInfoTXT;
            }
            else if (senderButton == btMouldTemperature)
            {
                infoData.InfoHeaderTxt = AppResources.MouldTemperature + " " + AppResources.UserinputInfo;
                infoData.InfoTxt = AppResources.MouldTemperatureInfoTXT;
            }
            else if (senderButton == btMaxDemouldingTemperature)
            {
                infoData.InfoHeaderTxt = AppResources.DemouldingTemperature + " " + AppResources.UserinputInfo;
                infoData.InfoTxt = AppResources.DemouldingTemperatureInfoTXT;
            }
            // Reached for every sender, so a sender not matched above still opens the page, bound
            // to the InfoData exactly as it was constructed.
            await Navigation.PushAsync(new InfoUserinputPage() { BindingContext = infoData });
        }

        public async void OnInfoPartsClicked(Object sender, EventArgs args)
        {
            await Navigation.PushAsync(new InfoPartsPage());
        }

        public void OnRadioButtonClicked(Object sender, EventArgs args)
        {
            // A sender that is not a Button becomes null here. Null matches none of the four part
            // buttons in SetRadioButtonSelected, so only the two thickness entries get cleared.
            SetRadioButtonSelected(sender as Button);
        }

        /// <summary>
        /// Makes one of the four part buttons the selected one. It records the part in the shared
        /// Userdata, swaps the radio images and label colours, adjusts the flow-length rows when
        /// Shear_Stress is the current calculation, and sets that part's thickness range. The reset
        /// handler calls this too, so the same rules apply after a reset.
        /// </summary>
        void SetRadioButtonSelected(Button button)
        {
            // Both thickness entries are emptied before any branch runs, so no value typed for the
            // previous part stays in a field whose allowed range is about to change.
            etWallThicknessAverage.Text = "";
            etWallThicknessMaximum.Text = "";

            if (button == btRadioFlatPart)
            {
                // PickerSelectedIndexChange reads this MouldingPartID when Shear_Stress is picked
                // later, to decide which flow-length rows to show.
                CalculationTabbedPage.Userdata.MouldingPartID     = (int)Model.MouldingParts.Flat_Part;

                btRadioFlatPart.ImageSource                       = "radiobutton_selected.png";
                btRadioFlatThinPart.ImageSource                   = "radiobutton_default.png";
                btRadioTechnicalPart.ImageSource                  = "radiobutton_default.png";
                btRadioContainer.ImageSource                      = "radiobutton_default.png";

                // Each branch sets all four images and all four label colours, not only the new
                // choice, so the previously selected part is reset whatever it was. The hex value
                // is the highlight colour for the selected label.
                lbRadioFlatPart.TextColor                         = Color.FromHex("9FCF36");
                lbRadioFlatThinPart.TextColor                     = Color.Black;
                lbRadioTechnicalPart.TextColor                    = Color.Black;
                lbRadioContainer.TextColor                        = Color.Black;

                // Under Shear_Stress the flat part needs neither flow length, so both rows are
                // hidden. For other calculations, row visibility is left to the picker handler.
                if (pickerCalc.SelectedIndex == (int)Calculation.Shear_Stress)
                {
                    gridFlowLengthWall.IsVisible                  = false;
                    gridFlowLengthBottom.IsVisible                = false;
                }


                // The setting defaults to false when it was never stored, which selects the metric
                // branch. For the flat part, the imperial minimum of 0.079 in is the metric
                // minimum of 2 mm divided by 25.4.
                if (CrossSettings.Current.GetValueOrDefault(App.UserPrefSwitchUserinput, false))
                {
                    SetValidatorValues(etWallThicknessAverage, ValidatorWallThicknessAverage,  0.079, 0.19, AppResources.UserinputImperialInch);
                    SetValidatorValues(etWallThicknessMaximum, ValidatorWallThicknessMaximum, 0.079, 0.19, AppResources.UserinputImperialInch);
                }
                else
                {
                    SetValidatorValues(etWallThicknessAverage, ValidatorWallThicknessAverage, 2, 5, AppResources.UserinputMetricMM);
                    SetValidatorValues(etWallThicknessMaximum, ValidatorWallThicknessMaximum, 2, 5, AppResources.UserinputMetricMM);
                }
            }
            else if (button == btRadioFlatThinPart)
            {
                CalculationTabbedPage.Userdata.MouldingPartID = (int)Model.MouldingParts.Flat_Thin_Part;     

                btRadioFlatPart.ImageSource                   = "radiobutton_default.png";
                btRadioFlatThinPart.ImageSource               = "radiobutton_selected.png";
                btRadioTechnicalPart.ImageSource              = "radiobutton_default.png";
                btRadioContainer.ImageSource                  = "radiobutton_default.png";

                lbRadioFlatPart.TextColor                     = Color.Black;
                lbRadioFlatThinPart.TextColor                 = Color.FromHex("9FCF36");
                lbRadioTechnicalPart.TextColor                = Color.Black;
                lbRadioContainer.TextColor                    = Color.Black;

                // Under Shear_Stress the thin flat part needs only the wall flow length, matching
                // the rows PickerSelectedIndexChange shows for this part.
                if (pickerCalc.SelectedIndex == (int)Calculation.Shear_Stress)
                {
                    gridFlowLengthWall.IsVisible = true;
                    gridFlowLengthBottom.IsVisible = false;
                }


                // Thin flat parts take 1 to 2 mm, or 0.040 to 0.079 in. A 1.5 mm entry is accepted
                // here but would fall outside the flat part's 2 to 5 mm range.
                if (CrossSettings.Current.GetValueOrDefault(App.UserPrefSwitchUserinput, false))
                {
                    SetValidatorValues(etWallThicknessAverage, ValidatorWallThicknessAverage,  0.040, 0.079, AppResources.UserinputImperialInch);
                    SetValidatorValues(etWallThicknessMaximum, ValidatorWallThicknessMaximum, 0.040, 0.079, AppResources.UserinputImperialInch);
                }
                else
                {
                    SetValidatorValues(etWallThicknessAverage, ValidatorWallThicknessAverage, 1, 2, AppResources.UserinputMetricMM);
                    SetValidatorValues(etWallThicknessMaximum, ValidatorWallThicknessMaximum, 1, 2, AppResources.UserinputMetricMM);
                }
            }
            else if (button == btRadioTechnicalPart)
            {
                CalculationTabbedPage.Userdata.MouldingPartID = (int)Model.MouldingParts.Technical_Part;    

                btRadioFlatPart.ImageSource                   = "radiobutton_default.png";
                btRadioFlatThinPart.ImageSource               = "radiobutton_default.png";
                btRadioTechnicalPart.ImageSource              = "radiobutton_selected.png";
                btRadioContainer.ImageSource                  = "radiobutton_default.png";

                lbRadioFlatPart.TextColor                     = Color.Black;
                lbRadioFlatThinPart.TextColor                 = Color.Black;
                lbRadioTechnicalPart.TextColor                = Color.FromHex("9FCF36");
                lbRadioContainer.TextColor                    = Color.Black;

                // Technical parts, like flat parts, take no flow length under Shear_Stress, so
                // both rows are hidden.
                if (pickerCalc.SelectedIndex == (int)Calculation.Shear_Stress)
                {
                    gridFlowLengthWall.IsVisible = false;
                    gridFlowLengthBottom.IsVisible = false;
                }


                // The technical part range of 1.5 to 5.0 mm overlaps both flat ranges. Its
                // imperial minimum of 0.059 in is 1.5 mm divided by 25.4.
                if (CrossSettings.Current.GetValueOrDefault(App.UserPrefSwitchUserinput, false))
                {
                    SetValidatorValues(etWallThicknessAverage, ValidatorWallThicknessAverage,  0.059, 0.190, AppResources.UserinputImperialInch);
                    SetValidatorValues(etWallThicknessMaximum, ValidatorWallThicknessMaximum, 0.059, 0.190, AppResources.UserinputImperialInch);
                }
                else
                {
                    SetValidatorValues(etWallThicknessAverage, ValidatorWallThicknessAverage, 1.5, 5.0, AppResources.UserinputMetricMM);
                    SetValidatorValues(etWallThicknessMaximum, ValidatorWallThicknessMaximum, 1.5, 5.0, AppResources.UserinputMetricMM);
                }
            }
            else if (button == btRadioContainer)
            {
                CalculationTabbedPage.Userdata.MouldingPartID     = (int)Model.MouldingParts.Container;       

                btRadioFlatPart.ImageSource                       = "radiobutton_default.png";
                btRadioFlatThinPart.ImageSource                   = "radiobutton_default.png";
                btRadioTechnicalPart.ImageSource                  = "radiobutton_default.png";
                btRadioContainer.ImageSource                      = "radiobutton_selected.png";

                lbRadioFlatPart.TextColor                         = Color.Black;
                lbRadioFlatThinPart.TextColor                     = Color.Black;
                lbRadioTechnicalPart.TextColor                    = Color.Black;
                lbRadioContainer.TextColor                        = Color.FromHex("9FCF36");

                // The container is the only part that shows both flow-length rows under
                // Shear_Stress.
                if (pickerCalc.SelectedIndex == (int)Calculation.Shear_Stress)
                {
                    gridFlowLengthWall.IsVisible = true;
                    gridFlowLengthBottom.IsVisible = true;
                }


                // Containers have the thinnest range, 0.4 to 1.5 mm or 0.016 to 0.059 in. For
                // example, 0.4 divided by 25.4 is about 0.0157, which rounds to the imperial
                // minimum.
                if (CrossSettings.Current.GetValueOrDefault(App.UserPrefSwitchUserinput, false))
                {
                    SetValidatorValues(etWallThicknessAverage, ValidatorWallThicknessAverage,  0.016, 0.059, AppResources.UserinputImperialInch);
                    SetValidatorValues(etWallThicknessMaximum, ValidatorWallThicknessMaximum, 0.016, 0.059, AppResources.UserinputImperialInch);
                }
                else
                {
                    SetValidatorValues(etWallThicknessAverage, ValidatorWallThicknessAverage, 0.4, 1.5, AppResources.UserinputMetricMM);
                    SetValidatorValues(etWallThicknessMaximum, ValidatorWallThicknessMaximum, 0.4, 1.5, AppResources.UserinputMetricMM);
                }
            }
        }

        /*********************** HANDLER ***************************/
        public void ShotweightEntryCompleted(Object sender, EventArgs e)
        {
            // On every platform except Android, finishing this entry moves focus to the projected
            // area entry and scrolls its label to the top of the scroll view. On Android the
            // handler does nothing. ScrollToAsync is started without being awaited, so the focus
            // change and the scroll animation run together.
            if (Device.RuntimePlatform != Device.Android)
            {
                etProjectedArea.Focus();
                scrollView.ScrollToAsync(lbProjectedArea, ScrollToPosition.Start, true);
            }
        }

        /// <summary>
        /// Continues the same non-Android chain, passing from projected area to the wall flow
        /// length entry.
        /// </summary>
        public void ProjectedAreaEntryCompleted(Object sender, EventArgs e)
        {
            if (Device.RuntimePlatform != Device.Android)
            {
                etFlowLengthWall.Focus();
                scrollView.ScrollToAsync(lbFlowLengthWall, ScrollToPosition.Start, true);
            }
        }

        public void FlowLengthWallEntryCompleted(Object sender, EventArgs e)
        {
            if (Device.RuntimePlatform != Device.Android)
            {
                etFlowLengthBottom.Focus();
                scrollView.ScrollToAsync(lbFlowLengthBottom, ScrollToPosition.Start, true);
            }
        }

        /// <summary>
        /// Continues the chain from the bottom flow length to the average wall thickness, then on
        /// to the maximum wall thickness in the next handler.
        /// </summary>
        public void FlowLengthBottomEntryCompleted(Object sender, EventArgs e)
        {
            if (Device.RuntimePlatform != Device.Android)
            {
                etWallThicknessAverage.Focus();
                scrollView.ScrollToAsync(lbWallThicknessAverage, ScrollToPosition.Start, true);
            }
        }

        public void WallThicknessAverageEntryCompleted(Object sender, EventArgs e)
        {
            if (Device.RuntimePlatform != Device.Android)
            {
                etWallThicknessMaximum.Focus();
                scrollView.ScrollToAsync(lbWallThicknessMaximum, ScrollToPosition.Start, true);
            }
        }

        /// <summary>
        /// Unlike its neighbours, this handler only scrolls to the screw diameter label and moves
        /// no focus; the screw diameter value comes from pickerScrewDiameter, not from an entry.
        /// </summary>
        public void WallThicknessMaximumEntryCompleted(Object sender, EventArgs e)
        {
            if (Device.RuntimePlatform != Device.Android)
            {
                scrollView.ScrollToAsync(lbScrewDiameter, ScrollToPosition.Start, true);
            }
        }

        /// <summary>
        /// Resumes the chain at the melt temperature entry; the label scrolled to is
        /// lbMeltTemperaturer as named.
        /// </summary>
        public void ScrewDiameterEntryCompleted(Object sender, EventArgs e)
        {
            if (Device.RuntimePlatform != Device.Android)
            {
                etMeltTemperature.Focus();
                scrollView.ScrollToAsync(lbMeltTemperaturer, ScrollToPosition.Start, true);
            }
        }
        
        public void MeltTemperatureEntryCompleted(Object sender, EventArgs e)
        {
            if (Device.RuntimePlatform != Device.Android)
            {
                etMouldTemperature.Focus();
                scrollView.ScrollToAsync(lbMouldTemperature, ScrollToPosition.Start, true);
            }
        }

        public void MouldTemperatureEntryCompleted(Object sender, EventArgs e)
        {
            if (Device.RuntimePlatform != Device.Android)
            {
                etMaxDemouldingTemperature.Focus();
                scrollView.ScrollToAsync(lbMaxDemouldingTemperature, ScrollToPosition.Start, true);
            }
        }

        /// <summary>
        /// The demoulding temperature entry has no successor in the chain, so completing it drops
        /// focus instead of passing it on.
        /// </summary>
        public void MaxDemouldTemperatureEntryCompleted(Object sender, EventArgs e)
        {
            if (Device.RuntimePlatform != Device.Android)
            {
                etMaxDemouldingTemperature.Unfocus();
            }
        }

        /// <summary>
        /// Stores the chosen screw diameter in Userdata as a number. Double.Parse uses the current
        /// culture, so the picker item texts must use that culture's decimal separator. A selection
        /// must exist, because SelectedItem is dereferenced.
        /// </summary>
        public void PickerScrewSelectedIndexChange(Object sender, EventArgs e)
        {
            Picker picker = sender as Picker;
            CalculationTabbedPage.Userdata.ScrewDiameter  = Double.Parse(picker.SelectedItem.ToString());
        }

        /// <summary>
        /// Stores the chosen index in Userdata, then shows the input rows that calculation needs
        /// and hides the rest. The index is compared with Calculation enum values cast to int, so
        /// the picker's item order must match the enum order; an index matching no branch, such as
        /// -1, leaves every row as it was. Only Shear_Rate_at_Flow_End and
        /// Skin_Temperature_Rise_due_to_Shear switch to the generic thickness range;
        /// Zenvarel_E_Calc and Shear_Stress set the chosen part's range again, and the others keep
        /// the range in force.
        /// </summary>
        public void PickerSelectedIndexChange(Object sender, EventArgs e)
        {
            Picker picker                     = sender as Picker;
            CalculationTabbedPage.Userdata.PickerSelectedCalcIndex = picker.SelectedIndex;

            // Zenvarel_E_Calc shows every row, including the part selector, so its thickness range
            // is the one of the chosen part, set again below.
            if (picker.SelectedIndex == (int)Calculation.Zenvarel_E_Calc)
            {
                //All Grids need values
                stackParts.IsVisible                = true;
                gridShotweight.IsVisible            = true;
                gridProjectedArea.IsVisible         = true;
                gridFlowLengthWall.IsVisible        = true;
                gridFlowLengthBottom.IsVisible      = true;
                gridWallThicknessAverage.IsVisible  = true;
                gridWallThicknessMaximum.IsVisible  = true;
                gridScrewDiameter.IsVisible         = true;
                gridMeltTemperature.IsVisible       = true;
                gridMouldTemperature.IsVisible      = true;
                gridMaxDemouldingTemperature.IsVisible = true;
            }
            else if (picker.SelectedIndex == (int)Calculation.Shot_Volume_and_Fill_Time)
            {
                // Shot volume and fill time need only shot weight and screw diameter, so the part
                // selector is hidden as well.
                stackParts.IsVisible                = false;
                gridShotweight.IsVisible            = true;
                gridProjectedArea.IsVisible         = false;
                gridFlowLengthWall.IsVisible        = false;
                gridFlowLengthBottom.IsVisible      = false;
                gridWallThicknessAverage.IsVisible  = false;
                gridWallThicknessMaximum.IsVisible  = false;
                gridScrewDiameter.IsVisible         = true;
                gridMeltTemperature.IsVisible       = false;
                gridMouldTemperature.IsVisible      = false;
                gridMaxDemouldingTemperature.IsVisible =false;
            }
            else if (picker.SelectedIndex == (int)Calculation.Shear_Rate_at_Flow_End)
            {
                stackParts.IsVisible                = false;
                gridShotweight.IsVisible            = false;
                gridProjectedArea.IsVisible         = false;
                gridFlowLengthWall.IsVisible        = true;
                gridFlowLengthBottom.IsVisible      = false;
                gridWallThicknessAverage.IsVisible  = true;
                gridWallThicknessMaximum.IsVisible  = false;
                gridScrewDiameter.IsVisible         = false;
                gridMeltTemperature.IsVisible       = false;
                gridMouldTemperature.IsVisible      = false;
                gridMaxDemouldingTemperature.IsVisible = false;
                // With the part selector hidden, the generic range (0.40 to 5 mm, or its imperial
                // counterpart) replaces the part-specific one. Unlike a part change, this does not
                // clear the thickness entries.
                SetWallthicknessRange();
            }
            else if (picker.SelectedIndex == (int)Calculation.Shear_Stress)
            {
                // Both flow-length rows are hidden first, then reopened according to the part
                // stored in Userdata. This mirrors what SetRadioButtonSelected does when the part
                // changes while Shear_Stress is active. For example, with Container stored both
                // rows end up visible; with Technical_Part both stay hidden.
                stackParts.IsVisible                = true;
                gridShotweight.IsVisible            = false;
                gridProjectedArea.IsVisible         = true;
                gridFlowLengthWall.IsVisible        = false;
                gridFlowLengthBottom.IsVisible      = false;

                if (CalculationTabbedPage.Userdata.MouldingPartID == (int)MouldingParts.Flat_Thin_Part) 
                {
                    gridFlowLengthWall.IsVisible        = true;
                    gridFlowLengthBottom.IsVisible      = false;
                }
                else if (CalculationTabbedPage.Userdata.MouldingPartID == (int)MouldingParts.Container)
                {
                    gridFlowLengthWall.IsVisible        = true;
                    gridFlowLengthBottom.IsVisible      = true;
                }
                else
                {
                    gridFlowLengthWall.IsVisible        = false;
                    gridFlowLengthBottom.IsVisible      = false;
                }

                // Shear stress uses only the average thickness. The range is the one of the
                // selected part, set again below, since the part selector is visible.
                gridWallThicknessAverage.IsVisible  = true;
                gridWallThicknessMaximum.IsVisible  = false;
                gridScrewDiameter.IsVisible         = false;
                gridMeltTemperature.IsVisible       = false;
                gridMouldTemperature.IsVisible      = false;
                gridMaxDemouldingTemperature.IsVisible = false;
            }
            else if (picker.SelectedIndex == (int)Calculation.Skin_Temperature_Rise_due_to_Shear)
            {
                // Skin temperature rise uses the maximum thickness with the three temperatures and
                // also gets the generic thickness range.
                stackParts.IsVisible                = false;
                gridShotweight.IsVisible            = false;
                gridProjectedArea.IsVisible         = false;
                gridFlowLengthWall.IsVisible        = false;
                gridFlowLengthBottom.IsVisible      = false;
                gridWallThicknessAverage.IsVisible  = false;
                gridWallThicknessMaximum.IsVisible  = true;
                gridScrewDiameter.IsVisible         = false;
                gridMeltTemperature.IsVisible       = true;
                gridMouldTemperature.IsVisible      = true;
                gridMaxDemouldingTemperature.IsVisible = true;
                SetWallthicknessRange();
            }
            else if (picker.SelectedIndex == (int)Calculation.Screw_Frictional_Power)
            {
                //only Screwdiameter needs values
                stackParts.IsVisible                = false;
                gridShotweight.IsVisible            = false;
                gridProjectedArea.IsVisible         = false;
                gridFlowLengthWall.IsVisible        = false;
                gridFlowLengthBottom.IsVisible      = false;
                gridWallThicknessAverage.IsVisible  = false;
                gridWallThicknessMaximum.IsVisible  = false;
                gridScrewDiameter.IsVisible         = true;
                gridMeltTemperature.IsVisible       = false;
                gridMouldTemperature.IsVisible      = false;
                gridMaxDemouldingTemperature.IsVisible = false;
            }

            // With the part selector shown again, the chosen part's range replaces the generic
            // one, and the typed thicknesses are set again so they are checked against it.
            if (picker.SelectedIndex == (int)Calculation.Zenvarel_E_Calc || picker.SelectedIndex == (int)Calculation.Shear_Stress)
            {
                string average = etWallThicknessAverage.Text, maximum = etWallThicknessMaximum.Text;
                SetRadioButtonSelected(new[] { btRadioFlatPart, btRadioFlatThinPart, btRadioTechnicalPart, btRadioContainer }[CalculationTabbedPage.Userdata.MouldingPartID]);
                etWallThicknessAverage.Text = average;
                etWallThicknessMaximum.Text = maximum;
            }
        }

        /// <summary>
        /// Sets the same range on both thickness entries whatever the part. In metric this is 0.40
        /// to 5 mm, which spans the container minimum up to the flat part maximum; when imperial
        /// input is switched on it is 0.0160 to 0.19 in. This is the counterpart of the part
        /// branches in SetRadioButtonSelected, and whichever runs last decides the active range.
        /// </summary>
        void SetWallthicknessRange()
        {
            if (CrossSettings.Current.GetValueOrDefault(App.UserPrefSwitchUserinput, false))
            {
                SetValidatorValues(etWallThicknessAverage, ValidatorWallThicknessAverage,  0.0160, 0.19, AppResources.UserinputImperialInch);
                SetValidatorValues(etWallThicknessMaximum, ValidatorWallThicknessMaximum, 0.0160, 0.19, AppResources.UserinputImperialInch);
            }
            else
            {
                SetValidatorValues(etWallThicknessAverage, ValidatorWallThicknessAverage,  0.40, 5, AppResources.UserinputMetricMM);
                SetValidatorValues(etWallThicknessMaximum, ValidatorWallThicknessMaximum, 0.40, 5, AppResources.UserinputMetricMM);
            }
        }

        #region ToolbarItem Settings
        /// <summary>
        /// Returns the page to its first selections. The calculation picker is set before
        /// SetRadioButtonSelected runs, so the part branch checks Shear_Stress against the reset
        /// calculation rather than the old one. Selecting the flat part also clears both thickness
        /// entries and sets the flat-part range; the remaining entries and the screw picker are
        /// reset afterwards.
        /// </summary>
        void OnToolBarItemResetClicked(object sender, EventArgs e)
        {
            pickerCalc.SelectedIndex = 0;
            SetRadioButtonSelected(btRadioFlatPart);

            etShotWeightFactor.Text = "";
            etProjectedArea.Text = "";
            etFlowLengthBottom.Text = "";
            etFlowLengthWall.Text = "";
            etWallThicknessAverage.Text = "";
            etWallThicknessMaximum.Text = "";
            etMeltTemperature.Text = "";
            etMouldTemperature.Text = "";
            etMaxDemouldingTemperature.Text = "";
            pickerScrewDiameter.SelectedIndex = 0;
        }
        #endregion
    }
}
