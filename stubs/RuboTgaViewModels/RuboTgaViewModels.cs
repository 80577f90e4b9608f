// Stand-in for the maker's RuboTgaViewModels assembly: the view-model contracts that the Rubo TGA views ask for.
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using CalroVex.InstrumentSupport;
using CalroVex.MercuryCommonTestService;

namespace CalroVex.RuboTgaViewModels.ViewModels
{
    public interface IRuboGeneralViewModel
    {
    }

    public interface IRuboTgaStatusViewModel
    {
        Control Progress { get; }
    }
}

namespace CalroVex.RuboTgaViewModels.ViewModels.Calibrations.AutoCalibrations
{
    public interface IRuboAutoCalibrationTabModel
    {
        List<ITest> GatherTests();
    }

    public interface IRuboAutoCalibrationTabViewModel
    {
        IRuboAutoCalibrationTabModel Model { get; }

        ITestService TestService { get; }

        INotificationService NotificationService { get; }
    }

    public interface IRuboCurieAutoCalViewModel
    {
        double RampRate { get; set; }
    }
}

namespace CalroVex.RuboTgaViewModels.ViewModels.Calibrations.WeightCal
{
    public enum WeightCalibrationState
    {
        Idle,
        Taring,
        CompletedTaring,
        Measuring,
        Completed
    }

    public interface IRuboAutoWeightCalViewModel
    {
        bool AutoCalRadio { get; }

        bool VerifyAfterCheckBox { get; }
    }

    public interface ISemiWeightCalViewModel : INotifyPropertyChanged
    {
        bool IsFurnaceOpen { get; }

        WeightCalibrationState State { get; }

        WeightCalibrationState WeightCalibrationState { get; }
    }

    public interface IWeightCalMainViewModel
    {
        Control BalanceUiControl { get; }
    }
}
