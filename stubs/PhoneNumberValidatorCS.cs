// Stand-in for the IndependentUtilsCS library: checks a phone number written as area code, hyphen and number.
using System.Linq;

namespace IndependentUtilsCS.Validation
{
	public class PhoneNumberValidatorCS
	{
		public enum Result
		{
			IsValid,
			IsNotValid,
			NoDigits,
			TooLong,
			InvalidCharacters,
			MissingHyphenAfterAreaCode,
			TooManyHyphens
		}

		/// <summary>
		/// A number such as 08-123456 or +46-8123456 is valid. The caller removes spaces first.
		/// </summary>
		public Result Validate(string number)
		{
			var body = number.StartsWith("+") ? number.Substring(1) : number;
			if (!body.Any(char.IsDigit))
			{
				return Result.NoDigits;
			}
			if (body.Any(c => !(c >= '0' && c <= '9') && c != '-'))
			{
				return Result.InvalidCharacters;
			}
			if (body.Count(char.IsDigit) > 15)
			{
				return Result.TooLong;
			}

			var hyphens = body.Count(c => c == '-');
			if (hyphens > 1)
			{
				return Result.TooManyHyphens;
			}
			if (hyphens == 0)
			{
				return Result.MissingHyphenAfterAreaCode;
			}
			if (body.StartsWith("-") || body.EndsWith("-"))
			{
				return Result.IsNotValid;
			}
			return Result.IsValid;
		}
	}
}
