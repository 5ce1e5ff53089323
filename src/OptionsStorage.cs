using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace TabsStudioITransform
{
	internal class OptionsStorage
	{
		private string addinSettingsDirectory;

		public OptionsStorage(string addinSettingsDirectory_)
		{
			addinSettingsDirectory = addinSettingsDirectory_;
		}

		public Options Load()
		{
			try
			{
				using(var file = new FileStream(GetStoragePath(), FileMode.Open, FileAccess.Read, FileShare.Read))
				{
					var xmlSerializer = new XmlSerializer(typeof(Options));

					var settings = new XmlReaderSettings();
					// DTD processing is prohibited and no resolver is set, so the settings file
					// cannot pull in external entities.
					settings.DtdProcessing = DtdProcessing.Prohibit;
					settings.XmlResolver = null;

					using(var reader = XmlReader.Create(file, settings))
					{
						// A file holding something other than Options throws; one whose root is nil
						// yields null, and gets the defaults too.
						return xmlSerializer.Deserialize(reader) as Options ?? new Options();
					}
				}
			}
			catch(Exception)
			{
			}

			// Failed to load options from the storage file; load them directly from defaults.
			return new Options();
		}

		public void Save(Options options)
		{
			try
			{
				// FileMode.Create truncates an existing file; write errors are swallowed and the
				// options stay only in memory.
				using(var file = new FileStream(GetStoragePath(), FileMode.Create))
				{
					var xmlSerializer = new XmlSerializer(typeof(Options));

					xmlSerializer.Serialize(file, options);
				}
			}
			catch(Exception)
			{
			}
		}

		private string GetStoragePath()
		{
			return Path.Combine(addinSettingsDirectory, "ITransform.tss");
		}
	}
}
