/*
 * Checks that contact details set on one ResponsiblePersonRepos are persisted and read back by a
 * freshly created instance.
 */
using Draravo.NET.GUI.PeriodSammanstallningGUI;
using Xunit;

namespace Tests
{
	public class ResponsiblePersonReposTests
	{
		[Fact]
		public void ContactDetailsWrittenAreReadByANewRepository()
		{
			// Only the property setters are used and nothing is saved explicitly, so each setter
			// must store its value.
			new ResponsiblePersonRepos { FirstName = "Anna", LastName = "Berg", PhoneNumber = "08-123456", Email = "anna@example.se" };

			var reloaded = new ResponsiblePersonRepos();

			Assert.Equal("Anna", reloaded.FirstName);
			Assert.Equal("Berg", reloaded.LastName);
			Assert.Equal("08-123456", reloaded.PhoneNumber);
			Assert.Equal("anna@example.se", reloaded.Email);
		}
	}
}
