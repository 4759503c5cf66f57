// Stand-in for the maker's service layer: reports a fatal error in a message box.
using System;
using System.Windows;
using GenericClasses;

namespace Draravo.ServiceLayer.Domain.Implementations
{
	public class FatalErrorReporter : IFatalErrorReporter
	{
		public void ReportFatalError(Exception exception)
		{
			MessageBox.Show("Ett allvarligt fel har inträffat:\n" + exception, "Fel", MessageBoxButton.OK, MessageBoxImage.Error);
		}
	}
}
