using System.Windows.Controls;

namespace CalroVex.RuboTgaViews.Views.Calibrations.CalibrationData
{
    /// <summary>
    ///     Interaction logic for WeightCalDataView.xaml
    /// </summary>
    internal partial class WeightCalDataView : UserControl
    {
        public WeightCalDataView() { InitializeComponent(); }
    }
}
