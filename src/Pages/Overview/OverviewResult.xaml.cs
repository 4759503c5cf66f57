/*
 * Shows the result step of the guide: its two buttons hand the work to the injected report
 * executor, one previewing the periodic summary report and the other its control report.
 */
namespace Draravo.NET.GUI.PeriodSammanstallningGUI.Pages.Overview
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for OverviewResult.xaml
    /// </summary>
    public partial class OverviewResult : UserControl
    {
        /// <summary>
        /// Supplied by the caller and used for both previews; this control never sets the period
        /// itself.
        /// </summary>
        private readonly IReportExecutor _reportExecutor;
        public OverviewResult(IReportExecutor reportExecutor)
        {
            this._reportExecutor = reportExecutor;
            this.InitializeComponent();
        }

        private void btnShowReport_Click(object sender, RoutedEventArgs e)
        {
            this._reportExecutor.PreviewReportPeriodSammanstallning();
        }

        private void btnShowControlReport_Click(object sender, RoutedEventArgs e)
        {
            this._reportExecutor.PreviewReportPeriodSammanstallningControl();
        }
    }
}
