// Stand-in for the maker's TAResourcesXAML assembly: its text box controls.
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;

namespace CalroVex.TAResourcesXAML.Controls
{
    public class TextBoxDelayLostMouseUpdate : TextBox
    {
    }

    public class NumericTextBox : TextBox
    {
        protected override void OnPreviewTextInput(TextCompositionEventArgs e)
        {
            e.Handled = !e.Text.All(char.IsDigit);
            base.OnPreviewTextInput(e);
        }
    }
}
