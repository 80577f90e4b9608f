/*
 * Sets up the views for this instrument. It merges two resource dictionaries into the
 * application's resources and then pairs each view type with a region name through
 * RegisterSimpleView. Each registration is a single call with a view type parameter and a region
 * name string. Two regions each receive two view types: StatusRegion gets the status view and the
 * debug status view, and FormRegion gets the form view and the debug form view. The calibration
 * views follow in a separate group.
 */
using System.Windows;
using CalroVex.MercuryCommonViews.Views;
using CalroVex.MercuryCommonViews.Views.DebugViews;
using CalroVex.PrismUtility;
using CalroVex.RuboTgaViews.Converters;
using CalroVex.RuboTgaViews.Views;
using CalroVex.RuboTgaViews.Views.Calibrations.AutoCalibrations;
using CalroVex.RuboTgaViews.Views.Calibrations.CalibrationData;
using CalroVex.RuboTgaViews.Views.Calibrations.WeightCal;

namespace CalroVex.RuboTgaViews
{
    internal class Module : PrismUtility.Module
    {
        public override void Initialize()
        {
            // The two dictionaries are merged at application level, so their resources, including
            // the converters, can be found by any view registered below.
            Application.Current.Resources.MergedDictionaries.Add(new RuboResourceDictionary());
            Application.Current.Resources.MergedDictionaries.Add(new RuboTgaConvertersDictionary());

            RegisterSimpleView<RuboTgaStatusView>("StatusRegion");
            RegisterSimpleView<DebugStatusView>("StatusRegion");
            RegisterSimpleView<SignalsView>("SignalsRegion");
            RegisterSimpleView<GeneralView>("GeneralRegion");
            RegisterSimpleView<SelectionView>("SelectionRegion");
            RegisterSimpleView<RuboTgaTableView>("TableRegion");
            RegisterSimpleView<RuboTgaFormView>("FormRegion");
            RegisterSimpleView<DebugFormView>("FormRegion");
            RegisterSimpleView<RuboTgaRunningTableView>("RunningTableRegion");
            RegisterSimpleView<WeightCalMainView>("WeightCalTabRegion");
            RegisterSimpleView<CommonServicePageView>("ServicePageRegion");

            RegisterSimpleView<TgaCalibrationDataTabView>("CalibrationDataTabRegion");
            RegisterSimpleView<RuboCurieCalDataView>("CurieCalDataRegion");
            RegisterSimpleView<WeightCalDataView>("WeightCalDataRegion");
            RegisterSimpleView<AutoCalibrationTabView>("CalibrationSetupTabRegion");
            RegisterSimpleView<RuboCurieAutoCalView>("CurieRegion");
            RegisterSimpleView<AutoWeightCalView>("AutoWeightCalRegion");
            RegisterSimpleView<SemiWeightCalView>("SemiWeightCalRegion");
            RegisterSimpleView<RuboTgaServicePageView>("InstrumentSpecificServicePageRegion");
            RegisterSimpleView<RoomTempView>("RoomTempRegion");
        }
    }
}
