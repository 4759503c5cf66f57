/*
 * Stores four contact strings as named values under a fixed subkey of the current user's registry
 * hive. It uses the base class's GetRegistryKey to open the key read-only for getters and
 * read-write for setters. Read and write failures are swallowed, so callers never see exceptions
 * from these properties.
 */
using IOLibs;
using Microsoft.Win32;

namespace Draravo.NET.GUI.PeriodSammanstallningGUI
{
	/// <summary>
	/// Contact details are kept per Windows user under HKEY_CURRENT_USER. Each property access
	/// opens the key again and closes it.
	/// </summary>
	internal class ResponsiblePersonRepos : RegistryManipulator
	{
		private const string RegLocation = @"Software/RenviRia/Draravo/PeriodSammanstallning";

		private const string FirstNameKey = "FirstName";
		private const string LastNameKey = "LastName";
		private const string PhoneNumberKey = "PhoneNumber";
		private const string EmailKey = "Email";

		private RegistryKey RegistryKeyRead { get { return GetRegistryKey(Registry.CurrentUser, RegLocation, RegistryAction.ReadOnly); } }
		private RegistryKey RegistryKeyWrite { get { return GetRegistryKey(Registry.CurrentUser, RegLocation, RegistryAction.ReadWrite); } }

		private string ReadValue(string valueKey)
		{
			try
			{
				using (var registryKey = RegistryKeyRead)
				{
					// A value that is absent or not a string becomes null through the as-cast,
					// whereas any exception returns the empty string below.
					return registryKey.GetValue(valueKey) as string;
				}
			}
			catch (System.Exception)
			{
				return "";
			}
		}

		private void WriteValue(string valueKey, string value)
		{
			try
			{
				using (var registryKey = RegistryKeyWrite)
				{
					// A failed write is silently ignored, so a setter gives no sign that the value
					// was not stored.
					registryKey.SetValue(valueKey, value);
				}
			}
			catch (System.Exception)
			{
			}
		}

		public string FirstName
		{
			get { return ReadValue(FirstNameKey); }
			set { WriteValue(FirstNameKey, value); }
		}

		public string LastName
		{
			get { return ReadValue(LastNameKey); }
			set { WriteValue(LastNameKey, value); }
		}

		public string PhoneNumber
		{
			get { return ReadValue(PhoneNumberKey); }
			set { WriteValue(PhoneNumberKey, value); }
		}

		public string Email
		{
			get { return ReadValue(EmailKey); }
			set { WriteValue(EmailKey, value); }
		}
	}
}
