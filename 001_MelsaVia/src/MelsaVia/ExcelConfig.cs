namespace MelsaVia
{
	/// <summary>
	/// How a script exported from the spreadsheet is read: the key of the command name, the folder of
	/// the argument lookup files and the character that marks an argument in a combination.
	/// </summary>
	public class ExcelConfig
	{
		public static readonly ExcelConfig instance = new ExcelConfig();

		public string commandKey = "command";

		public string configJsonRoot = "scenario/config";

		public char combinationArgumentDefinder = '#';

		public MagicConfig magicConfig { get { return (MagicConfig)Device.config; } }
	}
}
