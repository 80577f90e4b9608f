using System.Windows.Controls;

namespace CalroVex.RuboTgaViews.Views.Calibrations.CalibrationData
{
    /// <summary>
    ///     Interaction logic for RuboCurieCalDataView.xaml
    /// </summary>
    internal partial class RuboCurieCalDataView : UserControl
    {
        public RuboCurieCalDataView() { InitializeComponent(); }
    }
}
