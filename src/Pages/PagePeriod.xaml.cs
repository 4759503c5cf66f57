/*
 * Lets the user pick the summary period from months or quarters inside the fiscal span of
 * RekarInfo. The constructor reads the last run period from the company INI file, builds the list
 * for the periodicity held by a PeriodicitetWindow, and preselects the period after the last run.
 * Changing periodicity through the dialog rebuilds the list, and Save writes the chosen period and
 * the periodicity back. The list reaches the view through BindingData, the page's DataContext.
 */
namespace Draravo.NET.GUI.PeriodSammanstallningGUI.Pages
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Globalization;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using IOLibs;

    /// <summary>
    /// Interaction logic for PagePeriod.xaml
    /// </summary>
    public partial class PagePeriod : UserControl, IPage
    {
        private readonly IniFile _foretagIniFile;

        private readonly BindingData _data = new BindingData();

        private PeriodicitetWindow _periodicitetWindow;

        private readonly RekarInfo _rekarInfo;
        /// <summary>
        /// Null when the INI value is missing or does not parse; SuggestAPeriod then falls back to
        /// the first period.
        /// </summary>
        private DateTime? _lastRunPeriod;

        public PagePeriod(IniFile foretagIniFile, RekarInfo rekarInfo)
        {
            this._rekarInfo = rekarInfo;
            this._foretagIniFile = foretagIniFile;
            this.InitializeComponent();
            this.DataContext = this._data;

            this._periodicitetWindow = new PeriodicitetWindow(this._foretagIniFile);

            // Load must run before SetupPeriods, because SetupPeriods ends in SuggestAPeriod,
            // which reads _lastRunPeriod.
            this.Load();
            this.SetupPeriods();
        }

        private void Load()
        {
            string senastStartDatum = this._foretagIniFile.GetValue("SenastStartDatumPeriodSammanstallning", "ESKD");
            if (!string.IsNullOrWhiteSpace(senastStartDatum))
            {
                // Expects year and month as written by Save through Period.ToString, so a year
                // token followed by "-3" gives the first of March; anything without exactly two
                // integer parts is ignored.
                string[] dateTokens = senastStartDatum.Split('-');
                int year;
                int month;
                if (dateTokens.Length == 2 &&
                    int.TryParse(dateTokens[0], out year) &&
                    int.TryParse(dateTokens[1], out month))
                {
                    this._lastRunPeriod = new DateTime(year, month, 1);
                }
            }
        }

        public void Save()
        {
            try
            {
                // With nothing selected SelectedPeriod is null and the call throws; the catch
                // skips the write so the periodicity below is still saved.
                this._foretagIniFile.WriteValue("SenastStartDatumPeriodSammanstallning", "ESKD", this.SelectedPeriod.ToString());
            }
            catch (Exception)
            {
                // Ignore
            }   

            this._periodicitetWindow.Save();
        }

        public void Activate()
        {
        }

        public void SetupPeriods()
        {
            // A fresh list replaces the old one, and List raises no change events, so the explicit
            // notification below is what makes the bindings pick it up.
            this._data.Periods = new List<Period>();

            if (this._periodicitetWindow.Periodicity == PeriodicitetWindow.PeriodicityEnum.Monthly)
            {
                this.PopulatePeriodListMonths();
            }
            else
            {
                this.PopulatePeriodListQuarters();
            }

            this._data.NotifyPropertyChanged("Periods");

            this.SuggestAPeriod();
        }

        private void PopulatePeriodListMonths()
        {
            // Months step from the fiscal start itself, so a start on the 15th gives periods from
            // the 15th to the 14th of the next month, and the last period may end after EndDate.
            DateTime time = this._rekarInfo.StartDate;
            while (time < this._rekarInfo.EndDate)
            {
                Period p = new Period()
                {
                    Name = this.MonthNameFromDateTime(time),
                    StartDate = time,
                    EndDate = time.AddMonths(1).AddDays(-1)
                };

                this._data.Periods.Add(p);

                time = time.AddMonths(1);
            }
        }

        private void PopulatePeriodListQuarters()
        {
            // Rounds the start month down to its quarter's first month: month 5 gives (4 / 3 * 3)
            // + 1 = 4, the first of April.
            DateTime quarterStartDate = new DateTime(this._rekarInfo.StartDate.Year, ((this._rekarInfo.StartDate.Month - 1) / 3 * 3) + 1, 1);
            while (quarterStartDate < this._rekarInfo.EndDate)
            {
                DateTime quarterEndDate = quarterStartDate.AddMonths(3).AddDays(-1);
                // A quarter beginning before the fiscal start is listed only under SecondOpen, and
                // one ending after EndDate never is. A span from 1 May to 30 April gives July,
                // October and January, plus the leading April quarter under SecondOpen; the
                // trailing April quarter is always dropped.
                if (quarterStartDate >= this._rekarInfo.StartDate || this._rekarInfo.Status == RekarInfo.RekarStatus.SecondOpen)
                {
                    if (quarterEndDate <= this._rekarInfo.EndDate)
                    {
                        Period p = new Period()
                        {
                            Name = this.QuarterNameFromDateTime(quarterStartDate),
                            StartDate = quarterStartDate,
                            EndDate = quarterEndDate
                        };

                        this._data.Periods.Add(p);
                    }
                }

                quarterStartDate = quarterStartDate.AddMonths(3);
            }
        }

        private string MonthNameFromDateTime(DateTime time)
        {
            string month = string.Empty;
            switch (time.Month)
            {
                case 1: month = "Januari"; break;
                case 2: month = "Februari"; break;
                case 3: month = "Mars"; break;
                case 4: month = "April"; break;
                case 5: month = "Maj"; break;
                case 6: month = "Juni"; break;
                case 7: month = "Juli"; break;
                case 8: month = "Augusti"; break;
                case 9: month = "September"; break;
                case 10: month = "Oktober"; break;
                case 11: month = "November"; break;
                case 12: month = "December"; break;
            }

            return month + " " + time.Year.ToString(CultureInfo.InvariantCulture);
        }

        private string QuarterNameFromDateTime(DateTime quarterStartDate)
        {
            string quarter = string.Empty;
            switch (quarterStartDate.Month)
            {
                // The quarter builder only produces start months 1, 4, 7 and 10, so every name
                // gets an ordinal.
                case 1: quarter = "Första"; break;
                case 4: quarter = "Andra"; break;
                case 7: quarter = "Tredje"; break;
                case 10: quarter = "Fjärde"; break;
            }

            return quarter + " kvartalet " + quarterStartDate.Year.ToString();
        }

        private void SuggestAPeriod()
        {
            // Default is the first period, or null for an empty list, which leaves the combo box
            // with no selection.
            Period period = this._data.Periods.FirstOrDefault();
            if (this._lastRunPeriod.HasValue)
            {
                var suggestedDate = this._lastRunPeriod.Value;
                if (this._periodicitetWindow.Periodicity == PeriodicitetWindow.PeriodicityEnum.Monthly)
                {
                    suggestedDate = suggestedDate.AddMonths(1);
                }
                else
                {
                    // Quarterly: move three months on, then round down to the quarter start, so a
                    // last run in November gives February, rounded to January.
                    suggestedDate = suggestedDate.AddMonths(3);
                    suggestedDate = new DateTime(suggestedDate.Year, ((suggestedDate.Month - 1) / 3 * 3) + 1, 1);
                }

                // Matched by exact StartDate, so a month list starting mid-month never matches the
                // first-of-month suggestion and the default stays.
                Period suggestedPeriod = this._data.Periods.Where(p => p.StartDate.CompareTo(suggestedDate) == 0).FirstOrDefault();
                if (suggestedPeriod != null)
                {
                    period = suggestedPeriod;
                }
            }

            this.cbPeriod.SelectedItem = period;
        }

        public bool IsNextPageAllowed()
        {
            return true;
        }

        internal Period SelectedPeriod
        {
            get { return this.cbPeriod.SelectedItem as Period; }
        }

        private void btnChangePeriodicity_Click(object sender, RoutedEventArgs e)
        {
            // The dialog is a new window built from the current one, and only an OK result (true)
            // adopts it, so Cancel leaves periodicity and list unchanged.
            var window = new PeriodicitetWindow(this._periodicitetWindow);
            bool? result = window.ShowDialog();
            if (result.HasValue && result.Value)
            {
                this._periodicitetWindow = window;
                this.SetupPeriods();
            }
        }
    }

    /// <summary>
    /// Holds the period list and raises PropertyChanged only when told, since replacing Periods
    /// does not notify by itself.
    /// </summary>
    internal class BindingData : INotifyPropertyChanged
    {
        public BindingData()
        {
            this.Periods = new List<Period>();
        }

        public List<Period> Periods { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;
        public void NotifyPropertyChanged(string name)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
    }

    internal class Period
    {
        public string Name { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }

        /// <summary>
        /// Year and month without padding; Save stores this string and Load parses it back, so both
        /// must change together.
        /// </summary>
        public override string ToString()
        {
            return this.StartDate.Year + "-" + this.StartDate.Month;
        }
    }
}
