using System;
using System.Windows;
using System.Windows.Controls;
using Fenvato.PrintManager.DataScope.ViewModels;

namespace Fenvato.PrintManager.DataScope.Views
{
    /// <summary>
    /// Interaction logic for PrintManagerDataScopeWindow.xaml
    /// </summary>
    public partial class PrintManagerDataScopeWindow : Window
    {
        private readonly DataScopeService _dataScopeService = new DataScopeService();

        public PrintManagerDataScopeWindow()
        {
            InitializeComponent();

            var viewModel = new PrintManagerDatascopeViewModel();
            DataContext = viewModel;

            // From here on the print manager service's trace data reaches the view model.
            _dataScopeService.Startup(viewModel);
            Closed += OnClosed;
        }

        private void OnTraceDataSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Brings an entry selected by Find into view.
            if (_traceDataListBox.SelectedItem != null)
            {
                _traceDataListBox.ScrollIntoView(_traceDataListBox.SelectedItem);
            }
        }

        private void OnClosed(object sender, EventArgs e)
        {
            _dataScopeService.Stop();
            _dataScopeService.Dispose();
        }
    }
}
