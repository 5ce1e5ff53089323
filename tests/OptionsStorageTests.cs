/*
 * Checks that OptionsStorage reads back the Options it saved, and gives defaults when its file is
 * missing or malformed; each test instance works in its own random temporary directory, created in
 * the constructor and deleted with its contents in Dispose.
 */
using System;
using System.IO;
using Xunit;

namespace TabsStudioITransform.Tests
{
	public class OptionsStorageTests : IDisposable
	{
		private string directory = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

		public OptionsStorageTests()
		{
			Directory.CreateDirectory(directory);
		}

		public void Dispose()
		{
			Directory.Delete(directory, true);
		}

		[Fact]
		public void SavedOptionsLoadBack()
		{
			var options = new Options();
			options.interfaceRegex = "^I(?<Name>.+)$";
			options.replacementRegex = "${Name}";
			options.renameRegex = "Impl/;Test/T";

			new OptionsStorage(directory).Save(options);
			var loaded = new OptionsStorage(directory).Load();

			Assert.Equal("^I(?<Name>.+)$", loaded.interfaceRegex);
			Assert.Equal("${Name}", loaded.replacementRegex);
			Assert.Equal("Impl/;Test/T", loaded.renameRegex);
		}

		[Fact]
		public void UnreadableFileGivesDefaults()
		{
			var storage = new OptionsStorage(directory);
			var path = Path.Combine(directory, "ITransform.tss");
			var defaults = new Options();

			var contents = new string[]
			{
				null,
				"<Settings><interfaceRegex>x</interfaceRegex></Settings>",
				"<Options xsi:nil=\"true\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" />",
				"<!DOCTYPE Options [<!ENTITY e \"x\">]><Options><interfaceRegex>&e;</interfaceRegex></Options>",
			};
			foreach(var content in contents)
			{
				// The null entry runs before any file exists, so it covers a missing file; it must
				// stay first, because each later entry leaves a file behind.
				if(content != null)
				{
					File.WriteAllText(path, content);
				}

				var loaded = storage.Load();

				Assert.Equal(defaults.interfaceRegex, loaded.interfaceRegex);
				Assert.Equal(defaults.replacementRegex, loaded.replacementRegex);
				Assert.Null(loaded.renameRegex);
			}
		}
	}
}
