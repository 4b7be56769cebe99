using System;
using System.Globalization;

namespace TorveTro.XMLSettings
{
	/// <summary>
	/// Represents a typed setting.
	/// </summary>
	/// <typeparam name="T">The type of the property.</typeparam>
	public class SettingsProperty<T>
	{
		#region Members

		/// <summary>
		/// Stores a reference to the settings object containing this property.
		/// </summary>
		private Settings _Owner;

		#endregion
		/// <summary>
		/// Constructor, initializes the object.
		/// </summary>
		/// <param name="owner">The owner of this property.</param>
		internal SettingsProperty(Settings owner)
		{
			_Owner = owner;
		}

		/// <summary>
		/// Gets this generic property. 
		/// </summary>
		/// <param name="index">The index of the generic property to use.</param>
		/// <returns>The generic property.</returns>
		public T this[string index]
		{
			// Any parse failure, including a missing key read as an empty string, yields
			// default(T), so a missing key and an unparsable value look the same: 0 for numbers,
			// false for bool.
			get
			{
				try
				{
					// Try to parse result as type T.
					return Parse(_Owner[index]);
				}
				catch(Exception)
				{
					// If parse fails return the default value.
					return default(T);
				}
			}
			set
			{
				// Stores the type's text in the invariant culture, which Parse reads back, so a
				// file reads the same under any culture.
				_Owner[index] = Convert.ToString(value, CultureInfo.InvariantCulture);
			}
		}

		/// <summary>
		/// Handles string parsing for a given setting index for all possible values of type T.
		/// </summary>
		/// <param name="value">The string to be parsed.</param>
		/// <returns>The parsed value.</returns>
		private T Parse(string value)
		{
			// A T not matched below leaves this null, which casts to null for reference types and
			// throws for value types; the getter then returns default(T).
			object retVal = null;
			// Parse a string representation of type T.
			if(typeof(T).Equals(typeof(Int32)))
			{
				retVal = Int32.Parse(value, CultureInfo.InvariantCulture);
			}
			else if(typeof(T).Equals(typeof(Int64)))
			{
				retVal = Int64.Parse(value, CultureInfo.InvariantCulture);
			}
			else if(typeof(T).Equals(typeof(Int16)))
			{
				retVal = Int16.Parse(value, CultureInfo.InvariantCulture);
			}
			else if(typeof(T).Equals(typeof(double)))
			{
				retVal = double.Parse(value, CultureInfo.InvariantCulture);
			}
			else if(typeof(T).Equals(typeof(float)))
			{
				retVal = float.Parse(value, CultureInfo.InvariantCulture);
			}
			else if(typeof(T).Equals(typeof(bool)))
			{
				retVal = bool.Parse(value);
			}
			else if(typeof(T).Equals(typeof(char)))
			{
				// An empty string gives a space rather than failing, unlike the numeric branches.
				retVal = value.Length >= 1 ? value[0] : ' ';
			}
			// Cast the parsed value as type T.
			return (T)retVal;
		}
	}
}
