namespace Talrira.XForms.Constants
{
	/// <summary>
	/// Hex code strings meant for TalriraButton.IconCharCode with the Material Icons font.
	/// </summary>
	public static class MaterialIcons
	{
		public static readonly string BACK = "E5CB";
		public static readonly string BACK_TAILED = "E5C4";
		public static readonly string BIN = "E872";
	}
}
