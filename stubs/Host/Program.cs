// Stand-in for the Rubo TGA instrument program: it loads the module, shows each region that the module filled
// and hands each view the view model that its View<T> asks for.
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using CalroVex.PrismUtility;

namespace CalroVex.Host
{
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            var application = new Application();
            var module = (PrismUtility.Module) Activator.CreateInstance(Type.GetType("CalroVex.RuboTgaViews.Module, RuboTgaViews", true));
            module.Initialize();

            var testService = new TestService();
            var viewModels = new object[]
            {
                new TableViewModel(testService), new StatusViewModel(), new AutoCalibrationViewModel(testService), new WeightCalViewModel()
            };

            var regions = new TabControl();

            foreach (var region in module.Regions)
            {
                var views = new StackPanel();

                foreach (var viewType in region.Value)
                {
                    var view = (FrameworkElement) Activator.CreateInstance(viewType);
                    var viewModelType = AskedViewModel(viewType);
                    view.DataContext = viewModels.FirstOrDefault(viewModel => viewModelType?.IsInstanceOfType(viewModel) == true);
                    views.Children.Add(view);
                }

                regions.Items.Add(new TabItem { Header = region.Key, Content = views });
            }

            application.Run(new Window { Title = "Rubo TGA", Content = regions });
        }

        private static Type AskedViewModel(Type viewType)
        {
            for (var type = viewType; type != null; type = type.BaseType)
            {
                if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(View<>))
                {
                    return type.GetGenericArguments()[0];
                }
            }

            return null;
        }
    }
}
