namespace MelsaVia
{
	/// <summary>
	/// The game's scenario settings: the line break of message text and the auto mode waits.
	/// </summary>
	public class MagicConfig : Config
	{
		/// <summary>What a line break in a script's text becomes in a label</summary>
		public string newLineDelimiter = "\n";

		/// <summary>Seconds of auto wait per character shown</summary>
		public float defaultNumWordAutoWaitTime = 0.1f;

		/// <summary>Seconds added to the auto wait of a shown text</summary>
		public float adjustAutoWaitTimeWords = 1.0f;

		/// <summary>Seconds added to the auto wait of a voice</summary>
		public float adjustAutoWaitTimeSound = 0.5f;
	}
}
