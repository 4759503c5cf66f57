// Stand-in for the host's data model: a few sales rows held in memory in place of the accounting database.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Draravo.NET.GUI.PeriodSammanstallningGUI;

namespace Example
{
	/// <summary>
	/// Fill must run before any other member, because every check, sum and export reads the rows
	/// and dates kept by the last Fill. Before any Fill the list is empty, so the All checks give
	/// true, HasUnspecifiedAmounts gives false and each sum is "0 kr".
	/// </summary>
	internal class SalesModel : IPeriodiskSammanstallningModel
	{
		private class Sale
		{
			public DateTime Date;
			public string CustomerVatNr;
			public decimal Amount;
			/// <summary>
			/// 35, 38 or 39, or null for an unspecified amount.
			/// </summary>
			public int? Box;
		}

		/// <summary>
		/// Has 12 characters after the country prefix, the most that IsValidVatNr accepts.
		/// </summary>
		private const string CompanyVatNr = "SE556677889901";

		// The first quarter passes every check, the second has an unspecified amount and the
		// third a customer without a VAT number.
		private static readonly Sale[] Sales =
		{
			new Sale { Date = new DateTime(2026, 1, 14), CustomerVatNr = "DE123456789", Amount = 12000m, Box = 35 },
			new Sale { Date = new DateTime(2026, 2, 3), CustomerVatNr = "FI12345678", Amount = 4500m, Box = 39 },
			new Sale { Date = new DateTime(2026, 3, 25), CustomerVatNr = "DK12345678", Amount = 8000m, Box = 38 },
			new Sale { Date = new DateTime(2026, 5, 6), CustomerVatNr = "DE123456789", Amount = 6000m, Box = 35 },
			new Sale { Date = new DateTime(2026, 6, 11), CustomerVatNr = "FR12345678901", Amount = 2500m, Box = null },
			new Sale { Date = new DateTime(2026, 8, 19), CustomerVatNr = "", Amount = 3000m, Box = 35 },
		};

		private static readonly CultureInfo Swedish = new CultureInfo("sv-SE");

		private DateTime _startDate;
		private DateTime _endDate;
		private List<Sale> _sales = new List<Sale>();

		public void Fill(DateTime startDate, DateTime endDate)
		{
			_startDate = startDate;
			_endDate = endDate;
			// Both ends are inclusive. For example, Fill(2026-04-01, 2026-06-30) keeps the sales
			// of 6 May and 11 June.
			_sales = Sales.Where(s => s.Date >= startDate && s.Date <= endDate).ToList();
		}

		public bool HasVatNr()
		{
			return !string.IsNullOrEmpty(CompanyVatNr);
		}

		/// <summary>
		/// On success, errorText is left as the caller passed it.
		/// </summary>
		public bool IsVatNrValid(ref string errorText)
		{
			if (!HasVatNr())
			{
				errorText = "Företaget saknar momsregistreringsnummer.";
				return false;
			}
			if (!IsValidVatNr(CompanyVatNr))
			{
				errorText = "Företagets momsregistreringsnummer är ogiltigt.";
				return false;
			}
			return true;
		}

		public bool AllCustomersHaveVatNr()
		{
			return _sales.All(s => !string.IsNullOrEmpty(s.CustomerVatNr));
		}

		public bool AllCustomersHaveValidVatNr()
		{
			// An empty number fails the pattern, so the third quarter fails this check as well as
			// AllCustomersHaveVatNr.
			return _sales.All(s => IsValidVatNr(s.CustomerVatNr));
		}

		public bool HasUnspecifiedAmounts()
		{
			return _sales.Any(s => s.Box == null);
		}

		public string GetSum35()
		{
			// A box with no sales in the period sums to 0, giving "0 kr".
			return Sum(_sales.Where(s => s.Box == 35));
		}

		public string GetSum38()
		{
			return Sum(_sales.Where(s => s.Box == 38));
		}

		public string GetSum39()
		{
			return Sum(_sales.Where(s => s.Box == 39));
		}

		/// <summary>
		/// Writes the period's sums per customer and box, with the responsible person, and returns
		/// the file's path.
		/// </summary>
		public string Export(string responsiblePerson, string phoneNumber, string email)
		{
			var text = new StringBuilder();
			text.AppendLine("Period: " + _startDate.ToString("yyyy-MM-dd") + " - " + _endDate.ToString("yyyy-MM-dd"));
			text.AppendLine("Uppgiftslämnare: " + responsiblePerson + ", " + phoneNumber + ", " + email);
			// The anonymous key compares by value, so one customer gets a line for each box it
			// used. Unspecified amounts are left out of the file.
			foreach (var customer in _sales.Where(s => s.Box != null).GroupBy(s => new { s.CustomerVatNr, s.Box }))
			{
				text.AppendLine(customer.Key.CustomerVatNr + ";" + customer.Key.Box + ";" + Sum(customer));
			}

			// The name is fixed, so each export overwrites the last one.
			var filePath = Path.Combine(Path.GetTempPath(), "PeriodiskSammanstallning.txt");
			File.WriteAllText(filePath, text.ToString());
			return filePath;
		}

		private static bool IsValidVatNr(string vatNr)
		{
			// Two capital letters followed by 2 to 12 capitals or digits. For example,
			// "FI12345678" passes, while an empty string fails.
			return Regex.IsMatch(vatNr, "^[A-Z]{2}[0-9A-Z]{2,12}$");
		}

		private static string Sum(IEnumerable<Sale> sales)
		{
			// "N0" rounds to whole kronor and groups thousands in the Swedish way. For example,
			// 12000 gives "12 000 kr".
			return sales.Sum(s => s.Amount).ToString("N0", Swedish) + " kr";
		}
	}
}
