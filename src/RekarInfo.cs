/*
 * Converts integer-coded start and end periods into a date range covering whole months, and keeps
 * a status value alongside them.
 */
namespace Draravo.NET.GUI.PeriodSammanstallningGUI
{
	public class RekarInfo
	{
		public enum RekarStatus
		{
			ClosedOrAlone = 0,
			FirstOpen,
			SecondOpen
		};

		public System.DateTime StartDate { get; private set; }
		public System.DateTime EndDate { get; private set; }
		public RekarStatus Status { get; private set; }

		public RekarInfo(int startDate, int endDate, RekarStatus status)
		{
			StartDate = DateTimeFromIntPeriod(startDate);
			// The end period is widened to its last day; for example, 10502 gives 2005-02-01, plus
			// one month and minus one day, which is 2005-02-28.
			EndDate = DateTimeFromIntPeriod(endDate).AddMonths(1).AddDays(-1);
			Status = status;
		}

		private System.DateTime DateTimeFromIntPeriod(int period)
		{
			// Values above 10000 fall in the 2000s. For example, 10503 gives 2000 + 503/100 = 2005
			// and month 3, while 9812 gives 1900 + 98 = 1998 and month 12.
			var year = (period > 10000 ? 2000 : 1900) + ((period % 10000) / 100);
			var month = period % 100;
			return new System.DateTime(year, month, 1);
		}
	}
}
