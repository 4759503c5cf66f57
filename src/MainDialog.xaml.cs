/*
 * Runs a four-step wizard that collects a period, shows a calculated overview, takes contact
 * details and then finishes with export and optional follow-up actions. Only one page sits in the
 * frame at a time, chosen by an index into _pages that Back and Next move. Moving forward off the
 * period page starts the overview calculation and passes the same dates to the report executor.
 * Pages call UpdateNextButton through IGuideCallback whenever their readiness changes. On the last
 * page Next runs Finish, which exports, runs the chosen actions, has the pages save their settings
 * and closes the dialog.
 */
using System;
using System.Windows;
using GenericClasses;
using Draravo.ServiceLayer.Domain.Implementations;
using IndependentUtilsCS.Validation;
using IOLibs;
using Draravo.NET.GUI.PeriodSammanstallningGUI.Pages;

namespace Draravo.NET.GUI.PeriodSammanstallningGUI
{
	/// <summary>
	/// Interaction logic for MainDialog.xaml
	/// </summary>
	public partial class MainDialog : GenericClasses.MfcChildWindow, IGuideCallback
	{
		/// <summary>
		/// One reporter instance is shared by every dialog and registered with the base window in
		/// each constructor.
		/// </summary>
		private static readonly IFatalErrorReporter _fatalErrorReporter = new FatalErrorReporter();

		private readonly IHelpTextCallback _helpTextCallback;

		/// <summary>
		/// Stays within 0 to _pages.Length - 1: Back is disabled at 0, and Next on the last page
		/// calls Finish instead of incrementing.
		/// </summary>
		private int _selectedPage = 0;
		private readonly PagePeriod _pagePeriod;
		private readonly PageOverview _pageOverview;
		private readonly PageResponsiblePerson _pageResponsiblePerson;
		private readonly PageFinish _pageFinish;
		/// <summary>
		/// The array order is the wizard order, and btnNext_Click relies on the finish page being
		/// last.
		/// </summary>
		private readonly IPage[] _pages;

		private IPeriodiskSammanstallningModel _model;
		private readonly IReportExecutor _reportExecutor;

		public MainDialog(IHelpTextCallback helpTextCallback, RekarInfo rekarInfo, IniFile foretagIniFile, PhoneNumberValidatorCS phoneNumberValidatorCs, IPeriodiskSammanstallningModel model, IReportExecutor reportExecutor)
		{
			_helpTextCallback = helpTextCallback;

			_model = model;
			_reportExecutor = reportExecutor;

			_pagePeriod = new PagePeriod(foretagIniFile, rekarInfo);
			_pageOverview = new PageOverview(this, _model, reportExecutor);
			_pageResponsiblePerson = new PageResponsiblePerson(this, phoneNumberValidatorCs);
			_pageFinish = new PageFinish(foretagIniFile);

			this.InitializeComponent();

			RegisterFatalErrorReporter(_fatalErrorReporter);

			_pages = new IPage[] { _pagePeriod, _pageOverview, _pageResponsiblePerson, _pageFinish };

			// This needs InitializeComponent to have run, because it sets the frame content and
			// both buttons.
			UpdatePageAndButtons();
		}

		public static MainDialog Create(IHelpTextCallback helpTextCallback, RekarInfo rekarInfo, IniFile foretagIniFile, PhoneNumberValidatorCS phoneNumberValidatorCs, IPeriodiskSammanstallningModel model, IReportExecutor reportExecutor)
		{
			return new MainDialog(helpTextCallback, rekarInfo, foretagIniFile, phoneNumberValidatorCs, model, reportExecutor);
		}

		private void btnCancel_Click(object sender, RoutedEventArgs e)
		{
			Close();
		}

		private void btnBack_Click(object sender, RoutedEventArgs e)
		{
			// There is no bounds check here; the disabled Back button at index 0 prevents going
			// below zero. Activate is not called when going back.
			_selectedPage--;

			UpdatePageAndButtons();
		}

		private void btnNext_Click(object sender, RoutedEventArgs e)
		{
			if (_selectedPage == _pages.Length - 1)
			{
				Finish();
				return;
			}

			// PageOverview recalculates only when the dates differ from its last run, so going
			// back and forward with the same period keeps the earlier result.
			if (_pages[_selectedPage] is PagePeriod)
			{
				_pageOverview.CollectAndCalculate(_pagePeriod.SelectedPeriod.StartDate, _pagePeriod.SelectedPeriod.EndDate);
				_reportExecutor.SetPeriod(_pagePeriod.SelectedPeriod.StartDate, _pagePeriod.SelectedPeriod.EndDate);
			}

			_selectedPage++;

			// Activate is called only on forward moves, before the page becomes the frame content.
			_pages[_selectedPage].Activate();

			UpdatePageAndButtons();
		}

		private void Finish()
		{
			// The first name and surname are joined with one space. The returned path is later
			// used to select the exported file in Explorer.
			var filePath = _model.Export(_pageResponsiblePerson.FirstName + " " + _pageResponsiblePerson.Surname, _pageResponsiblePerson.PhoneNumber, _pageResponsiblePerson.Email);
			if (_pageFinish.PrintChecked)
			{
				PrintReport();
			}
			if (_pageFinish.OpenWebpageChecked)
			{
				OpenWebpage();
			}
			if (_pageFinish.OpenFolderChecked)
			{
				OpenFolder(filePath);
			}

			// Settings are saved only after a completed export, so Cancel closes without saving
			// anything.
			_pagePeriod.Save();
			_pageResponsiblePerson.SaveValuesToRegistry();
			_pageFinish.Save();

			Close();
		}

		private void PrintReport()
		{
			_reportExecutor.PrintReportPeriodSammanstallning();
		}

		private static void OpenWebpage()
		{
			try
			{
				// Any failure to start the browser is ignored, so Finish still saves settings and
				// closes.
				System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("http://www.skatteverket.se/filoverforing"));
			}
			catch { }
		}

		private static void OpenFolder(string filePath)
		{
			try
			{
				// Forward slashes become backslashes before the path is passed, so "C:/x/a.xml" is
				// sent as "/select,C:\x\a.xml".
				System.Diagnostics.Process.Start("explorer.exe", "/select," + filePath.Replace('/', '\\'));
			}
			catch { }
		}

		private void btnHelp_Click(object sender, RoutedEventArgs e)
		{
			_helpTextCallback.ShowHelpText("", IntPtr.Zero);
		}

		/// <summary>
		/// This is public so that pages can refresh the button through IGuideCallback. It also
		/// relabels Next for the last page.
		/// </summary>
		public void UpdateNextButton()
		{
			btnNext.Content = _selectedPage == _pages.Length - 1 ? "Slutför" : "Nästa >";
			btnNext.IsEnabled = _pages[_selectedPage].IsNextPageAllowed();
		}

		private void UpdatePageAndButtons()
		{
			frmPageContainer.Content = _pages[_selectedPage];

			btnBack.IsEnabled = _selectedPage > 0;

			UpdateNextButton();
		}
	}
}
