/*
 * Code-behind for the test design table. On load it subscribes to the view model's AbandonEdits
 * and PropertyChanged events, and it refreshes the grid when ItemCount changes. Right mouse up
 * records the cell under the pointer, and context-menu fill commands then use that cell's test as
 * the source row for the view model's FillField. When the table becomes visible, it rebinds its
 * DataContext, switches to the active-tests filter and makes sure one active test is selected.
 * Column widths are fixed as minimums once the grid has loaded.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using CalroVex.InstrumentSupport;
using CalroVex.MercuryCommonTestService;
using CalroVex.MercuryCommonTestService.Model;
using CalroVex.MercuryCommonTestService.Model.Enums;
using CalroVex.MercuryCommonViewModels.ViewModel;
using CalroVex.MercuryCommonViews.Controls;
using CalroVex.MercuryCommonViews.Utility;
using CalroVex.PrismUtility;

namespace CalroVex.RuboTgaViews.Views
{
    /// <summary>
    ///     Interaction logic for RuboTgaTableView.xaml
    /// </summary>
    internal partial class RuboTgaTableView : View<IDesignViewModel>
    {
        /// <summary>
        /// Set on every right mouse up over the grid and read by the single-row fill actions. It is
        /// null when the last right click did not land on a cell.
        /// </summary>
        private DataGridCell rightClickCell;

        public RuboTgaTableView() { InitializeComponent(); }

        #region EventHandlers

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // The handlers are attached in Loaded, after the view model is available, rather than
            // in the constructor.
            ViewModel.AbandonEdits += ViewModel_AbandonEdits;
            ViewModel.PropertyChanged += ViewModel_PropertyChanged;
        }

        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                // Only ItemCount triggers a refresh; every other property name is ignored.
                case "ItemCount":
                    datagrid1.Refresh();
                    break;
            }
        }

        /// <summary>
        /// The action string picks the fill. The five single-row fills use the test behind
        /// rightClickCell as the source and pass the matching FillType. BoxSelectionFill uses the
        /// grid's StartCell as the source and the selected cells as the targets.
        /// </summary>
        private void Datagrid1_ContextMenuRequest(object sender, string field, string action)
        {
            DataGridCellInfo cell;
            List<Test> multiCellSelection;

            switch (action)
            {
                case "FillDownSelectedData":
                    ViewModel.FillField(field, rightClickCell.DataContext as Test, FillType.FillDownSelectedData);
                    break;

                case "FillUpSelectedData":
                    ViewModel.FillField(field, rightClickCell.DataContext as Test, FillType.FillUpSelectedData);
                    break;

                case "FillDownAndIncrement":
                    ViewModel.FillField(field, rightClickCell.DataContext as Test, FillType.FillDownAndIncrement);
                    break;

                case "FillUpAndDecrement":
                    ViewModel.FillField(field, rightClickCell.DataContext as Test, FillType.FillUpAndDecrement);
                    break;

                case "ApplyToAllRows":
                    ViewModel.FillField(field, rightClickCell.DataContext as Test, FillType.ApplyToAllRows);
                    break;

                // The source is the item behind datagrid1.StartCell. The targets are the items of
                // every selected cell, so a row with three selected cells appears three times in
                // multiCellSelection.
                case "BoxSelectionFill":
                    cell = new DataGridCellInfo(datagrid1.StartCell);

                    multiCellSelection = new List<Test>();

                    foreach (var selectedCell in datagrid1.SelectedCells)
                    {
                        multiCellSelection.Add(selectedCell.Item as Test);
                    }

                    ViewModel.FillField(field, cell.Item as Test, multiCellSelection);
                    break;

                default:
                    // Any action name not listed above throws.
                    throw new Exception("Unknown filltype");
            }
        }

        private void OnLostFocus(object sender, RoutedEventArgs e) { }

        private void Datagrid1_OnMouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Hit-tests at the pointer, then climbs from the parent of the element hit until it
            // reaches a DataGridCell or runs out of parents, which leaves dep null.
            var dep = VisualTreeHelper.GetParent(VisualTreeHelper.HitTest((Visual) sender, e.GetPosition((IInputElement) sender)).VisualHit);

            while (dep != null && !(dep is DataGridCell))
            {
                dep = VisualTreeHelper.GetParent(dep);
            }

            rightClickCell = dep as DataGridCell;
        }

        /// <summary>
        /// Setting DataContext to null and back makes every binding in the view evaluate again.
        /// This happens on both show and hide; the filter and selection steps below run only when
        /// the view becomes visible.
        /// </summary>
        private void OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var data = DataContext;
            DataContext = null;
            DataContext = data;

            if (!(bool) e.NewValue)
            {
                return;
            }

            // Coming from another filter clears all selections before switching to active tests
            // only; if the active filter was already on, the current selection is kept.
            if (ViewModel.Model.FilterType != FilterType.ActiveTestsOnly)
            {
                ViewModel.Model.UnselectAll();
            }

            ViewModel.Model.FilterType = FilterType.ActiveTestsOnly;

            if (!(DataContext is IDesignViewModel))
            {
                return;
            }

            var activeTests = (DataContext as IDesignViewModel).Model.GetListFilteredTests(FilterType.ActiveTestsOnly);

            if (activeTests.Count == 0)
            {
                return;
            }

            var foundOne = false;

            // The loop only records whether any active test is selected.
            foreach (var test in activeTests.Where(test => test.IsSelected))
            {
                foundOne = true;
            }

            // If none is selected, the first active test is. For example, with three active tests
            // and none selected, activeTests[0] becomes selected; with an empty list the method
            // has already returned.
            if (!foundOne)
            {
                activeTests[0].IsSelected = true;
            }
        }

        private void OnGotFocus(object sender, RoutedEventArgs e) { }

        #endregion

        #region Private member functions

        /// <summary>
        /// Runs when the view model raises AbandonEdits. It calls CommitEdit and then CancelEdit,
        /// in that order.
        /// </summary>
        private void ViewModel_AbandonEdits(object sender, EventArgs e)
        {
            datagrid1.CommitEdit();
            datagrid1.CancelEdit();
        }

        #endregion

        #region protected member functions

        protected void ComboBox_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Combo-box clicks are passed to the shared ComboBoxHandler together with this grid.
            ComboBoxHandler.ComboBox_PreviewMouseDown(sender, e, datagrid1);
        }

        private void DataGrid_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            // Column resizing at the end of a cell edit is handled by the shared ColumnHandler.
            ColumnHandler.ShrinkColumns(sender, e);
        }

        private void Datagrid1_OnLoaded(object sender, RoutedEventArgs e)
        {
            // Each column's width at load becomes its minimum width, and its width is then set to
            // Auto. Columns can grow to fit their content but never shrink below their first
            // laid-out width.
            foreach (var column in datagrid1.Columns)
            {
                column.MinWidth = column.ActualWidth;
                column.Width = DataGridLength.Auto;
            }
        }

        #endregion
    }

    /// <summary>
    /// Holds one Data dependency property (default null) as a Freezable, so an instance can be
    /// declared in the table's XAML resources and referenced by bindings.
    /// </summary>
    public class RuboTgaBindingProxyDesignTable : Freezable
    {
        public static readonly DependencyProperty DataProperty = DependencyProperty.Register("Data",
            typeof(object),
            typeof(RuboTgaBindingProxyDesignTable),
            new UIPropertyMetadata(null));

        protected override Freezable CreateInstanceCore() { return new RuboTgaBindingProxyDesignTable(); }

        public object Data { get => GetValue(DataProperty); set => SetValue(DataProperty, value); }
    }
}
