using System.Windows.Controls;

namespace CalroVex.RuboTgaViews.Views
{
    /// <summary>
    ///     Interaction logic for RoomTempView.xaml
    /// </summary>
    internal partial class RoomTempView : UserControl
    {
        public RoomTempView() { InitializeComponent(); }
    }
}
