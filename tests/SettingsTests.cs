/*
 * Each test builds its own Settings object over a fresh temporary path from TempFile and checks
 * values through the string, Integer, Double and Boolean indexers. TempFile records every path in
 * _Files, and xUnit calls Dispose after each test, which deletes the recorded paths. Some tests
 * write and then reload the file, so they rely on save and load agreeing on the format.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace TorveTro.XMLSettings.Tests
{
	/// <summary>
	/// Tests loading, saving, string and typed values through the library's public calls, each on its
	/// own temporary file.
	/// </summary>
	public class SettingsTests : IDisposable
	{
		#region Members

		/// <summary>
		/// Holds every path TempFile returns, including paths no test ever creates.
		/// </summary>
		private List<string> _Files = new List<string>();

		#endregion
		#region Methods

		/// <summary>
		/// Names a new temporary file that does not exist yet and is deleted after the test.
		/// </summary>
		private string TempFile()
		{
			string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
			_Files.Add(file);
			return file;
		}

		public void Dispose()
		{
			// File.Delete does not throw for a missing file, so paths that were never written are
			// harmless here.
			foreach(string file in _Files)
				File.Delete(file);
		}

		[Fact]
		public void LoadReadsEntriesAndSkipsTheRest()
		{
			string file = TempFile();
			// The assertions below expect an entry with an extra attribute and an entry with no
			// text to both read as an empty string.
			File.WriteAllText(file, "<Settings>" +
				"<SettingsEntry Key=\"Name\">Torve</SettingsEntry>" +
				"<SettingsEntry Key=\"Count\">7</SettingsEntry>" +
				"<SettingsEntry Key=\"Two\" Other=\"x\">skipped</SettingsEntry>" +
				"<SettingsEntry Key=\"Empty\"></SettingsEntry>" +
				"</Settings>");
			Settings settings = new Settings(file);
			Assert.Equal("Torve", settings["Name"]);
			Assert.Equal(7, settings.Integer["Count"]);
			Assert.Equal("", settings["Two"]);
			Assert.Equal("", settings["Empty"]);
			// Rewriting the file and calling ReadSettings checks that the same object reloads from
			// disk.
			File.WriteAllText(file, "<Settings><SettingsEntry Key=\"Name\">Tro</SettingsEntry></Settings>");
			settings.ReadSettings();
			Assert.Equal("Tro", settings["Name"]);

			string notXml = TempFile();
			File.WriteAllText(notXml, "not xml at all");
			// A path that was never created and a file that is not XML must both save with no
			// entries.
			foreach(string empty in new string[] { TempFile(), notXml })
			{
				settings = new Settings(empty);
				settings.WriteSettings();
				Assert.DoesNotContain("SettingsEntry", File.ReadAllText(empty));
			}
		}

		[Fact]
		public void SaveWritesEntriesThatLoadAgain()
		{
			string file = TempFile();
			Settings settings = new Settings(file);
			// The ampersand and less-than sign check that XML special characters survive a save
			// and reload.
			settings["Text"] = "a & b < c";
			settings.Integer["Count"] = 42;
			settings.Double["Scale"] = 1.5;
			settings.Boolean["Enabled"] = true;
			settings.WriteSettings();

			Settings loaded = new Settings(file);
			Assert.Equal("a & b < c", loaded["Text"]);
			Assert.Equal(42, loaded.Integer["Count"]);
			Assert.Equal(1.5, loaded.Double["Scale"]);
			Assert.True(loaded.Boolean["Enabled"]);
		}

		[Fact]
		public void StringValuesGetAndSet()
		{
			Settings settings = new Settings(TempFile());
			Assert.Equal("", settings["Missing"]);
			settings["Key"] = "first";
			Assert.Equal("first", settings["Key"]);
			settings["Key"] = "second";
			Assert.Equal("second", settings["Key"]);
		}

		[Fact]
		public void TypedValuesFallBackToDefault()
		{
			Settings settings = new Settings(TempFile());
			settings["Bad"] = "not a value";
			// Unparsable text and a missing key must both fall back to 0, 0.0 and false.
			foreach(string key in new string[] { "Bad", "Missing" })
			{
				Assert.Equal(0, settings.Integer[key]);
				Assert.Equal(0.0, settings.Double[key]);
				Assert.False(settings.Boolean[key]);
			}
		}

		#endregion
	}
}
