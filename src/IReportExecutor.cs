/*
 * Sets the reporting period and previews or prints the periodic summary report and its control
 * report.
 */
namespace Draravo.NET.GUI.PeriodSammanstallningGUI
{
    using System;

    public interface IReportExecutor
    {
        void SetPeriod(DateTime startDate, DateTime endDate);

        void PreviewReportPeriodSammanstallning();

        void PreviewReportPeriodSammanstallningControl();

        void PrintReportPeriodSammanstallning();
    }
}
