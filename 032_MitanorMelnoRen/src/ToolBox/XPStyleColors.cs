/*
 * Holds first and second color pairs for named themes as static read-only properties. Each getter
 * returns a Color built from fixed components or a predefined Color, and the class keeps no state.
 */
using System.Drawing;


namespace Mitanor.MelnoRen.ToolBox
{
	#region XpStyle / Luna / Blue / Olive / Silver

	internal class XPStyleColors
	{
		public static Color LunaOliveFirstColor
		{
			get { return Color.FromArgb(243,242,231); }
		}
		public static Color LunaOliveSecondColor
		{
			get { return Color.FromArgb(159,171,128); }
		}
		public static Color LunaBlueFirstColor
		{
			get { return Color.FromArgb(221,236,254); }
		}
		public static Color LunaBlueSecondColor
		{
			get { return Color.FromArgb(75,122,201); }
		}

		public static Color LunaSilverFirstColor
		{
			get { return Color.FromArgb(238,238,244); }
		}
		public static Color LunaSilverSecondColor
		{
			get { return Color.FromArgb(162,162,181); }
		}

		public static Color CustomGreenFirstColor
		{
			get { return Color.PowderBlue; }
		}
		public static Color CustomGreenSecondColor
		{
			get { return Color.SeaGreen; }
		}

		/// <summary>
		/// The private constructor stops instances from being created; all members are static.
		/// </summary>
		private XPStyleColors()
		{
		}
	}

	#endregion
}
