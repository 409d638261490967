using System.Drawing;

namespace ChainTool.My.Resources
{
	/// <summary>
	/// The tool's bitmaps: blank placeholders (toolbar 16x16, large toolbar 32x32, local menu 16x16).
	/// </summary>
	internal static class Resources
	{
		internal static Bitmap bmp1001 => new Bitmap(16, 16);

		internal static Bitmap bmp1002 => new Bitmap(32, 32);

		internal static Bitmap bmp1003 => new Bitmap(16, 16);
	}
}
