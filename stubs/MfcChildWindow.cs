// Stand-in for the GenericClasses library: the host's base of WPF windows opened from the MFC program.
using System.Windows;

namespace GenericClasses
{
	public class MfcChildWindow : Window
	{
		/// <summary>
		/// Exceptions that reach the window's dispatcher unhandled go to the reporter.
		/// </summary>
		protected void RegisterFatalErrorReporter(IFatalErrorReporter reporter)
		{
			Dispatcher.UnhandledException += (sender, e) =>
			{
				reporter.ReportFatalError(e.Exception);
				e.Handled = true;
			};
		}
	}
}
