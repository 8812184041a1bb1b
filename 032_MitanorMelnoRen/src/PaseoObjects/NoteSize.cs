using System.Drawing;

namespace Mitanor.MelnoRen.PaseoObjects
{
	/// <summary>
	/// Summary description for NoteSize.
	/// </summary>
	public class NoteSize : GFXSize
	{
		/// <summary>
		/// Plain size type for notes; all behaviour comes from GFXSize.
		/// </summary>
		public NoteSize(): base()
		{
		}

		/// <summary>
		/// Sets the starting size through GFXSize.
		/// </summary>
		public NoteSize(SizeF sz):base(sz)
		{
		}
	}
}
