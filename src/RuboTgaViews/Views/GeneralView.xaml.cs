/*
 * Code-behind for the general navigation view. Its one working handler changes a toolbar's
 * template margin depending on whether any items have moved into the overflow area.
 */
using System.Windows;
using System.Windows.Controls;
using CalroVex.PrismUtility;
using CalroVex.RuboTgaViewModels.ViewModels;

namespace CalroVex.RuboTgaViews.Views
{
    /// <summary>
    ///     Interaction logic for GeneralView.xaml
    /// </summary>
    internal partial class GeneralView : NavigationView<IRuboGeneralViewModel>
    {
        public GeneralView() { InitializeComponent(); }

        #region EventHandlers

        private void OnLoaded(object sender, RoutedEventArgs e) { }

        private void FrameworkElement_OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            var sourceToolBar = sender as ToolBar;

            // MainPanelBorder is looked up inside the sending toolbar's template. If the template
            // has no such part, or it is not a FrameworkElement, the margin is left unchanged.
            if (!(sourceToolBar.Template.FindName("MainPanelBorder", sourceToolBar) is FrameworkElement mainPanelBorder))
            {
                return;
            }

            var pushToLeft = new Thickness(0, 0, 11, 0);
            var normal = new Thickness(0);

            // With overflow items, the border gets an 11-unit right margin; otherwise its margin
            // is reset to 0, so the change reverses when the overflow empties.
            mainPanelBorder.Margin = sourceToolBar.HasOverflowItems ? pushToLeft : normal;
        }

        #endregion
    }
}
