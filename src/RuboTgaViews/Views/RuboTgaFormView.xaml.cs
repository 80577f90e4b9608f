/*
 * Provides the procedure form view. Load and Save buttons open file dialogs filtered to .tprc and
 * pass the chosen path to the model's LoadProcedure or SaveProcedure. On its first Loaded event
 * the view refreshes the current item's validation flags. Losing focus and changing a selection
 * both call NotifyCurrent on the model.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using CalroVex.PrismUtility;
using CalroVex.MercuryCommonTestService.Model;
using CalroVex.MercuryCommonViewModels.ViewModel;

namespace CalroVex.RuboTgaViews.Views
{
    internal partial class RuboTgaFormView : View<IFormViewModel>
    {
        /// <summary>
        /// Set on the first Loaded event so that later Loaded events, which WPF raises each time
        /// the view is put back in the visual tree, skip the validation refresh.
        /// </summary>
        private bool _seenOnce;

        public RuboTgaFormView()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Clearing the DataContext and then restoring it makes every binding in the view read its
        /// source again, so the form shows current values after being hidden.
        /// </summary>
        private void OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var dataContext = this.DataContext;
            this.DataContext = null;
            this.DataContext = dataContext;
        }

        private void OnLoadButton(object sender, RoutedEventArgs e)
        {
            var openFileDialog = new OpenFileDialog { DefaultExt = ".tprc", Filter = "Procedure Files (.tprc)|*.tprc" };
            // ShowDialog returns a nullable bool, so comparing with true treats both a cancelled
            // dialog and a null result as no selection.
            if (openFileDialog.ShowDialog() == true)
            {
                this.ViewModel.Model.LoadProcedure(openFileDialog.FileName);
            }
        }

        private void OnSaveButton(object sender, RoutedEventArgs e)
        {
            var saveFileDialog = new SaveFileDialog() { FileName = "Procedure", DefaultExt = ".tprc", Filter = "Procedure files (.tprc)|*.tprc" };
            if (saveFileDialog.ShowDialog() == true)
            {
                this.ViewModel.Model.SaveProcedure(saveFileDialog.FileName);
            }
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            if (this._seenOnce)
                return;

            this._seenOnce = true;

            // Current can be null when no item is selected; the refresh is skipped in that case.
            if (this.ViewModel.Model.Current != null)
            {
                this.ViewModel.Model.Current.RefreshValidationFlags();
            }
        }

        private void OnLostFocus(object sender, RoutedEventArgs e)
        {
            this.ViewModel.Model.NotifyCurrent();
        }

        private void Selector_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // This handler checks ViewModel for null before use, whereas OnLostFocus does not.
            if (this.ViewModel != null)
            {
                this.ViewModel.Model.NotifyCurrent();
            }
        }
    }
}
