/*
 * Provides the last wizard page, with three checkboxes: print the report, open a web page and open
 * the export folder. Their states are loaded from the company ini file when the page is built,
 * with "J" meaning checked. MainDialog reads the three properties in Finish and then calls Save.
 * Save writes all three flags back as "J" or "N". Next is always allowed here.
 */
using System;
using System.Windows.Controls;
using IOLibs;
using System.Diagnostics;
using System.Windows.Navigation;

namespace Draravo.NET.GUI.PeriodSammanstallningGUI.Pages
{
	/// <summary>
	/// Interaction logic for PageFinish.xaml
	/// </summary>
	public partial class PageFinish : UserControl, IPage
	{
		private IniFile _foretagIniFile;

		public PageFinish(IniFile foretagIniFile)
		{
			_foretagIniFile = foretagIniFile;

			InitializeComponent();

			Load();
		}

		private void Load()
		{
			try
			{
				// Only an exact, case-sensitive "J" checks a box. If a read throws, the remaining
				// boxes keep their XAML defaults.
				chkPrint.IsChecked = string.CompareOrdinal(_foretagIniFile.GetValue("PrintPeriodSammanstallning", "ESKD"), "J") == 0;
				chkOpenWebpage.IsChecked = string.CompareOrdinal(_foretagIniFile.GetValue("OpenWebpagePeriodSammanstallning", "ESKD"), "J") == 0;
				chkOpenFolder.IsChecked = string.CompareOrdinal(_foretagIniFile.GetValue("OpenFolderPeriodSammanstallning", "ESKD"), "J") == 0;
			}
			catch (System.Exception)
			{
			}
		}

		public void Save()
		{
			try
			{
				// An indeterminate (null) checkbox is stored as "N". If any write throws, the ini
				// file's Save is skipped and the error is ignored.
				_foretagIniFile.WriteValue("PrintPeriodSammanstallning", "ESKD", (chkPrint.IsChecked.HasValue && chkPrint.IsChecked.Value) ? "J" : "N");
				_foretagIniFile.WriteValue("OpenWebpagePeriodSammanstallning", "ESKD", (chkOpenWebpage.IsChecked.HasValue && chkOpenWebpage.IsChecked.Value) ? "J" : "N");
				_foretagIniFile.WriteValue("OpenFolderPeriodSammanstallning", "ESKD", (chkOpenFolder.IsChecked.HasValue && chkOpenFolder.IsChecked.Value) ? "J" : "N");
				_foretagIniFile.Save();
			}
			catch (System.Exception)
			{
			}
		}

		public void Activate()
		{
		}

		private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
		{
			Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri));
			// Marking the event handled keeps the hosting frame from navigating to the link
			// itself.
			e.Handled = true;
		}

		public bool IsNextPageAllowed()
		{
			return true;
		}

		public bool PrintChecked
		{
			get
			{
				// A null (indeterminate) state counts as unchecked.
				if (chkPrint.IsChecked.HasValue)
				{
					return chkPrint.IsChecked.Value;
				}
				return false;
			}
		}

		public bool OpenWebpageChecked
		{
			get
			{
				if (chkOpenWebpage.IsChecked.HasValue)
				{
					return chkOpenWebpage.IsChecked.Value;
				}
				return false;
			}
		}

		public bool OpenFolderChecked
		{
			get
			{
				if (chkOpenFolder.IsChecked.HasValue)
				{
					return chkOpenFolder.IsChecked.Value;
				}
				return false;
			}
		}
	}
}
