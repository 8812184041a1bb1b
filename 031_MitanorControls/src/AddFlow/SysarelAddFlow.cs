using System;

namespace Mitanor.Controls.AddFlow
{
	/// <summary>
	/// The flow control of one scenario view; ID identifies the flow (a loop's nodes live in the
	/// flow whose ID is the loop's Parent).
	/// </summary>
	public class SysarelAddFlow : Lassalle.Flow.AddFlow
	{
		private string id;

		public string ID
		{
			get { return id; }
			set { id = value; }
		}

		public SysarelAddFlow()
		{
			this.id = Guid.NewGuid().ToString();
		}
	}
}
