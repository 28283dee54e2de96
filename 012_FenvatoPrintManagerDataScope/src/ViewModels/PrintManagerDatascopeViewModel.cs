namespace Fenvato.PrintManager.DataScope.ViewModels
{
    using System;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Threading;
    using System.Windows;
    using Fenvato.PrintManager.Common;
    using Fenvato.Printing;

    /// <summary>
    /// Represents the data scope window's view model: the trace data received from the print
    /// manager service, and Find over it.
    /// </summary>
    public class PrintManagerDatascopeViewModel : ViewModelBase
    {
        private int _sequence;
        private DataScopeTraceData _selectedTraceData;

        /// <summary>
        /// Initializes a new instance of the <see cref="PrintManagerDatascopeViewModel" /> class.
        /// </summary>
        public PrintManagerDatascopeViewModel()
        {
            TraceDataList = new ObservableCollection<DataScopeTraceData>();
            FindTraceViewModel = new FindTraceViewModel();
            FindTraceViewModel.Find += OnFind;
        }

        /// <summary>
        /// Gets the received trace data, oldest first.
        /// </summary>
        public ObservableCollection<DataScopeTraceData> TraceDataList { get; private set; }

        /// <summary>
        /// Gets the find bar's view model.
        /// </summary>
        public FindTraceViewModel FindTraceViewModel { get; private set; }

        /// <summary>
        /// Gets or sets the selected trace data (where Find starts and what it selects).
        /// </summary>
        public DataScopeTraceData SelectedTraceData
        {
            get
            {
                return _selectedTraceData;
            }

            set
            {
                if (_selectedTraceData != value)
                {
                    _selectedTraceData = value;
                    RaisedPropertyChanged("SelectedTraceData");
                }
            }
        }

        /// <summary>
        /// Adds trace data sent by the print manager service. DataScopeService calls this on a WCF
        /// thread, so the entry is added on the UI thread.
        /// </summary>
        /// <param name="e">The trace data.</param>
        public void OnDataScopeReceived(TraceData e)
        {
            var traceData = new DataScopeTraceData(Interlocked.Increment(ref _sequence), e.TraceType,
                e.DeviceOrdinal.ToString(), e.Data == null ? typeof(object) : e.Data.GetType(), e.Data);
            Application.Current.Dispatcher.BeginInvoke(new Action(() => TraceDataList.Add(traceData)));
        }

        /// <summary>
        /// Selects the next entry after the selected one ("Up": before it) whose text or bytes
        /// contain the find text.
        /// </summary>
        private void OnFind(object sender, FindEventArgs e)
        {
            var traceDataList = e.Direction == "Up" ? TraceDataList.Reverse().ToList() : TraceDataList.ToList();
            var found = traceDataList.Skip(traceDataList.IndexOf(SelectedTraceData) + 1)
                .FirstOrDefault(t => t.StringData.IndexOf(e.FindText, StringComparison.OrdinalIgnoreCase) >= 0
                    || t.ByteData.IndexOf(e.FindText, StringComparison.OrdinalIgnoreCase) >= 0);
            if (found != null)
            {
                SelectedTraceData = found;
            }
        }
    }
}
