// Stand-in for the GenericClasses library: what MfcChildWindow hands an unhandled exception to.
using System;

namespace GenericClasses
{
	public interface IFatalErrorReporter
	{
		void ReportFatalError(Exception exception);
	}
}
