// Does the host accounting program's part: opens the wizard on the accounting year 2026.
using System;
using System.Windows;
using Draravo.NET.GUI.PeriodSammanstallningGUI;
using IndependentUtilsCS.Validation;
using IOLibs;

namespace Example
{
	internal static class Program
	{
		[STAThread]
		private static void Main()
		{
			// The periodicity window that the period page keeps is never shown, so the
			// application ends with the wizard rather than with its last window.
			var application = new Application { ShutdownMode = ShutdownMode.OnMainWindowClose };
			var rekarInfo = new RekarInfo(12601, 12612, RekarInfo.RekarStatus.ClosedOrAlone);

			application.Run(MainDialog.Create(new HelpTextCallback(), rekarInfo, new IniFile("foretag.ini"), new PhoneNumberValidatorCS(), new SalesModel(), new ReportExecutor()));
		}
	}
}
