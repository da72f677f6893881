/*
 * Round-trips the name and id through the sys save: sys_shokika gives an empty name, sys_save
 * writes the fields, and sys_load reads them back with max_sikin at 10000.
 */
using Xunit;

namespace Tests
{
	public class SaveTests
	{
		[Fact]
		public void NameAndIdSavedInSysAreReadBack()
		{
			using Play play = new Play();
			save.sys_shokika();
			save.sys_load();
			Assert.Equal("", static_number.name);
			static_number.name = "alice";
			static_number.id = "4242";
			save.sys_save();
			static_number.name = static_number.id = null;
			save.sys_load();
			Assert.Equal("alice", static_number.name);
			Assert.Equal("4242", static_number.id);
			Assert.Equal(10000, static_number.max_sikin);
		}
	}
}
