// Stand-in for the host's reports: rendering them is the accounting program's, so each one is named in a message box.
using System;
using System.Windows;
using Draravo.NET.GUI.PeriodSammanstallningGUI;

namespace Example
{
	internal class ReportExecutor : IReportExecutor
	{
		private DateTime _startDate;
		private DateTime _endDate;

		public void SetPeriod(DateTime startDate, DateTime endDate)
		{
			_startDate = startDate;
			_endDate = endDate;
		}

		public void PreviewReportPeriodSammanstallning()
		{
			Show("Förhandsgranskning av Periodisk sammanställning");
		}

		public void PreviewReportPeriodSammanstallningControl()
		{
			Show("Förhandsgranskning av Kontrollrapport");
		}

		public void PrintReportPeriodSammanstallning()
		{
			Show("Utskrift av Periodisk sammanställning");
		}

		private void Show(string report)
		{
			MessageBox.Show(report + "\nPeriod: " + _startDate.ToString("yyyy-MM-dd") + " - " + _endDate.ToString("yyyy-MM-dd"), "Rapport");
		}
	}
}
