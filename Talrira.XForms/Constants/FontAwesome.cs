namespace Talrira.XForms.Constants
{
	/// <summary>
	/// Hex code strings meant for TalriraButton.IconCharCode with a Font Awesome font.
	/// </summary>
	public static class FontAwesome
	{
		public static readonly string HOME = "F015";
		public static readonly string BACK = "F053";
		public static readonly string BACK_LIGHT = "F104";
		public static readonly string CLOSE = "F00D";
		public static readonly string BIN = "F014";
	}
}
