// Stand-in for the IOLibs library: opens registry keys for the classes that store settings there.
using Microsoft.Win32;

namespace IOLibs
{
	public enum RegistryAction
	{
		ReadOnly,
		ReadWrite
	}

	public class RegistryManipulator
	{
		/// <summary>
		/// ReadOnly gives null where the key doesn't exist; ReadWrite creates it where needed.
		/// </summary>
		protected RegistryKey GetRegistryKey(RegistryKey root, string location, RegistryAction action)
		{
			return action == RegistryAction.ReadOnly ? root.OpenSubKey(location, false) : root.CreateSubKey(location);
		}
	}
}
