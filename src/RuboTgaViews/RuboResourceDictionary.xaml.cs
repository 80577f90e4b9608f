/*
 * Holds a shared resource dictionary whose code-behind toggles whether a data grid column is
 * frozen when a button inside its header template is clicked.
 */
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace CalroVex.RuboTgaViews
{
	public partial class RuboResourceDictionary : ResourceDictionary
	{
		public RuboResourceDictionary()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Climbs from the clicked Button to its parent Grid, then to the templated
		/// DataGridColumnHeader, then to its column and the column's owning DataGrid. If any step
		/// fails to cast or yields null, it returns without changing anything.
		/// </summary>
		private void ButtonBase_OnClick(object sender, RoutedEventArgs e)
		{
			var button = sender as Button;
			if (button == null)
			{
				return;
			}

			var grid = button.Parent as Grid;
			if (grid == null)
			{
				return;
			}

			var header = grid.TemplatedParent as DataGridColumnHeader;
			if (header == null)
			{
				return;
			}

			var column = header.Column;
			if (column == null)
			{
				return;
			}

			// unfortunately there is no public accessor to this property, only way to get the data grid from the column
			var propertyInfo = column.GetType().GetProperty("DataGridOwner", BindingFlags.NonPublic | BindingFlags.Instance);
			if (propertyInfo == null)
			{
				return;
			}

			var dataGrid = propertyInfo.GetValue(column, null) as DataGrid;
			if (dataGrid == null)
			{
				return;
			}

			// The column is moved to the boundary of the frozen block. With 2 frozen columns,
			// freezing places the column at index 2 and raises the count to 3, making it the last
			// frozen column. Unfreezing first lowers the count from 3 to 2 and then places the
			// column at index 2, the first unfrozen slot.
			if (column.IsFrozen)
			{
				dataGrid.FrozenColumnCount--;
				column.DisplayIndex = dataGrid.FrozenColumnCount;
			}
			else
			{
				column.DisplayIndex = dataGrid.FrozenColumnCount;
				dataGrid.FrozenColumnCount++;
			}
		}
	}
}
