/*
 * Condition used by loops; Clone copies only the Edited flag and the formula into a fresh
 * instance.
 */
namespace Mitanor.MelnoRen.PaseoObjects
{
	public sealed class LoopCondition : Condition
	{
		public LoopCondition() : base()
		{
		}
		
		public override object Clone()
		{
			LoopCondition cloneLoopCondition = new LoopCondition();
			cloneLoopCondition.Edited = this.Edited;
			cloneLoopCondition.Formula = this.Formula;
			
			return cloneLoopCondition;
		}
	}
}
