/*
 * Runs a one-shot delay task. SetParams reads the "interval" and "unit" properties into a Delay,
 * converts the delay to milliseconds for a System.Timers.Timer and moves the task to Initialized.
 * Execute starts the timer only from Initialized and then moves to Wait. The Elapsed handler later
 * marks execution Ended on a thread-pool thread. Resume just re-runs Execute, so it has no effect
 * unless the state is Initialized.
 */
namespace Mitanor.Wrappers.Runtime {
    using System;
    using System.Threading;

    public class TaskTimer : Mitanor.MelnoRen.PaseoWrappers.Task
    {
        private const int WRAPPER_CODE = 87;
        private const string WRAPPER_VERSION = "1.0";

        /*
         * Current parameters
         */
        private const string PARAM_INTERVAL = "interval";
        private const string PARAM_UNIT = "unit";

        /*
         * End of Parameters
         */

        private System.Timers.Timer localTimer;

        private Mitanor.MelnoRen.PaseoObjects.Delay delay;

        public TaskTimer()
        {
            code = WRAPPER_CODE;
            version = WRAPPER_VERSION;

            localTimer = new System.Timers.Timer();
            localTimer.Elapsed += new System.Timers.ElapsedEventHandler(localTimer_Elapsed);
            // With AutoReset off, Elapsed fires once per Start. Otherwise completion would be
            // logged again every interval.
            localTimer.AutoReset = false;

            delay = new Mitanor.MelnoRen.PaseoObjects.Delay();

            state = Mitanor.MelnoRen.PaseoWrappers.TaskState.Normal;

            log = new Mitanor.MelnoRen.PaseoObjects.Log();
        }

        public override string ToString()
        {
            return string.Format("Name: {0}\tInterval: {1}\tUnit: {2}\tExecutionState: {3}",
            taskName,
            delay.GetDelayInSeconds(),
            delay.DelayUnit.ToString(),
            executionStatus);
        }

        public override void SetParams(Mitanor.MelnoRen.PaseoObjects.PropertyCollection properties, string scenarioID, string treatmentName, int language)
        {
            this.scenarioID = scenarioID;
            this.taskName = treatmentName;

            // When the collection has no "type" entry, one holding the wrapper code 87 as an
            // integer is added to the caller's collection.
            if (properties["type"] == null)
            {
                properties.Add(new Mitanor.MelnoRen.PaseoObjects.Property("type", code.ToString(), Mitanor.MelnoRen.PaseoObjects.PaseoCustomType.PInteger));
            }

            FC = new Mitanor.MelnoRen.ToolBox.FormulaComputor(this.scenarioID);

            Mitanor.MelnoRen.PaseoObjects.Property prop = properties[PARAM_INTERVAL];
            if (prop != null)
            {
                this.delay.DelayValue = Convert.ToDouble(FC.ReplaceVariables(prop.Value));
            }
            else
            {
                AddError(String.Format("{0} '{1}' {2}",
                    this.resMgr.GetRessource("Wrappers.Messages.Parameter"), PARAM_INTERVAL, this.resMgr.GetRessource("Wrappers.Messages.IsMissing")));
            }

            prop = properties[PARAM_UNIT];
            if (prop != null)
            {
                // The parse ignores case, so any casing of a TimeUnit name matches. An unknown
                // name throws ArgumentException.
                this.delay.DelayUnit =
                    (Mitanor.MelnoRen.PaseoObjects.TimeUnit)Enum.Parse(typeof(Mitanor.MelnoRen.PaseoObjects.TimeUnit), prop.Value, true);
            }
            else
            {
                AddError(String.Format("{0} '{1}' {2}",
                    this.resMgr.GetRessource("Wrappers.Messages.Parameter"), PARAM_UNIT, this.resMgr.GetRessource("Wrappers.Messages.IsMissing")));
            }

            // A halted task keeps its old interval and state. Otherwise, if GetDelayInSeconds
            // returns 90, Interval becomes 90000 ms; a zero or negative result makes the Interval
            // setter throw.
            if (state != Mitanor.MelnoRen.PaseoWrappers.TaskState.Halt)
            {
                localTimer.Interval = this.delay.GetDelayInSeconds() * 1000;
                state = Mitanor.MelnoRen.PaseoWrappers.TaskState.Initialized;
            }

            // This status is set even when the state stays Halt.
            executionStatus = Mitanor.MelnoRen.PaseoObjects.PaseoStatus.ReadyForExecution;
        }
        public override int GetCode()
        {
            return WRAPPER_CODE;
        }

        public override bool IsTrigger()
        {
            return false;
        }

        public override void Execute()
        {
            // After one run the state is Wait, so repeated calls to Execute or Resume do not
            // restart the timer.
            if (state != Mitanor.MelnoRen.PaseoWrappers.TaskState.Initialized)
            {
                return;
            }

            executionStatus = Mitanor.MelnoRen.PaseoObjects.PaseoStatus.Executing;

            AddInformation(String.Format(resMgr.GetRessource("Wrappers.Messages.ExecutionStarted"),
                DateTime.Now.ToString(), "TIMER", taskName));

            localTimer.Start();
            state = Mitanor.MelnoRen.PaseoWrappers.TaskState.Wait;
        }

        public override void Resume()
        {
            Execute();
        }

        /// <summary>
        /// No SynchronizingObject is set, so this runs on a thread-pool thread. The state is left
        /// at Wait; only executionStatus changes.
        /// </summary>
        private void localTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            executionStatus = Mitanor.MelnoRen.PaseoObjects.PaseoStatus.Ended;

            System.Console.WriteLine("$$$$$$$$$$$$$$$$$$$$$$$$$ Timer TICK : " + taskName);

            AddInformation(String.Format(resMgr.GetRessource("Wrappers.Messages.ExecutionFinished"),
               DateTime.Now.ToString(), "TIMER", taskName));
            localTimer.Stop();

        }
    }
}
