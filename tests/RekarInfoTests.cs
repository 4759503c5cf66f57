/*
 * Checks that RekarInfo turns its year-month codes into whole-month start and end dates across a
 * century change.
 */
using System;
using Draravo.NET.GUI.PeriodSammanstallningGUI;
using Xunit;

namespace Tests
{
	public class RekarInfoTests
	{
		[Fact]
		public void SpanRunsFromFirstDayOfStartMonthToLastDayOfEndMonthAcrossTheCentury()
		{
			// The test expects 9912 to be December 1999 and 10002 to be February 2000, which ends
			// on the 29th because 2000 is a leap year.
			var rekarInfo = new RekarInfo(9912, 10002, RekarInfo.RekarStatus.ClosedOrAlone);

			Assert.Equal(new DateTime(1999, 12, 1), rekarInfo.StartDate);
			Assert.Equal(new DateTime(2000, 2, 29), rekarInfo.EndDate);
		}
	}
}
