/*
 * Makes a cell enter edit mode on the first click or keystroke. Both preview handlers pass the
 * cell to GridColumnFastEdit, which focuses the cell, selects its row and then asks the owning
 * grid to begin editing with the event that triggered it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace CalroVex.RuboTgaViews.Controls
{
  /// <summary>
  /// Interaction logic for AutoTempCalDataGrid.xaml
  /// </summary>
  public partial class AutoTempCalDataGrid : DataGrid
  {
    public AutoTempCalDataGrid()
    {
      InitializeComponent();
    }

    private void DataGridCell_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
        GridColumnFastEdit(sender as DataGridCell, e);
    }

    private void DataGridCell_PreviewTextInput(object sender, TextCompositionEventArgs e)
    {
        GridColumnFastEdit(sender as DataGridCell, e);
    }

    private static void GridColumnFastEdit(DataGridCell cell, RoutedEventArgs e)
    {
        // Cells already editing are left alone, so clicks and typing reach the open editor
        // normally, and read-only cells never start an edit.
        if (cell == null || cell.IsEditing || cell.IsReadOnly)
            return;
        var dataGrid = FindVisualParent<DataGrid>(cell);
        if (dataGrid == null)
            return;
        // Focus and row selection come before BeginEdit because DataGrid.BeginEdit acts on the
        // grid's current cell, which focusing the cell sets.
        if (!cell.IsFocused)
            cell.Focus();
        var row = FindVisualParent<DataGridRow>(cell);
        if (row != null && !row.IsSelected)
            row.IsSelected = true;
        // Passing the original event lets the editing column see the click or typed text that
        // started the edit.
        dataGrid.BeginEdit(e);
    }

    /// <summary>
    /// Checks the element itself first, then each visual ancestor, and returns null on reaching the
    /// root without a match.
    /// </summary>
    private static T FindVisualParent<T>(UIElement element) where T : UIElement
    {
        var parent = element;
        while (parent != null)
        {
            if (parent is T correctlyTyped)
                return correctlyTyped;
            parent = VisualTreeHelper.GetParent(parent) as UIElement;
        }

        return null;
    }
  }
}
