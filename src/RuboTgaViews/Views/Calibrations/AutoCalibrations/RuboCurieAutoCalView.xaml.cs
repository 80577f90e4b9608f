/*
 * Code-behind for the Curie auto-calibration grid: a left click or typed text on an editable cell
 * puts that cell straight into edit mode. It focuses the cell, selects its row and starts the edit
 * with the triggering event. A checkbox click makes the ramp-rate text box re-read its bound
 * value, and a Freezable proxy carries one Data value for bindings.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using CalroVex.PrismUtility;
using CalroVex.RuboTgaViews.Controls;
using CalroVex.RuboTgaViewModels.ViewModels.Calibrations.AutoCalibrations;

namespace CalroVex.RuboTgaViews.Views.Calibrations.AutoCalibrations
{
    /// <summary>
    ///     Interaction logic for RuboCurieAutoCalView.xaml
    /// </summary>
    internal partial class RuboCurieAutoCalView : View<IRuboCurieAutoCalViewModel>
    {
        public RuboCurieAutoCalView() { InitializeComponent(); }

        private void DataGridCell_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            GridColumnFastEdit(sender as DataGridCell, e);
        }

        private void DataGridCell_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            GridColumnFastEdit(sender as DataGridCell, e);
        }

        /// <summary>
        /// Shared by the mouse and text-input handlers. Null, read-only or already-editing cells
        /// are left alone, so clicks inside an open editor still reach it. The cell is focused and
        /// its row selected before BeginEdit, and the original event is passed on so the editor can
        /// use the click or the first keystroke.
        /// </summary>
        private static void GridColumnFastEdit(DataGridCell cell, RoutedEventArgs e)
        {
            if ((cell == null) || cell.IsEditing || cell.IsReadOnly)
            {
                return;
            }

            var dataGrid = FindVisualParent<DataGrid>(cell);

            // A cell with no DataGrid ancestor has nothing to begin an edit on.
            if (dataGrid == null)
            {
                return;
            }

            if (!cell.IsFocused)
            {
                cell.Focus();
            }

            var row = FindVisualParent<DataGridRow>(cell);

            if ((row != null) && (row.IsSelected == false))
            {
                row.IsSelected = true;
            }

            dataGrid.BeginEdit(e);
        }

        /// <summary>
        /// Checks the element itself first, then climbs the visual tree; a cell that is itself a T
        /// is returned as is.
        /// </summary>
        private static T FindVisualParent<T>(UIElement element)
            where T : UIElement
        {
            var parent = element;

            while (parent != null)
            {
                var correctlyTyped = parent as T;

                if (correctlyTyped != null)
                {
                    return correctlyTyped;
                }

                // GetParent returns a DependencyObject. A parent that is not a UIElement turns
                // into null here, which ends the climb and returns null, as does reaching the
                // root.
                parent = VisualTreeHelper.GetParent(parent) as UIElement;
            }

            return null;
        }

        private void CheckBox_OnClick(object sender, RoutedEventArgs e)
        {
            // Copies the source value back into RampRateText after the checkbox changes, so the
            // text box shows the current bound value.
            var be = RampRateText.GetBindingExpression(TextBox.TextProperty);

            be?.UpdateTarget();
        }
    }


    /// <summary>
    /// A Freezable whose only state is the Data dependency property (default null), so an instance
    /// can be declared in XAML resources and referenced by bindings.
    /// </summary>
    public class BindingProxyCurieAuto : Freezable
    {
        public static readonly DependencyProperty DataProperty =
            DependencyProperty.Register("Data", typeof(object), typeof(BindingProxyCurieAuto),
                new UIPropertyMetadata(null));

        /// <summary>
        /// Freezable needs this factory to create new instances, for example when the proxy is
        /// cloned.
        /// </summary>
        protected override Freezable CreateInstanceCore() { return new BindingProxyCurieAuto(); }

        public object Data { get => GetValue(DataProperty); set => SetValue(DataProperty, value); }
    }
}
