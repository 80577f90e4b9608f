/*
 * Sample-info view over an ITest view model that calls NotifyCurrent on the test's TestService
 * when focus leaves it. It does nothing while the view model or its service is unset.
 */
using System.Windows;
using CalroVex.MercuryCommonTestService;
using CalroVex.PrismUtility;
using CalroVex.TAResourcesXAML.Controls;

namespace CalroVex.RuboTgaViews.Controls
{
  /// <summary> Interaction logic for RuboTgaSampleInfo.xaml </summary>
  internal partial class RuboTgaSampleInfo : View<ITest>
  {
    public RuboTgaSampleInfo()
    {
      InitializeComponent();
    }

    private void OnLostFocus(object sender, RoutedEventArgs e)
    {
      if (ViewModel == null)
      {
        return;
      }

      if (ViewModel.TestService == null)
      {
        return;
      }
      ViewModel.TestService.NotifyCurrent();
    }
  }
}
