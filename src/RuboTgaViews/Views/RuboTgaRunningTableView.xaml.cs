/*
 * Shows the grid of active tests. Fill commands from the context menu go to the view model. They
 * use either the cell last right-clicked or a box selection as the source. When the grid becomes
 * visible it switches the model to ActiveTestsOnly and makes sure one test is selected. Edits are
 * cancelled for completed tests and for users whose Guardian settings lack
 * CanUserModifyUsersSettings. The field _rightClickCell is written by
 * Datagrid1_OnMouseRightButtonUp and read by Datagrid1_ContextMenuRequest.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using CalroVex.InstrumentSupport;
using CalroVex.MercuryCommonTestService;
using CalroVex.MercuryCommonTestService.Model;
using CalroVex.MercuryCommonTestService.Model.Enums;
using CalroVex.MercuryCommonViewModels.ViewModel;
using CalroVex.MercuryCommonViews.Utility;
using CalroVex.PrismUtility;
using CalroVex.PublicInterfaces.Guardian;

namespace CalroVex.RuboTgaViews.Views
{
	internal partial class RuboTgaRunningTableView : View<IQueuedViewModel>
	{
		/// <summary>
		/// Holds the DataGridCell found under the last right-click, or null if the click landed
		/// outside a cell. Its row's Test is the source for the single-row fill actions.
		/// </summary>
		private DataGridCell _rightClickCell;

		public RuboTgaRunningTableView()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Only ItemCount triggers a grid refresh; all other property changes are ignored.
		/// </summary>
		private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			switch (e.PropertyName)
			{
				case "ItemCount":
					this.datagrid1.Refresh();
					break;
			}
		}

		/// <summary>
		/// Maps the action string onto a FillType. Any string outside the six listed cases throws.
		/// </summary>
		private void Datagrid1_ContextMenuRequest(object sender, string field, string action)
		{
			switch (action)
			{
				case "FillDownSelectedData":
					this.ViewModel.FillField(field, this._rightClickCell.DataContext as Test, FillType.FillDownSelectedData);
					break;

				case "FillUpSelectedData":
					this.ViewModel.FillField(field, this._rightClickCell.DataContext as Test, FillType.FillUpSelectedData);
					break;

				case "FillDownAndIncrement":
					this.ViewModel.FillField(field, this._rightClickCell.DataContext as Test, FillType.FillDownAndIncrement);
					break;

				case "FillUpAndDecrement":
					this.ViewModel.FillField(field, this._rightClickCell.DataContext as Test, FillType.FillUpAndDecrement);
					break;

				case "ApplyToAllRows":
					this.ViewModel.FillField(field, this._rightClickCell.DataContext as Test, FillType.ApplyToAllRows);
					break;

				// The box fill's source is the Test at the grid's StartCell. Its targets are the
				// Tests of the selected cells, with Complete tests excluded so they are never
				// written.
				case "BoxSelectionFill":
					var startCelldata = new DataGridCellInfo(this.datagrid1.StartCell);
					var selectedCells = new List<Test>();
					foreach (DataGridCellInfo selectedCell in this.datagrid1.SelectedCells)
					{
						if ((selectedCell.Item as Test).Status != MercuryTestStatus.Complete)
						{
							selectedCells.Add(selectedCell.Item as Test);
						}
					}

					this.ViewModel.FillField(field, startCelldata.Item as Test, selectedCells);
					break;

				default:
					throw new Exception("Unknown filltype");
			}
		}

		private void OnLostFocus(object sender, RoutedEventArgs e)
		{
		}

		/// <summary>
		/// The view rebinds every time visibility changes, but the remaining steps run only when it
		/// becomes visible.
		/// </summary>
		private void OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
            var dataContext = this.DataContext;
			this.DataContext = null;
			this.DataContext = dataContext;
			

			if ((bool)e.NewValue == false)
				return;


			// Selections are cleared only when the filter is actually changing. For example, going
			// from another filter to ActiveTestsOnly clears the selection, while staying on
			// ActiveTestsOnly keeps it.
			if (this.ViewModel.Model.FilterType != FilterType.ActiveTestsOnly)
				this.ViewModel.Model.UnselectAll();

			this.ViewModel.Model.FilterType = FilterType.ActiveTestsOnly;

			if (!(this.DataContext is IQueuedViewModel))
				return;

			var filteredTests = ((IQueuedViewModel)this.DataContext).Model.GetListFilteredTests(FilterType.ActiveTestsOnly);
			if (filteredTests.Count == 0)
				return;

			// If no active test is selected, the first one is selected so the view always has a
			// current test. An empty list returns earlier.
			var found = false;
			foreach (var test in filteredTests.Where(test => test.IsSelected))
			{
				found = true;
			}

			if (found == false)
			{
				filteredTests[0].IsSelected = true;
			}
		}

		private void OnGotFocus(object sender, RoutedEventArgs e)
		{
		}

		/// <summary>
		/// Subscribed in OnLoaded; runs when the view model raises AbandonEdits.
		/// </summary>
		private void ViewModel_AbandonEdits(object sender, EventArgs e)
		{
			this.datagrid1.CommitEdit();
			this.datagrid1.CancelEdit();
		}

		/// <summary>
		/// For a completed test the grid edit is cancelled, and the click is then still passed to
		/// ComboBoxHandler.
		/// </summary>
		protected void ComboBox_PreviewMouseDown(object sender, MouseButtonEventArgs e)
		{
			var combobox = sender as ComboBox;

			//If test complete we want to cancel the editing and just show the value but not allow it to be changed.
			if (((ITest)combobox.DataContext).Status == MercuryTestStatus.Complete)
				this.datagrid1.CancelEdit();

			ComboBoxHandler.ComboBox_PreviewMouseDown(sender, e, this.datagrid1);
		}

		private void DataGrid_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
		{
			ColumnHandler.ShrinkColumns(sender, e);
		}


		private void OnLoaded(object sender, RoutedEventArgs e)
		{
			this.ViewModel.AbandonEdits += this.ViewModel_AbandonEdits;
			this.ViewModel.PropertyChanged += ViewModel_PropertyChanged;
		}

		/// <summary>
		/// Either check cancels the edit on its own: a Complete test, or a Guardian user without
		/// CanUserModifyUsersSettings. When Guardian is null, only the status check applies.
		/// </summary>
		private void Datagrid1_OnBeginningEdit(object sender, DataGridBeginningEditEventArgs e)
		{
			if (((ITest)e.Row.DataContext).Status == MercuryTestStatus.Complete)
				e.Cancel = true;

			var guardian = ((ITest) e.Row.DataContext).TestService.ApplicationService.Guardian;

			if (guardian != null && !guardian.CurrentUser.IsEnabled(SettingConstants.CanUserModifyUsersSettings))
				e.Cancel = true;
		}

		private void Datagrid1_OnMouseRightButtonUp(object sender, MouseButtonEventArgs e)
		{
			// Hit-tests at the click point and walks up the visual parents until it reaches a
			// DataGridCell or the root.
			DependencyObject visual = VisualTreeHelper.GetParent(VisualTreeHelper.HitTest(sender as Visual, e.GetPosition(sender as IInputElement)).VisualHit);

			while ((visual != null) && (!(visual is DataGridCell)))
				visual = VisualTreeHelper.GetParent(visual);

			this._rightClickCell = visual as DataGridCell;
		}

        /// <summary>
        /// Each column's rendered width becomes its minimum before the width is set to Auto.
        /// Columns can then grow with their content but never shrink below their first layout.
        /// </summary>
        private void Datagrid1_OnLoaded(object sender, RoutedEventArgs e)
        {
            foreach (var dataGridColumn in this.datagrid1.Columns)
            {
                dataGridColumn.MinWidth = dataGridColumn.ActualWidth;
                dataGridColumn.Width = DataGridLength.Auto;
            }
        }
    }
}
