/*
 * Provides a modal dialog for choosing a monthly or quarterly reporting interval. The choice is
 * stored in the company ini file as the enum's integer text. The copy constructor takes its
 * selection from another window instead of from the file. OK closes the dialog with DialogResult
 * true.
 */
using System;
using System.Windows;
using IOLibs;
using System.Globalization;

namespace Draravo.NET.GUI.PeriodSammanstallningGUI
{
	/// <summary>
	/// Interaction logic for PeriodicitetWindow.xaml
	/// </summary>
	internal partial class PeriodicitetWindow : Window
	{
		public enum PeriodicityEnum
		{
			Monthly,
			Quarterly
		}

		private readonly IniFile _foretagIniFile;

		public PeriodicityEnum Periodicity
		{
			get
			{
				// Anything other than a checked monthly button, including null, yields Quarterly.
				if (rbVarjeManad.IsChecked.HasValue)
				{
					if (rbVarjeManad.IsChecked.Value)
					{
						return PeriodicityEnum.Monthly;
					}
				}
				return PeriodicityEnum.Quarterly;
			}
		}

		public PeriodicitetWindow(IniFile foretagIniFile)
		{
			_foretagIniFile = foretagIniFile;

			InitializeComponent();

			Load();
		}

		public PeriodicitetWindow(PeriodicitetWindow other)
		{
			_foretagIniFile = other._foretagIniFile;

			InitializeComponent();

			if (other.Periodicity == PeriodicityEnum.Monthly)
			{
				rbVarjeManad.IsChecked = true;
			}
			else
			{
				rbTredjeManad.IsChecked = true;
			}
		}

		private void Load()
		{
			try
			{
				// Monthly's value is 0, so only the text "0" selects monthly. A missing value or
				// any other text selects quarterly.
				if (string.CompareOrdinal(_foretagIniFile.GetValue("PeriodSammanstallningPeriodicitet", "ESKD"), ((int)PeriodicityEnum.Monthly).ToString(CultureInfo.InvariantCulture)) == 0)
				{
					rbVarjeManad.IsChecked = true;
				}
				else
				{
					rbTredjeManad.IsChecked = true;
				}
			}
			catch (System.Exception)
			{
			}
		}

		public void Save()
		{
			try
			{
				// This writes "0" for Monthly or "1" for Quarterly, which Load reads back.
				_foretagIniFile.WriteValue("PeriodSammanstallningPeriodicitet", "ESKD", ((int)Periodicity).ToString(CultureInfo.InvariantCulture));
				_foretagIniFile.Save();
			}
			catch (System.Exception)
			{
			}
		}

		private void btnOk_Click(object sender, RoutedEventArgs e)
		{
			DialogResult = true;
			Close();
		}
	}
}
