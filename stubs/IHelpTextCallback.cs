// Stand-in for the GenericClasses library: the host implements this to show its help.
using System;

namespace GenericClasses
{
	public interface IHelpTextCallback
	{
		void ShowHelpText(string helpText, IntPtr parentWindow);
	}
}
