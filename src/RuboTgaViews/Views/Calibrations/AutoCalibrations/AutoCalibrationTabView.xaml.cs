/*
 * Code-behind for the auto-calibration tab: its queue button takes every test the view model's
 * model gathers, resets each one to not run, adds it to the test service's running queue and logs
 * how many were sent.
 */
using System.Windows;
using System.Windows.Controls;
using CalroVex.InstrumentSupport;
using CalroVex.MercuryCommonTestService;
using CalroVex.PrismUtility;
using CalroVex.RuboTgaViewModels.ViewModels.Calibrations.AutoCalibrations;

namespace CalroVex.RuboTgaViews.Views.Calibrations.AutoCalibrations
{
    /// <summary>
    ///     Interaction logic for AutoCalibrationTabView.xaml
    /// </summary>
    internal partial class AutoCalibrationTabView : View<IRuboAutoCalibrationTabViewModel>
    {
        public AutoCalibrationTabView() { InitializeComponent(); }

        private void TestLoadLast_OnClick(object sender, RoutedEventArgs e)
        {
        }

        private void TestSaveLast_OnClick(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Tests go straight to the running queue; nothing is saved first.
        /// </summary>
        private void SendQueueWithoutSaving(object sender, RoutedEventArgs e)
        {
            var tests = ViewModel.Model.GatherTests();
            
            foreach (var test in tests)
            {
               // Each test is reset to NotRun before it is added, so a test that already ran goes
               // into the queue as a fresh run.
               test.Status = MercuryTestStatus.NotRun;
               ViewModel.TestService.Add(test);
            }

            // The logged count is the number of gathered tests, so an empty gather still logs
            // "Sent 0 Tests".
            ViewModel.NotificationService.LogDebugMessage("Sent " + tests.Count + " Tests to the running queue");
        }
    }
}
