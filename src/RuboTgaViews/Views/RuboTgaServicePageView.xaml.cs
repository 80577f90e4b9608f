using System.Windows.Controls;

namespace CalroVex.RuboTgaViews.Views
{
    /// <summary>
    ///     Interaction logic for RuboTgaServicePageView.xaml
    /// </summary>
    internal partial class RuboTgaServicePageView : UserControl
    {
        public RuboTgaServicePageView() { InitializeComponent(); }
    }
}
