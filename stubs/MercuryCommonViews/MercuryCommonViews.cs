// Stand-in for the maker's MercuryCommonViews assembly: the common test grid, its helpers and the maker's own views,
// with the MercuryCommonViewModels contracts that the table and form views ask for.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using CalroVex.MercuryCommonTestService;
using CalroVex.MercuryCommonTestService.Model;
using CalroVex.MercuryCommonTestService.Model.Enums;

namespace CalroVex.MercuryCommonViews.Controls
{
    public delegate void ContextMenuRequestHandler(object sender, string field, string action);

    /// <summary> A test grid whose context menu asks its owner to fill the clicked column's field. </summary>
    public class CommonDataGrid : DataGrid
    {
        private static readonly string[] Actions =
        {
            "FillDownSelectedData", "FillUpSelectedData", "FillDownAndIncrement", "FillUpAndDecrement", "ApplyToAllRows", "BoxSelectionFill"
        };

        private DataGridCell menuCell;

        public CommonDataGrid()
        {
            ContextMenu = new ContextMenu();

            foreach (var action in Actions)
            {
                var item = new MenuItem { Header = action };
                item.Click += (sender, e) => ContextMenuRequest?.Invoke(this, menuCell?.Column.SortMemberPath, action);
                ContextMenu.Items.Add(item);
            }
        }

        public event ContextMenuRequestHandler ContextMenuRequest;

        /// <summary> The cell that the current box selection started on. </summary>
        public DataGridCell StartCell { get; private set; }

        public void Refresh() { Items.Refresh(); }

        protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            if ((Keyboard.Modifiers & ModifierKeys.Shift) == 0)
            {
                StartCell = FindCell(e.OriginalSource) ?? StartCell;
            }

            base.OnPreviewMouseLeftButtonDown(e);
        }

        protected override void OnPreviewMouseRightButtonDown(MouseButtonEventArgs e)
        {
            menuCell = FindCell(e.OriginalSource);
            base.OnPreviewMouseRightButtonDown(e);
        }

        private static DataGridCell FindCell(object source)
        {
            var element = source as Visual;

            while (element != null && !(element is DataGridCell))
            {
                element = VisualTreeHelper.GetParent(element) as Visual;
            }

            return element as DataGridCell;
        }
    }
}

namespace CalroVex.MercuryCommonViews.Utility
{
    public static class ComboBoxHandler
    {
        /// <summary> Opens a combo box at the first click while the grid still edits its cell. </summary>
        public static void ComboBox_PreviewMouseDown(object sender, MouseButtonEventArgs e, DataGrid grid)
        {
            var comboBox = (ComboBox) sender;

            if (comboBox.IsDropDownOpen || !grid.IsAncestorOf(comboBox))
            {
                return;
            }

            comboBox.IsDropDownOpen = true;
            e.Handled = true;
        }
    }

    public static class ColumnHandler
    {
        /// <summary> Lets the edited column fit its new content, down to its least width. </summary>
        public static void ShrinkColumns(object sender, DataGridCellEditEndingEventArgs e)
        {
            e.Column.Width = new DataGridLength(e.Column.MinWidth);
            e.Column.Width = DataGridLength.Auto;
        }
    }
}

namespace CalroVex.MercuryCommonViews.Views
{
    public class SignalsView : UserControl
    {
    }

    public class SelectionView : UserControl
    {
    }

    public class CommonServicePageView : UserControl
    {
    }
}

namespace CalroVex.MercuryCommonViews.Views.DebugViews
{
    public class DebugStatusView : UserControl
    {
    }

    public class DebugFormView : UserControl
    {
    }
}

namespace CalroVex.MercuryCommonViewModels.ViewModel
{
    public interface IViewModel<out T>
    {
        T Model { get; }
    }

    public interface IDesignViewModel : IViewModel<ITestService>, INotifyPropertyChanged
    {
        event EventHandler AbandonEdits;

        void FillField(string field, Test test, FillType fillType);

        void FillField(string field, Test test, List<Test> selection);
    }

    public interface IQueuedViewModel : IDesignViewModel
    {
    }

    public interface IFormViewModel : IViewModel<ITestService>
    {
    }
}
