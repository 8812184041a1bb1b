using Mitanor.MelnoRen.Interfaces;
using Mitanor.MelnoRen.PaseoObjects;
using Mitanor.MelnoRen.Ressources;
using Mitanor.MelnoRen.ToolBox;

namespace Mitanor.MelnoRen.PaseoWrappers
{
    /// <summary>
    /// Base class of the .NET runtime plug-ins. The engine finds a plug-in by the IRuntimeWrapper
    /// interface and calls these members by reflection (RuntimeWrapper).
    /// </summary>
    public abstract class Task : IRuntimeWrapper
    {
        protected int code;
        protected string version;
        protected TaskState state = TaskState.None;
        protected Log log = new Log();
        protected string taskName;
        protected string scenarioID;
        protected PaseoStatus executionStatus = PaseoStatus.Standby;
        protected FormulaComputor FC;
        protected PaseoRessourcesManager resMgr = new PaseoRessourcesManager();

        public abstract void SetParams(PropertyCollection properties, string scenarioID, string treatmentName, int language);

        public virtual int GetCode()
        {
            return code;
        }

        public virtual bool IsTrigger()
        {
            return false;
        }

        public abstract void Execute();

        public virtual void Resume()
        {
            Execute();
        }

        /// <summary>
        /// A task halted by an error reports Error, whatever its execution status.
        /// </summary>
        public PaseoStatus GetStatus()
        {
            return state == TaskState.Halt ? PaseoStatus.Error : executionStatus;
        }

        public Log GetLog()
        {
            return log;
        }

        /// <summary>
        /// An error halts the task: Execute no longer starts it.
        /// </summary>
        protected void AddError(string message)
        {
            log.Errors.Add(new Error(message));
            state = TaskState.Halt;
        }

        protected void AddInformation(string message)
        {
            log.Informations.Add(new Information(message));
        }
    }
}
