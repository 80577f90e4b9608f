/*
 * Hosts the view model's Windows Forms balance control inside this WPF weight calibration view,
 * adding it only once.
 */
using System.Windows;
using System.Windows.Forms.Integration;
using CalroVex.PrismUtility;
using CalroVex.RuboTgaViewModels.ViewModels.Calibrations.WeightCal;
using CalroVex.RuboTgaViews.Controls;

namespace CalroVex.RuboTgaViews.Views.Calibrations.WeightCal
{
  /// <summary>
  /// Interaction logic for WeightCalMainView.xaml
  /// </summary>
  internal partial class WeightCalMainView : View<IWeightCalMainViewModel>
  {
    public WeightCalMainView()
    {
      InitializeComponent();
    }
    /// <summary>
    /// Loaded can fire again when the view re-enters the visual tree, and this flag stops the
    /// balance control from being wrapped and added twice.
    /// </summary>
    private bool _loadedOnce;
    private void OnLoaded(object sender, RoutedEventArgs e)
    {
      if (_loadedOnce)
        return;

      var weightDisplay = new WindowsFormsHost { Child = ViewModel.BalanceUiControl };
      BalancePanel.Children.Add(weightDisplay);

      _loadedOnce = true;
    }
  }
}
