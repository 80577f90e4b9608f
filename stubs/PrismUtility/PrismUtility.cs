// Stand-in for the maker's PrismUtility assembly: the view base classes and the module base class.
using System;
using System.Collections.Generic;
using System.Windows.Controls;

namespace CalroVex.PrismUtility
{
    public class View<T> : UserControl where T : class
    {
        public T ViewModel => DataContext as T;
    }

    public class NavigationView<T> : View<T> where T : class
    {
    }

    public abstract class Module
    {
        /// <summary> The view types registered under each region, for the host to show. </summary>
        public Dictionary<string, List<Type>> Regions { get; } = new Dictionary<string, List<Type>>();

        public abstract void Initialize();

        protected void RegisterSimpleView<TView>(string regionName)
        {
            if (!Regions.TryGetValue(regionName, out var views))
            {
                Regions[regionName] = views = new List<Type>();
            }

            views.Add(typeof(TView));
        }
    }
}
