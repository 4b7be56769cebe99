using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using System.Text;

namespace TorveTro.XMLSettings
{
	/// <summary>
	/// Provides xml driven settings functionality.
	/// </summary>
	public class Settings
	{
		#region Members

		private string _FileName;
		private Dictionary<string, SettingsEntry> _Settings = new Dictionary<string, SettingsEntry>();

		#endregion
		#region Methods

		/// <summary>
		/// Constructor, reads settings from disk.
		/// </summary>
		/// <param name="filename">Location of settings file on disk.</param>
		public Settings(string filename)
		{
			_FileName = filename;
			ReadSettings();
		}

		/// <summary>
		/// Reads setting from disk.
		/// </summary>
		public void ReadSettings()
		{
			// Any read failure is swallowed, leaving whatever entries were added before it; a
			// missing file leaves the settings empty.
			try
			{
				if(!File.Exists(_FileName))
					return;

				XmlDocument doc = new XmlDocument();
				// Load the .xml file.
				using(FileStream fs = File.OpenRead(_FileName))
				{
					XmlTextReader rdr = new XmlTextReader(fs);
					// Clearing the resolver keeps the reader from fetching external resources
					// named by the file.
					rdr.XmlResolver = null;
					doc.Load(rdr);
				}
				// Make sure there is valid xml in the file.
				if(doc.ChildNodes.Count <= 0)
					return;
				// Parse the xml into SettingsEntry objects.
				XmlNode root = doc.DocumentElement;
				foreach(XmlNode node in root.ChildNodes)
				{
					// Only elements with exactly one attribute and one child node are read; the
					// attribute is taken as the key, whatever its name.
					if(node.ChildNodes.Count == 1 && node.Attributes.Count == 1)
					{
						// Create the setting and add it.
						SettingsEntry newEntry = new SettingsEntry(node.Attributes[0].Value, node.ChildNodes[0].Value);
						// A repeated key replaces the earlier entry, so reading again refreshes the
						// values already loaded.
						_Settings[newEntry.Key] = newEntry;
					}
				}
			}
			catch(Exception)
			{
				/* Error reading settings.. just ignore the exception. */
			}
		}
			
		/// <summary>
		/// Writes the settings to the xml file.
		/// </summary>
		public void WriteSettings()
		{
			// The file is fully rewritten each time, and the Unicode encoding sets its byte
			// layout.
			XmlTextWriter wrtr = new XmlTextWriter(_FileName, Encoding.Unicode);
			wrtr.WriteStartDocument(true);
			wrtr.WriteStartElement("", "Settings", "");
			foreach(string key in _Settings.Keys)
			{
				wrtr.WriteStartElement("", "SettingsEntry", "");
				wrtr.WriteAttributeString("", "Key", "", key);
				wrtr.WriteString(_Settings[key].Value);
				wrtr.WriteEndElement();
			}
			wrtr.WriteEndElement();
			wrtr.WriteEndDocument();
			wrtr.Close();
		}

		#endregion
		#region Properties

		/// <summary>
		/// Gets the specified setting.
		/// </summary>
		/// <param name="index">The index of the setting to get.</param>
		/// <returns>The setting.</returns>
		public string this[string index]
		{
			get
			{
				if(_Settings.ContainsKey(index))
					return _Settings[index].Value;
				// A missing key reads as an empty string, not null, so callers cannot tell it from
				// a stored empty value.
				return string.Empty;
			}
			set
			{
				if(!_Settings.ContainsKey(index))
					_Settings.Add(index, new SettingsEntry(index, ""));
				_Settings[index].Value = value;
			}
		}

		/// <summary>
		/// Gets the settings object for int settings.
		/// </summary>
		public SettingsProperty<int> Integer
		{
			get
			{
				// Each access makes a new wrapper over this same object; it holds no values of its
				// own.
				return new SettingsProperty<int>(this);
			}
		}

		/// <summary>
		/// Gets the settings object for double settings.
		/// </summary>
		public SettingsProperty<double> Double
		{
			get
			{
				return new SettingsProperty<double>(this);
			}
		}

		/// <summary>
		/// Gets the settings object for boolean settings.
		/// </summary>
		public SettingsProperty<bool> Boolean
		{
			get
			{
				return new SettingsProperty<bool>(this);
			}
		}

		#endregion
	}
}
