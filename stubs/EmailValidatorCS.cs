// Stand-in for the IndependentUtilsCS library: checks the plain name@domain.tld shape of an e-mail address.
using System.Text.RegularExpressions;

namespace IndependentUtilsCS
{
	public static class EmailValidatorCS
	{
		public static bool Validate(string email)
		{
			return Regex.IsMatch(email, @"^[^@\s]+@[^@\s]+\.[^@\s.]+$");
		}
	}
}
