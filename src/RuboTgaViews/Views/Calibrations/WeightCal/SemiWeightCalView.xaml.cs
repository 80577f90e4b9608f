/*
 * Keeps the semi-automatic weight calibration view's start button and weight entry in step with
 * the view model's calibration state. On load it subscribes to PropertyChanged and sets the
 * button's starting enablement from IsFurnaceOpen. Each later State change is queued onto the
 * button's dispatcher, where WeightCalibrationState picks the caption and which controls are
 * usable.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using static CalroVex.RuboTgaViewModels.ViewModels.Calibrations.WeightCal.WeightCalibrationState;
using Control = System.Windows.Forms.Control;

namespace CalroVex.RuboTgaViews.Views.Calibrations.WeightCal
{
  /// <summary>
  /// Interaction logic for SemiWeightCalView.xaml
  /// </summary>
  internal partial class SemiWeightCalView : PrismUtility.View<RuboTgaViewModels.ViewModels.Calibrations.WeightCal.ISemiWeightCalViewModel>
  {
    public SemiWeightCalView()
    {
      InitializeComponent();
    }

    private void OnLoaded(object sender, RoutedEventArgs e)
    {
      ViewModel.PropertyChanged += ViewModel_PropertyChanged;

      // Before any state change arrives, the button is usable only while the furnace reports open.
      StartButton.IsEnabled = ViewModel.IsFurnaceOpen;
    }

    private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // BeginInvoke queues the update asynchronously on the UI thread, so the switch reads
      // WeightCalibrationState when the delegate runs, not when the event fired.
      StartButton.Dispatcher.BeginInvoke(new MethodInvoker(() =>
      {
        if (e.PropertyName == nameof(ViewModel.State))
        {
          switch (ViewModel.WeightCalibrationState)
          {
            case Taring:
              StartButton.IsEnabled = false;
              StartButton.Content   = "Taring";
              // The weight text stays locked from here through CompletedTaring, Measuring and
              // Completed, and only Idle unlocks it.
              WeightText.IsEnabled  = false;
              break;
            case CompletedTaring:
              StartButton.IsEnabled = true;
              StartButton.Content   = "Continue";
              break;
            case Measuring:
              StartButton.IsEnabled = false;
              StartButton.Content   = "Measuring";
              break;
            // Completed shows "Start" but keeps the button disabled until the state returns to
            // Idle.
            case Completed:
              StartButton.IsEnabled = false;
              StartButton.Content   = "Start";
              break;
            case Idle:
              StartButton.IsEnabled = true;
              StartButton.Content   = "Start";
              WeightText.IsEnabled  = true;
              break;
          }
        }
      }));
    }
  }
}
