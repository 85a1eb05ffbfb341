using System.Drawing;

namespace UserAdministrator2
{
	/// <summary>
	/// Fixed colours shared by the main form and its views.
	/// </summary>
	class UISettings
	{
		public static Brush SelectionBrush
		{
			get
			{
				return Brushes.LightSteelBlue;
			}
		}

		public static Color FormBackgroundColor
		{
			get
			{
				return SystemColors.Control;
			}
		}

		public static Color ControlBackgroundColor
		{
			get
			{
				return Color.White;
			}
		}
	}
}
