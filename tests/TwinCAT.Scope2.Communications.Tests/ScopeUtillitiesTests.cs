/*
 * Writes a product version under HKLM, reads it back through ReadInstallerVersion, then removes
 * the keys and expects "unknown". The test needs rights to write to the local machine registry.
 */
using Microsoft.Win32;
using Xunit;

namespace TwinCAT.Scope2.Communications.Tests
{
	public class ScopeUtillitiesTests
	{
		[Fact]
		public void InstallerVersionComesFromRegistryOrIsUnknown()
		{
			RegistryKey vendor = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Privalix");
			using (RegistryKey product = vendor.CreateSubKey("TwinCAT Scope2"))
				product.SetValue("ProductVersion", "3.4.3147.12");
			string written = ScopeUtillities.ReadInstallerVersion();

			vendor.DeleteSubKeyTree("TwinCAT Scope2");
			// The vendor key is removed only when it is empty, so other entries under it survive.
			bool vendorEmpty = vendor.SubKeyCount == 0 && vendor.ValueCount == 0;
			vendor.Close();
			if (vendorEmpty)
				Registry.LocalMachine.DeleteSubKey(@"SOFTWARE\Privalix");

			Assert.Equal("3.4.3147.12", written);
			Assert.Equal("unknown", ScopeUtillities.ReadInstallerVersion());
		}
	}
}
