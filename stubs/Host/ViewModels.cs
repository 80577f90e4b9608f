// Stand-in for the Rubo TGA instrument program's test service and view models, as the module's views ask for them.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CalroVex.InstrumentSupport;
using CalroVex.MercuryCommonTestService;
using CalroVex.MercuryCommonTestService.Model;
using CalroVex.MercuryCommonTestService.Model.Enums;
using CalroVex.MercuryCommonViewModels.ViewModel;
using CalroVex.PublicInterfaces.Guardian;
using CalroVex.RuboTgaViewModels.ViewModels;
using CalroVex.RuboTgaViewModels.ViewModels.Calibrations.AutoCalibrations;
using CalroVex.RuboTgaViewModels.ViewModels.Calibrations.WeightCal;

namespace CalroVex.Host
{
    /// <summary> The tests that the design table, the running queue and the form share. </summary>
    internal class TestService : ITestService, IApplicationService, INotifyPropertyChanged
    {
        public TestService()
        {
            for (var i = 0; i < 3; i++)
            {
                Add(new Test());
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public ObservableCollection<ITest> Tests { get; } = new ObservableCollection<ITest>();

        public IApplicationService ApplicationService => this;

        /// <summary> No guardian: every user may edit. </summary>
        public IGuardian Guardian => null;

        public FilterType FilterType { get; set; }

        public ITest Current => Tests.FirstOrDefault(test => test.IsSelected) ?? Tests.FirstOrDefault();

        public void Add(ITest test)
        {
            test.TestService = this;
            Tests.Add(test);
        }

        /// <summary> The active tests, the one filter there is: those not yet complete. </summary>
        public List<ITest> GetListFilteredTests(FilterType filterType)
        {
            return Tests.Where(test => test.Status != MercuryTestStatus.Complete).ToList();
        }

        public void UnselectAll()
        {
            foreach (var test in Tests)
            {
                test.IsSelected = false;
            }
        }

        public void NotifyCurrent() { PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Current))); }

        public void LoadProcedure(string fileName)
        {
            Current.Status = (MercuryTestStatus) Enum.Parse(typeof(MercuryTestStatus), File.ReadAllText(fileName));
            NotifyCurrent();
        }

        public void SaveProcedure(string fileName) { File.WriteAllText(fileName, Current.Status.ToString()); }
    }

    internal class TableViewModel : IQueuedViewModel, IFormViewModel
    {
        public TableViewModel(ITestService model)
        {
            Model = model;
            Model.Tests.CollectionChanged += (sender, e) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("ItemCount"));
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public event EventHandler AbandonEdits;

        public ITestService Model { get; }

        public void FillField(string field, Test test, FillType fillType)
        {
            var index = Model.Tests.IndexOf(test);
            var rows = fillType == FillType.ApplyToAllRows ? Model.Tests
                : fillType == FillType.FillUpSelectedData || fillType == FillType.FillUpAndDecrement ? Model.Tests.Take(index)
                : Model.Tests.Skip(index + 1);

            FillField(field, test, rows.OfType<Test>().ToList());
        }

        public void FillField(string field, Test test, List<Test> selection)
        {
            var property = typeof(Test).GetProperty(field);

            foreach (var row in selection)
            {
                property.SetValue(row, property.GetValue(test));
            }
        }
    }

    internal class StatusViewModel : IRuboGeneralViewModel, IRuboTgaStatusViewModel
    {
        public Control Progress { get; } = new ProgressBar();
    }

    internal class AutoCalibrationViewModel : IRuboAutoCalibrationTabViewModel, IRuboAutoCalibrationTabModel, INotificationService, IRuboCurieAutoCalViewModel
    {
        private readonly List<ITest> tests = new List<ITest> { new Test() };

        public AutoCalibrationViewModel(ITestService testService) { TestService = testService; }

        public IRuboAutoCalibrationTabModel Model => this;

        public ITestService TestService { get; }

        public INotificationService NotificationService => this;

        public double RampRate { get; set; }

        public List<ITest> GatherTests() { return new List<ITest>(tests); }

        public void LogDebugMessage(string message) { Console.WriteLine(message); }
    }

    internal class WeightCalViewModel : IRuboAutoWeightCalViewModel, ISemiWeightCalViewModel, IWeightCalMainViewModel
    {
        private WeightCalibrationState state;

        public event PropertyChangedEventHandler PropertyChanged;

        public bool AutoCalRadio { get; set; } = true;

        public bool VerifyAfterCheckBox { get; set; }

        public bool IsFurnaceOpen { get; set; } = true;

        public WeightCalibrationState State
        {
            get => state;
            set
            {
                state = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(State)));
            }
        }

        public WeightCalibrationState WeightCalibrationState => State;

        public Control BalanceUiControl { get; } = new Label { Text = "Balance" };
    }
}
