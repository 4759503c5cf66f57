// Stand-in for the host's help: the accounting program opens its help pages here.
using System;
using System.Windows;
using GenericClasses;

namespace Example
{
	internal class HelpTextCallback : IHelpTextCallback
	{
		public void ShowHelpText(string helpText, IntPtr parentWindow)
		{
			MessageBox.Show("Här visar programmet hjälpen för periodisk sammanställning.", "Hjälp");
		}
	}
}
