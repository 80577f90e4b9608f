/*
 * The status view shows the view model's Progress control, a Windows Forms control, inside
 * ProgressGrid by wrapping it in a WindowsFormsHost once the view has loaded.
 */
using System.Windows;
using System.Windows.Forms.Integration;
using CalroVex.PrismUtility;
using CalroVex.RuboTgaViewModels.ViewModels;

namespace CalroVex.RuboTgaViews.Views
{
    /// <summary>
    ///     Interaction logic for RuboTgaStatusView.xaml
    /// </summary>
    public partial class RuboTgaStatusView : View<IRuboTgaStatusViewModel>
    {
        public RuboTgaStatusView() { InitializeComponent(); }

        #region Event Handlers

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // This runs in Loaded, after the view model has been attached. Each Loaded event
            // builds a new host around the same Progress control.
            var host = new WindowsFormsHost { Child = ViewModel.Progress };
            ProgressGrid.Children.Add(host);
        }

        #endregion
    }
}
