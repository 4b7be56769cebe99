namespace TorveTro.XMLSettings
{
	/// <summary>
	/// Represents a single XML backed setting.
	/// </summary>
	public class SettingsEntry
	{
		#region Members

		private string _Key;
		private string _Value;

		#endregion
		#region Properties

		/// <summary>
		/// Gets or sets the key identifying this setting.
		/// </summary>
		public string Key
		{
			get { return _Key; }
			set { _Key = value; }
		}

		/// <summary>
		/// Gets or sets the value of this setting.
		/// </summary>
		public string Value
		{
			get { return _Value; }
			set { _Value = value; }
		}

		#endregion
		#region Methods

		/// <summary>
		/// Constructor.  Initializes the object.
		/// </summary>
		/// <param name="key">The key identifying this setting.</param>
		/// <param name="value">The value of this setting.</param>
		public SettingsEntry(string key, string value)
		{
			// The key is stored as given; Settings uses it as the dictionary key, so changing it
			// later through Key does not move the entry in that dictionary.
			_Key = key;
			_Value = value;
		}

		#endregion
	}
}
