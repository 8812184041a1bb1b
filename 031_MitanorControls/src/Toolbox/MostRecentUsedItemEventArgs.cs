/*
 * Carries the item just added to a most-recently-used list to event handlers; handlers may replace
 * it.
 */
namespace Mitanor.Controls.Toolbox
{
	public class MostRecentUsedItemEventArgs
	{
		private object addedItem;

		public object AddedItem
		{
			get { return addedItem; }
			set { addedItem = value; }
		}

		public MostRecentUsedItemEventArgs(object addedItem)
		{
			this.addedItem = addedItem;
		}
	}
}
