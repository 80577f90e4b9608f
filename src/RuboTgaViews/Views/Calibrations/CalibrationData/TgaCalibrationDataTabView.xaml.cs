using System.Windows.Controls;

namespace CalroVex.RuboTgaViews.Views.Calibrations.CalibrationData
{
    /// <summary>
    ///     Interaction logic for TgaCalibrationDataTabView.xaml
    /// </summary>
    internal partial class TgaCalibrationDataTabView : UserControl
    {
        public TgaCalibrationDataTabView() { InitializeComponent(); }
    }
}
