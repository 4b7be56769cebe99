using System;

namespace TorveTro.XMLSettings.Example
{
	/// <summary>
	/// Opens the settings file named by the first argument, prints some of its values, counts this
	/// run and writes the file back.
	/// </summary>
	public class Program
	{
		public static void Main(string[] args)
		{
			if(args.Length < 1)
			{
				Console.WriteLine("usage: TorveTro.XMLSettings.Example <settings file>");
				return;
			}
			Settings settings = new Settings(args[0]);
			if(settings["Name"] == "")
				settings["Name"] = "example";
			Console.WriteLine("Name: " + settings["Name"]);
			Console.WriteLine("RunCount: " + settings.Integer["RunCount"]);
			Console.WriteLine("Scale: " + settings.Double["Scale"]);
			Console.WriteLine("Verbose: " + settings.Boolean["Verbose"]);
			settings.Integer["RunCount"] = settings.Integer["RunCount"] + 1;
			settings.Double["Scale"] = settings.Double["Scale"] + 0.5;
			settings.Boolean["Verbose"] = !settings.Boolean["Verbose"];
			settings.WriteSettings();
		}
	}
}
