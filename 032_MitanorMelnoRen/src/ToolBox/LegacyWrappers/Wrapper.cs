using System;
using System.Reflection;
using System.Collections;
using System.Drawing;
using System.Xml.Serialization;
using stdole;
using Mitanor.MelnoRen.PaseoObjects;
using Microsoft.Win32;

namespace Mitanor.MelnoRen.ToolBox.LegacyWrappers
{
    /// <summary>
    /// Descriptif synthétique de Wrapper.
    /// </summary>
    public class Wrapper : ICloneable
    {
        #region Component private attributes

        /// <summary>
        /// The getters below call into the plug-in on every read and cache the result in these
        /// fields; the cached values are never read back directly.
        /// </summary>
        private string dllPath;
        private Image icone;
        private string title;
        private int code;
        private string summary;
        private int status;
        private Hashtable actions;
        private string taskDescription;
        private int workingMode; // mode d'execution du component (normal, bypass)
        private string taskName;

        /// <summary>
        /// The plug-in instance is created lazily from Asm and dllType by the first member that
        /// needs it, and is shared by all later calls until Reset.
        /// </summary>
        private Assembly Asm;
        private Technology techno;
        private Type dllType;
        private object lateBoundObj;

        #endregion Component attributes

        #region Component getter/setter

        /// <summary>
        /// Gets or sets the dll path in the file system at runtime.
        /// This path can be different from the dll location default path
        /// (ie : In the treatment this dllPath is copied in the solution).
        /// </summary>
        public string DllPath
        {
            get { return dllPath; }
            set { dllPath = value; }
        }

        /// <summary>
        /// Gets the dll namespace + dll name.
        /// </summary>
        public string FullName
        {
            // Throws when DllType has not been set.
            get
            {
                return dllType.FullName;
            }
        }

        /// <summary>
        /// Gets the display image.
        /// </summary>
        public Image Icone
        {
            get
            {
                this.icone = GetPicture();
                return this.icone;
            }
        }
        /// <summary>
        /// Gets the component title.
        /// </summary>
        public string Title
        {
            get
            {
                this.title = GetTitle();
                return this.title;
            }
        }
        /// <summary>
        /// Gets the unique identifier of the component.
        /// </summary>
        public int Code
        {
            get
            {
                this.code = GetWrapperType();
                return this.code;
            }
        }
        /// <summary>
        /// Gets a short description of the component.
        /// </summary>
        public string Summary
        {
            get
            {
                this.summary = GetSummary();
                return this.summary;
            }
        }
        /// <summary>
        /// Gets the working status of the component.
        /// </summary>
        public int Status
        {
            get
            {
                this.status = GetStatus();
                return this.status;
            }
        }
        /// <summary>
        /// Gets the working mode of the component.
        /// </summary>
        public int WorkingMode
        {
            get
            {
                this.workingMode = GetWorkingMode();
                return this.workingMode;
            }
        }
        /// <summary>
        /// Gets the name given by the user to the instance of the component.
        /// </summary>
        public string TaskName
        {
            get
            {
                this.taskName = GetName();
                return this.taskName;
            }
        }
        /// <summary>
        /// Gets the description given by the user to the instance of the component.
        /// </summary>
        public string TaskDescription
        {
            get
            {
                this.taskDescription = GetTaskDescription();
                return this.taskDescription;
            }
        }

        /// <summary>
        /// Gets the component actions.
        /// </summary>
        public Hashtable Actions
        {
            get
            {
                this.actions = GetActions();
                return this.actions;
            }
        }


        /// <summary>
        /// Gets or sets the assembly containing the treatment j.
        /// This property is loaded at runtime (ie : the assembly is 
        /// loaded in memory).
        /// </summary>
        public Assembly AssemblyContent
        {
            get
            {
                return Asm;
            }
            set
            {
                Asm = value;
            }
        }

        /// <summary>
        /// Gets or sets the type of the component.
        /// Used to interface the component with other applicaton/esf classes.
        /// </summary>
        public Type DllType
        {
            get
            {
                return this.dllType;
            }
            set
            {
                this.dllType = value;
            }
        }

        /// <summary>
        /// Gets or sets the type of technology used to generate the component
        /// The technology can be .NET or Java.
        /// </summary>
        public Technology Technology
        {
            get
            {
                return this.techno;
            }
            set
            {
                this.techno = value;
            }
        }

        #endregion Component Getter/Setter

        #region Constructors

        public Wrapper(Technology techno)
        {
            this.techno = techno;
            lateBoundObj = null;
        }

        #endregion Constructors
        #region Wrapper methods

        /// <summary>
        /// Gets the picture associated with a component.
        /// This picture is used in Paseo lists (components repository, 
        /// scenario graph representation).
        /// </summary>
        /// <returns>The associated image.</returns>
        public Image GetPicture()
        {
            // Returns null without touching the plug-in when dllPath is unset. Legacy plug-ins
            // return a COM picture that needs conversion; others return an Image directly.
            Image img = null;
            if (dllPath != null)
            {
                if (lateBoundObj == null)
                    lateBoundObj = this.Asm.CreateInstance(this.dllType.FullName);
                if (this.techno == Technology.Legacy)
                {
                    img = ConvertImage.IPictureToImage((StdPicture)this.dllType.InvokeMember("GetPicture",
                        BindingFlags.InvokeMethod | BindingFlags.Instance | BindingFlags.Public, Type.DefaultBinder, lateBoundObj, null));
                }
                else
                    return (Image)this.dllType.InvokeMember("GetPicture",
                        BindingFlags.InvokeMethod | BindingFlags.Instance | BindingFlags.Public, Type.DefaultBinder, lateBoundObj, null);
            }
            return img;
        }

        /// <summary>
        /// Gets the component title.
        /// This title is used in Paseo lists (components repository, 
        /// scenario graph representation).
        /// </summary>
        /// <returns>The title.</returns>
        public string GetTitle()
        {
            if (lateBoundObj == null)
                lateBoundObj = this.Asm.CreateInstance(this.dllType.FullName);
            return (string)dllType.InvokeMember("GetTitle", BindingFlags.InvokeMethod | BindingFlags.Instance | BindingFlags.Public,
                Type.DefaultBinder, lateBoundObj, null);
        }

        /// <summary>
        /// Gets the unique identifier of the component.
        /// </summary>
        /// <returns>The component unique identifier.</returns>
        public int GetWrapperType()
        {
            if (lateBoundObj == null)
                lateBoundObj = this.Asm.CreateInstance(this.dllType.FullName);
            return Convert.ToInt32(dllType.InvokeMember("GetWrapperType", BindingFlags.InvokeMethod | BindingFlags.Instance | BindingFlags.Public,
                Type.DefaultBinder, lateBoundObj, null));
        }

        /// <summary>
        /// Gets a summary of the component.
        /// </summary>
        /// <returns>The component short description.</returns>
        public string GetSummary()
        {
            if (lateBoundObj == null)
                lateBoundObj = this.Asm.CreateInstance(this.dllType.FullName);
            return (string)dllType.InvokeMember("GetSummary", BindingFlags.InvokeMethod | BindingFlags.Instance | BindingFlags.Public,
                Type.DefaultBinder, lateBoundObj, null);
        }

        /// <summary>
        /// Gets the getStatus.
        /// </summary>
        /// <returns>The getStatus.</returns>
        public int GetStatus()
        {
            if (lateBoundObj == null)
                lateBoundObj = this.AssemblyContent.CreateInstance(this.dllType.FullName);
            return Convert.ToInt32(dllType.InvokeMember("GetStatus", BindingFlags.InvokeMethod | BindingFlags.Instance | BindingFlags.Public,
                Type.DefaultBinder, lateBoundObj, null));
        }

        /// <summary>
        /// Gets the component description.
        /// This description is given by the user when the component is
        /// added from the repository to the scenario graph.
        /// </summary>
        /// <returns>The description.</returns>
        public string GetTaskDescription()
        {
            // Failures are written to the console and turned into null, so callers cannot tell a
            // failure from an empty description.
            try
            {
                if (lateBoundObj == null)
                    lateBoundObj = this.AssemblyContent.CreateInstance(this.dllType.FullName);
                return (string)dllType.InvokeMember("GetTaskDescription",
                    BindingFlags.InvokeMethod | BindingFlags.Instance | BindingFlags.Public, Type.DefaultBinder, lateBoundObj, null);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// Gets the component behavior.
        /// This behavior is given by the user when the component is
        /// added from the repository to the scenario graph.
        /// </summary>
        /// <returns>The behavior code.</returns>
        public int GetWorkingMode()
        {
            // Returns -1 on any failure, which callers must not confuse with a valid mode.
            try
            {
                if (lateBoundObj == null)
                    lateBoundObj = this.AssemblyContent.CreateInstance(this.dllType.FullName);
                return Convert.ToInt32(dllType.InvokeMember("GetWorkingMode",
                    BindingFlags.InvokeMethod | BindingFlags.Instance | BindingFlags.Public, Type.DefaultBinder, lateBoundObj, null));
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                return -1;
            }
        }

        /// <summary>
        /// Gets the component name.
        /// This name can be given by the user when the component is
        /// added from the repository to the scenario graph.
        /// </summary>
        /// <returns>The name.</returns>
        public string GetName()
        {
            try
            {
                if (lateBoundObj == null)
                    lateBoundObj = this.AssemblyContent.CreateInstance(this.dllType.FullName);
                string name = (string)dllType.InvokeMember("GetName",
                    BindingFlags.InvokeMethod | BindingFlags.Instance | BindingFlags.Public, Type.DefaultBinder, lateBoundObj, null);
                return name;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// Made to parse java wrapper parameters
        /// </summary>
        /// <param name="pattern">The pattern used to parse the string</param>
        /// <param name="expression">The string to parse
        /// for example "(.*?) -> (.*?) : (.*?)" </param>
        /// <returns>A group containing the values parsed in the string</returns>
        public string Parse(string pattern, string expression)
        {
            // Returns only the whole match, not its groups; a null expression or no match gives
            // "".
            if (expression != null)
            {
                System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex(pattern);
                System.Text.RegularExpressions.Match m = r.Match(expression);
                if (m.Success)
                    return m.Value;
            }
            return "";
        }

        /// <summary>
        /// Gets the actions supported by the component.
        /// This action can be displayed in a hashtable
        /// </summary>
        /// <returns>The actions.</returns>
        public Hashtable GetActions()
        {
            // Always returns a new empty table; the plug-in is never asked.
            Hashtable hasht = new Hashtable();
            return hasht;
        }

        /// <summary>
        /// Calls the ShowWrapper.
        /// </summary>
        public void ShowWrapper()
        {
            // Errors are logged and swallowed, so a failing dialog does not interrupt the caller.
            try
            {
                // This method has no args
                if (lateBoundObj == null)
                    lateBoundObj = this.AssemblyContent.CreateInstance(this.dllType.FullName);
                dllType.InvokeMember("ShowWrapper",
                    BindingFlags.InvokeMethod | BindingFlags.Instance | BindingFlags.Public, Type.DefaultBinder, lateBoundObj, null);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Calls the ShowWrapper.
        /// </summary>
        /// <param name="treatmentToDisplay">The Treatment to display.</param>
        public void ShowWrapper(Treatment treatmentToDisplay)
        {
            try
            {
                if (lateBoundObj == null)
                    lateBoundObj = this.AssemblyContent.CreateInstance(this.dllType.FullName);
                // Only Legacy plug-ins receive the treatment; for other technologies this just
                // creates the instance and does nothing more.
                if (techno == Technology.Legacy)
                {
                    object[] objs = new object[] { treatmentToDisplay };
                    dllType.InvokeMember("ShowWrapper", BindingFlags.InvokeMethod | BindingFlags.Instance | BindingFlags.Public,
                        Type.DefaultBinder, lateBoundObj, objs);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Sets the name of the instance of the component given by the user.
        /// </summary>
        /// <param name="Name">The Name of the task.</param>
        public void SetName(string Name)
        {
            if (lateBoundObj == null)
                lateBoundObj = this.AssemblyContent.CreateInstance(this.dllType.FullName);
            object[] objs = new object[] { Name };
            dllType.InvokeMember("SetName", BindingFlags.InvokeMethod | BindingFlags.Instance | BindingFlags.Public,
                Type.DefaultBinder, lateBoundObj, objs);
        }

        /// <summary>
        /// Sets the scenario name.
        /// </summary>
        /// <param name="ScenarioName">The scenario name.</param>
        public void SetScenario(string ScenarioName)
        {
            if (lateBoundObj == null)
                lateBoundObj = this.AssemblyContent.CreateInstance(this.dllType.FullName);
            object[] objs = new object[] { ScenarioName };
            dllType.InvokeMember("SetScenario", BindingFlags.InvokeMethod | BindingFlags.Instance | BindingFlags.Public,
                Type.DefaultBinder, lateBoundObj, objs);
        }

        /// <summary>
        /// Sets the report path in the scenario solution directory.
        /// </summary>
        /// <param name="reportFilePath">The report path value.</param>
        public void SetReportFilePath(string reportFilePath)
        {
            if (lateBoundObj == null)
                lateBoundObj = this.AssemblyContent.CreateInstance(this.dllType.FullName);
            object[] objs = new object[] { reportFilePath };
            dllType.InvokeMember("SetReportFilePath", BindingFlags.InvokeMethod | BindingFlags.Instance | BindingFlags.Public,
                Type.DefaultBinder, lateBoundObj, objs);
        }

        /// <summary>
        /// Sets the current language used by PaseoStudio.
        /// </summary>
        /// <param name="LangageCode">The language code.</param>
        public void SetLanguage(int LangageCode)
        {
            if (lateBoundObj == null)
                lateBoundObj = this.AssemblyContent.CreateInstance(this.dllType.FullName);
            object[] objs = new object[] { LangageCode };
            dllType.InvokeMember("SetLanguage", BindingFlags.InvokeMethod | BindingFlags.Instance | BindingFlags.Public,
                Type.DefaultBinder, lateBoundObj, objs);
        }

        /// <summary>
        /// Sets the root key of PaseoCore version in the Windows Registry.
        /// </summary>
        /// <param name="key">The registry hive.</param>
        public void SetRegistryRoot(RegistryHive key)
        {
            // Passes the hive's numeric enum value on to the int overload.
            int number = Convert.ToInt32(key);
            SetRegistryRoot(number);
        }

        /// <summary>
        /// Sets the base key of PaseoCore version in the Windows Registry.
        /// </summary>
        /// <param name="intKey">The integer key.</param>
        public void SetRegistryRoot(int intKey)
        {
            try
            {
                // Uses FullName, which reads dllType, so both lookups fail in the same way when
                // the type is unset.
                if (lateBoundObj == null)
                    lateBoundObj = this.AssemblyContent.CreateInstance(this.FullName);
                object[] objs = new object[] { intKey };
                dllType.InvokeMember("SetRegistryRoot", BindingFlags.InvokeMethod | BindingFlags.Instance | BindingFlags.Public,
                    Type.DefaultBinder, lateBoundObj, objs);
            }
            catch (System.Exception ex)
            {
                System.Console.WriteLine("ERROR : " + ex.Message);
            }
        }

        /// <summary>
        /// Sets the base sub key of PaseoCore version in the Windows Registry.
        /// </summary>
        /// <param name="key">The key.</param>
        public void SetRegistrySubKey(string key)
        {
            if (lateBoundObj == null)
                lateBoundObj = this.AssemblyContent.CreateInstance(this.FullName);
            object[] objs = new object[] { key };
            dllType.InvokeMember("SetRegistrySubKey", BindingFlags.InvokeMethod | BindingFlags.Instance | BindingFlags.Public,
                Type.DefaultBinder, lateBoundObj, objs);
        }

        /// <summary>
        /// Sets the working mode given by the user when trying to execute the scenario.
        /// </summary>
        /// <param name="mode">The mode.</param>
        public void SetWorkingMode(int mode)
        {
            if (lateBoundObj == null)
                lateBoundObj = this.AssemblyContent.CreateInstance(this.FullName);
            object[] objs = new object[] { mode };
            dllType.InvokeMember("SetWorkingMode", BindingFlags.InvokeMethod | BindingFlags.Instance | BindingFlags.Public,
                Type.DefaultBinder, lateBoundObj, objs);
        }

        /// <summary>
        /// Returns if the component is a trigger or not.
        /// </summary>
        /// <returns>TRUE if the component is a trigger.</returns>
        public bool IsTrigger()
        {
            try
            {
                if (lateBoundObj == null)
                    lateBoundObj = this.AssemblyContent.CreateInstance(this.dllType.FullName);
                return (bool)dllType.InvokeMember("IsTrigger",
                    BindingFlags.InvokeMethod | BindingFlags.Instance | BindingFlags.Public, Type.DefaultBinder, lateBoundObj, null);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                return false;
            }
        }


        /// <summary>
        /// Gets if the action is supported
        /// </summary>
        /// <param name="actionType">The action.</param>
        /// <returns>TRUE if the action is supported.</returns>
        public bool IsActionSupported(int actionType)
        {
            try
            {
                if (lateBoundObj == null)
                    lateBoundObj = this.AssemblyContent.CreateInstance(this.FullName);
                object[] objs = new object[] { actionType };
                return (bool)dllType.InvokeMember("IsActionSupported",
                    BindingFlags.InvokeMethod | BindingFlags.Instance | BindingFlags.Public, Type.DefaultBinder, lateBoundObj, objs);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Run a treatment or a scenario.
        /// </summary>
        public void Execute()
        {
            // Calls RunT with the argument 1. The rethrow keeps only the message and loses the
            // original exception type and stack trace.
            try
            {
                if (lateBoundObj == null)
                    lateBoundObj = this.AssemblyContent.CreateInstance(this.FullName);
                object[] objs = new object[] { 1 };
                dllType.InvokeMember("RunT",
                    BindingFlags.InvokeMethod | BindingFlags.Instance | BindingFlags.Public, Type.DefaultBinder, lateBoundObj, objs);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Sets the execution mode.
        /// </summary>
        /// <param name="mode">The mode.</param>
        public void SetDisplayMode(DisplayMode mode)
        {
            try
            {
                // Only Legacy plug-ins are told the display mode; for others the call is ignored.
                if (techno == Technology.Legacy)
                {

                    if (lateBoundObj == null)
                        lateBoundObj = this.AssemblyContent.CreateInstance(this.dllType.FullName);
                    object[] objs = new object[] { mode };
                    dllType.InvokeMember("SetDisplayMode", BindingFlags.InvokeMethod | BindingFlags.Instance | BindingFlags.Public,
                        Type.DefaultBinder, lateBoundObj, objs);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
        }
        #endregion

        #region ICloneable Members

        /// <summary>
        /// Drops the cached plug-in instance so the next call creates a fresh one.
        /// </summary>
        public void Reset()
        {
            lateBoundObj = null;
        }

        /// <summary>
        /// Méthode permettant de cloner une instanse de wrapper.
        /// </summary>
        /// <returns>L'instance du wrapper clonée</returns>
        public object Clone()
        {
            // The assembly is reloaded from dllPath, so dllPath must be set; the clone gets its
            // own plug-in instance on first use.
            Wrapper clone = new Wrapper(this.techno);
            clone.dllPath = this.dllPath;
            clone.dllType = this.dllType;
            clone.AssemblyContent = Assembly.LoadFrom(clone.dllPath);
            clone.lateBoundObj = null;
            return clone;
        }

        #endregion
    }
}
