using System.Windows;

namespace CalroVex.RuboTgaViews.Converters
{
    /// <summary>
    ///     Interaction logic for RuboTgaConvertersDictionary.xaml
    /// </summary>
    public partial class RuboTgaConvertersDictionary : ResourceDictionary
    {
        public RuboTgaConvertersDictionary() { InitializeComponent(); }
    }
}
