namespace Mitanor.Wrappers.Design
{
    using System;
    using Mitanor.MelnoRen.PaseoObjects;

    /// <summary>
    /// Design plug-in of the timer treatment (code 87, run by Mitanor.Wrappers.Runtime.TaskTimer).
    /// The designer finds it through IDesignWrapper (implemented by frmWrapperBase), creates one
    /// instance per treatment, gives it the treatment's properties with SetParams and calls
    /// ShowWrapper; the form edits the "interval" and "unit" properties that TaskTimer reads.
    /// </summary>
    public partial class frmTaskTimer : Mitanor.Controls.CommonForms.frmWrapperBase
    {
        private const int WRAPPER_CODE = 87;

        /*
         * Parameters read by Mitanor.Wrappers.Runtime.TaskTimer
         */
        private const string PARAM_INTERVAL = "interval";
        private const string PARAM_UNIT = "unit";

        public frmTaskTimer()
        {
            code = WRAPPER_CODE;
            InitializeComponent();

            uiTabFirstPage.Text = resMgr.GetRessource("Common.Info.Properties");
            tbDelay.ValueLabel = resMgr.GetRessource("ScenarioDesigner.Info.Delay");
            tbDelay.UnitLabel = resMgr.GetRessource("ScenarioDesigner.Info.TimeUnit");
        }

        /// <summary>
        /// Implemented once both parameters of the timer are set.
        /// </summary>
        public override bool IsImplemented()
        {
            PropertyCollection properties = GetParams();
            return properties != null && properties[PARAM_INTERVAL] != null && properties[PARAM_UNIT] != null;
        }

        /// <summary>
        /// Shows the treatment's delay (the box's minimum for a new treatment or a non-numeric
        /// interval, e.g. a variable) and waits for the user.
        /// </summary>
        public override void ShowWrapper()
        {
            this.Text = treatmentName;
            Property prop = (Properties == null) ? null : Properties[PARAM_INTERVAL];
            int interval;
            tbDelay.Value = (prop != null && Int32.TryParse(prop.Value, out interval)) ? interval : tbDelay.Minimum;
            // A new treatment starts in seconds.
            prop = (Properties == null) ? null : Properties[PARAM_UNIT];
            tbDelay.Unit = (prop == null) ? TimeUnit.Seconds : (TimeUnit)Enum.Parse(typeof(TimeUnit), prop.Value, true);
            ShowDialog();
        }

        /// <summary>
        /// Keeps the edited parameters and writes them to the treatment's registry key, where the
        /// designer reads a treatment's properties back after its dialog closes.
        /// </summary>
        public override void btnAccept_Click(object sender, EventArgs e)
        {
            Properties = new PropertyCollection(new Property[] {
                new Property("type", code.ToString(), PaseoCustomType.Numeric),
                new Property(PARAM_INTERVAL, tbDelay.Value.ToString(), PaseoCustomType.Numeric),
                new Property(PARAM_UNIT, tbDelay.Unit.ToString(), PaseoCustomType.Text) });

            Mitanor.MelnoRen.RegistryOps.RegistryManager regMgr = new Mitanor.MelnoRen.RegistryOps.RegistryManager();
            regMgr.DeleteTreatment(scenarioID, treatmentName);
            regMgr.WriteTreatmentToRegistry(scenarioID, treatmentName, Properties);

            base.btnAccept_Click(sender, e);
        }
    }
}
