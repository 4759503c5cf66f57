using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using Draravo.NET.GUI.PeriodSammanstallningGUI.Pages.Overview;

namespace Draravo.NET.GUI.PeriodSammanstallningGUI.Pages
{
	/// <summary>
	/// Interaction logic for PageOverview.xaml
	/// </summary>
	public partial class PageOverview : UserControl, IPage
	{
		/// <summary>
		/// Working and Error both block Next. Warning still lets the user continue.
		/// </summary>
		private enum Status
		{
			Working,
			Ok,
			Warning,
			Error
		}
		
		public DateTime StartDate { get { return _startDate; } }
		public DateTime EndDate { get { return _endDate; } }

		private DateTime _startDate;
		private DateTime _endDate;

		private IGuideCallback _callback;

		private readonly IPeriodiskSammanstallningModel _model;

		private readonly BitmapImage _imageOK;
		private readonly BitmapImage _imageWarning;
		private readonly BitmapImage _imageStop;

		private readonly BitmapImage _imageOkSmall;
		private readonly BitmapImage _imageWarningSmall;
		private readonly BitmapImage _imageErrorSmall;

		private Status _status;

		/// <summary>
		/// The worker for the current period. Only it shows its result, and one worker fills the
		/// model at a time.
		/// </summary>
		private BackgroundWorker _backgroundWorker;
		private readonly object _fillLock = new object();

		private readonly OverviewWorking _ucOverviewWorking = new OverviewWorking();
		private readonly OverviewResult _ucOverviewResult;

		public PageOverview(IGuideCallback callback, IPeriodiskSammanstallningModel model, IReportExecutor reportExecutor)
		{
			_callback = callback;
			_model = model;
			_ucOverviewResult = new OverviewResult(reportExecutor);

			InitializeComponent();

			_imageOK = new BitmapImage(new System.Uri("pack://application:,,,/PeriodSammanstallningGUI;component/Resources/Ikon Stor Ratt.ico"));
			_imageWarning = new BitmapImage(new System.Uri("pack://application:,,,/PeriodSammanstallningGUI;component/Resources/Ikon Stor Varning.ico"));
			_imageStop = new BitmapImage(new System.Uri("pack://application:,,,/PeriodSammanstallningGUI;component/Resources/Ikon Stor Stopp.ico"));

			_imageOkSmall = new BitmapImage(new System.Uri("pack://application:,,,/PeriodSammanstallningGUI;component/Resources/Ikon Liten Ratt.png"));
			_imageWarningSmall = new BitmapImage(new System.Uri("pack://application:,,,/PeriodSammanstallningGUI;component/Resources/Ikon Liten Varning.png"));
			_imageErrorSmall = new BitmapImage(new System.Uri("pack://application:,,,/PeriodSammanstallningGUI;component/Resources/Ikon Liten Fel.png"));
		}

		public void Activate()
		{
		}

		public bool IsNextPageAllowed()
		{
			return _status != Status.Error && _status != Status.Working;
		}

		public void CollectAndCalculate(DateTime startDate, DateTime endDate)
		{
			// This recalculates only when the period changed, so going back and forward with the
			// same period keeps the earlier result and status. Both fields start at
			// DateTime.MinValue, so a real period triggers the first run; a failed run resets
			// _startDate to it.
			if (startDate != _startDate || endDate != _endDate)
			{
				_startDate = startDate;
				_endDate = endDate;

				// This is set before the worker starts so Next stays disabled until UpdateStatus
				// has run.
				_status = Status.Working;

				frmContent.Content = _ucOverviewWorking;

				var backgroundWorker = new BackgroundWorker();
				_backgroundWorker = backgroundWorker;
				backgroundWorker.DoWork += CollectAndCalculateThreaded;
				backgroundWorker.RunWorkerCompleted += CollectAndCalculateFinished;
				backgroundWorker.RunWorkerAsync();
			}
		}

		/// <summary>
		/// This runs on a worker thread. Only Fill stays here; everything touching controls or
		/// _status is marshalled to the UI thread. If Fill throws, both invocations are skipped and
		/// the finished handler shows the error.
		/// </summary>
		private void CollectAndCalculateThreaded(object sender, DoWorkEventArgs e)
		{
			// A worker for a period that was left while it waited or ran presents nothing.
			lock (_fillLock)
			{
				_model.Fill(_startDate, _endDate);

				// Sums are filled in before the checks, so both are ready when the finished handler
				// swaps in the result view.
				this.Dispatcher.Invoke(() => { if (sender == _backgroundWorker) PresentSums(); });
				this.Dispatcher.Invoke(() => { if (sender == _backgroundWorker) UpdateStatus(); });
			}
		}

		private void CollectAndCalculateFinished(object sender, RunWorkerCompletedEventArgs e)
		{
			if (sender != _backgroundWorker)
			{
				return;
			}

			// The result view replaces the working view only after the worker completes. Next is
			// then re-evaluated against the new status.
			if (e.Error == null)
			{
				this.Dispatcher.Invoke(() => { frmContent.Content = _ucOverviewResult; });
			}
			else
			{
				// The error blocks Next, and the same period is calculated again when it is picked.
				_startDate = DateTime.MinValue;
				_status = Status.Error;
				frmContent.Content = new TextBlock { Text = "Uppgifterna för perioden kunde inte hämtas:\n" + e.Error.Message, TextWrapping = TextWrapping.Wrap, Margin = new Thickness(10) };
			}
			this.Dispatcher.Invoke(_callback.UpdateNextButton);
		}

		private void PresentSums()
		{
			_ucOverviewResult.lblVaruLevSum.Content = _model.GetSum35();
			_ucOverviewResult.lblTredjeparthandSum.Content = _model.GetSum38();
			_ucOverviewResult.lblTjansterSum.Content = _model.GetSum39();
		}

		private void UpdateStatus()
		{
			// The status is reset to Ok first, and each check can only make it worse. The order
			// matters: the Warning from the last check never overrides an earlier Error, and
			// UpdateTotal must run last to read the final value.
			_status = Status.Ok;

			// Kontroll 1: Momsnummer valid:
			CheckVatNr();

			// Kontroll 2: Alla kunder har momsnummer inom perioden:
			CheckCustomerVatNr();

			// Kontroll 3: Kontroll av korta perioder:
			CheckUnspecAmounts();

			UpdateTotal();
		}

		private void CheckVatNr()
		{
			var errorText = "";
			if (!_model.IsVatNrValid(ref errorText))
			{
				_ucOverviewResult.imgStatusVatNr.Source = _imageErrorSmall;
				_ucOverviewResult.lblStatusVatNr.Content = errorText;
				_status = Status.Error;
				return;
			}

			_ucOverviewResult.imgStatusVatNr.Source = _imageOkSmall;
			_ucOverviewResult.lblStatusVatNr.Content = "Uppgifter om momsregistreringsnummer finns registrerat.";
		}

		/// <summary>
		/// Missing numbers are checked before invalid ones, and only the first failure is shown.
		/// </summary>
		private void CheckCustomerVatNr()
		{
			if (!_model.AllCustomersHaveVatNr())
			{
				_ucOverviewResult.imgStatusCustomerVatNr.Source = _imageErrorSmall;
				_ucOverviewResult.lblStatusCustomerVatNr.Content = "En eller flera kunder i den periodiska sammanställningen saknar VAT-nr.";
				_status = Status.Error;
				return;
			}
			if (!_model.AllCustomersHaveValidVatNr())
			{
				_ucOverviewResult.imgStatusCustomerVatNr.Source = _imageErrorSmall;
				_ucOverviewResult.lblStatusCustomerVatNr.Content = "En eller flera kunder i den periodiska sammanställningen har ogiltigt VAT-nr.";
				_status = Status.Error;
				return;
			}

			_ucOverviewResult.imgStatusCustomerVatNr.Source = _imageOkSmall;
			_ucOverviewResult.lblStatusCustomerVatNr.Content = "Samtliga kunder i den periodiska sammanställningen har VAT-nr.";
		}

		private void CheckUnspecAmounts()
		{
			if (!_model.HasUnspecifiedAmounts())
			{
				_ucOverviewResult.imgStatusUnspecAmounts.Source = _imageOkSmall;
				_ucOverviewResult.lblStatusUnspecAmounts.Content = "Inga ospecificerade konteringar har upptäckts inom perioden.";
				return;
			}
			else
			{
				_ucOverviewResult.imgStatusUnspecAmounts.Source = _imageWarningSmall;
				_ucOverviewResult.lblStatusUnspecAmounts.Content = "Det finns ospecificerade konteringar inom perioden.";

				if (_status != Status.Error)
				{
					_status = Status.Warning;
				}
			}
		}

		/// <summary>
		/// Working never reaches here, so no case covers it.
		/// </summary>
		private void UpdateTotal()
		{
			switch (_status)
			{
				case Status.Ok:
					_ucOverviewResult.imgTotalStatus.Source = _imageOK;
					_ucOverviewResult.tbTotalStatus.Text = "Enligt kontrollerna nedan är den periodiska\nsammanställningen korrekt och kan lämnas in\ntill skatteverket.";
					return;
				case Status.Warning:
					_ucOverviewResult.imgTotalStatus.Source = _imageWarning;
					_ucOverviewResult.tbTotalStatus.Text = "Det kan finnas fel i den periodiska sammanställningen\nenligt nedan. Du bör kontrollera och vid behov åtgärda\ndessa fel innan du fortsätter.";
					return;
				case Status.Error:
					_ucOverviewResult.imgTotalStatus.Source = _imageStop;
					_ucOverviewResult.tbTotalStatus.Text = "Det finns fel i den periodiska sammanställningen\nenligt nedan. Du måste åtgärda dessa fel för att\nkunna fortsätta.";
					return;
			}
		}
	}
}
