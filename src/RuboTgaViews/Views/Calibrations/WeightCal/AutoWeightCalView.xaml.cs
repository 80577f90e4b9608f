/*
 * When the weight-calibration view becomes visible, it copies the view model's flags onto its
 * controls: the calibration-or-verification radio choice and the verify-after checkbox.
 */
using System.Windows;
using CalroVex.PrismUtility;
using CalroVex.RuboTgaViewModels.ViewModels.Calibrations.WeightCal;

namespace CalroVex.RuboTgaViews.Views.Calibrations.WeightCal
{
    /// <summary>
    /// Interaction logic for AutoWeightCalView.xaml
    /// </summary>
    internal partial class AutoWeightCalView : View<IRuboAutoWeightCalViewModel>
    {
        public AutoWeightCalView()
        {
            InitializeComponent();
        }

        private void AutoWeightCalView_OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // The event also fires when the view is hidden; the controls are refreshed only on
            // showing.
            if (!IsVisible)
            {
                return;
            }

            CalibrationRadioButton.IsChecked = ViewModel.AutoCalRadio;
            // The two radio buttons get opposite values, so exactly one is checked: AutoCalRadio
            // true means calibration, false means verification.
            VerificationRadioButton.IsChecked = !ViewModel.AutoCalRadio;
            VerifyAfterCheckBox.IsChecked = ViewModel.VerifyAfterCheckBox;
        }
    }
}
