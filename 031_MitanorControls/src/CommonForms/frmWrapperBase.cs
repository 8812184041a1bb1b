using System.Windows.Forms;
using Mitanor.MelnoRen.Interfaces;
using Mitanor.MelnoRen.PaseoObjects;
namespace Mitanor.Controls.CommonForms
{
    public partial class frmWrapperBase : frmTouchyBase, IDesignWrapper, ICommonWrapper
    {
        /// <summary>
        ///     Constructor, used for InitializeComponent
        /// </summary>
        public frmWrapperBase()
        {
            // The base constructor runs first, so uiBackground and the buttons panel already exist
            // when this adds the tab control to them.
            InitializeComponent();
        }


        /// <summary>
        ///     Property Properties; it is used by designer
        /// </summary>
        public PropertyCollection Properties
        {
            // This shares its field with GetParams and SetParams, so setting it changes what
            // GetParams returns.
            get { return properties; }
            set { properties = value; }
        }

        /// <summary>
        ///     Return true if the form needs some parameters by Track-One, false by this form
        /// </summary>
        /// <returns>Default value: false</returns>
        public virtual bool IsTrigger()
        {
            // Derived forms override this; the base form never asks for parameters.
            return false;
        }

        /// <summary>
        ///     Set the parameters form Track-One to this form, it is used by wrapper for Track-One
        /// </summary>
        /// <param name="properties">parameter collection from Track-One</param>
        /// <param name="scenarioID">Scenario ID from Track-One</param>
        /// <param name="treatmentName">Treatment Name from Track-One</param>
        /// <param name="language">User language code from Track-One</param>
        public virtual void SetParams(PropertyCollection properties, string scenarioID, string treatmentName,
            int language)
        {
            // Values are stored as given, null included, and GetParams hands them back unchecked.
            this.properties = properties;
            this.scenarioID = scenarioID;
            this.treatmentName = treatmentName;
        }

        /// <summary>
        ///     Return the wrapper code, it is used by wrapper for Design-Time
        /// </summary>
        /// <returns>Wrapper code</returns>
        public int GetCode()
        {
            // This class never sets code, so it is 0 unless a derived form assigns it.
            return code;
        }

        /// <summary>
        ///     Return the parameter properties, it is used by designer for Track-One
        /// </summary>
        /// <returns>Parameter properties</returns>
        public PropertyCollection GetParams()
        {
            return properties;
        }

        /// <summary>
        ///     True if it is implemented, else false, it is used by wrapper for Track-One
        /// </summary>
        /// <returns>Default value: false</returns>
        public virtual bool IsImplemented()
        {
            return false;
        }

        /// <summary>
        ///     Show the wrapper, itis used by wrapper for Track-One
        /// </summary>
        public virtual void ShowWrapper()
        {
        }

        /// <summary>
        /// Private, so derived forms reach the collection only through Properties, SetParams and
        /// GetParams.
        /// </summary>
        private PropertyCollection properties;
        protected int code;
        protected string scenarioID;
        protected string treatmentName;
    }
}
