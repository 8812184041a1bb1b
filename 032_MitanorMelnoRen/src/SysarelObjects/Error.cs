/*
 * Log item carrying an error text in its base part and, optionally, a separate system message next
 * to it.
 */
namespace Mitanor.MelnoRen.PaseoObjects
{
	public class Error : LogItem
	{
		private string systemMessage;
		
		public string SystemMessage
		{
			get
			{
				return systemMessage;
			}
			set
			{
				this.systemMessage = value;
			}
		}
		
		public Error()
		{
		}

		public Error(string err) : base(err)
		{
		}

		public Error(string err, string systemErr) : base(err)
		{
			this.systemMessage = systemErr;
		}
	}
}
