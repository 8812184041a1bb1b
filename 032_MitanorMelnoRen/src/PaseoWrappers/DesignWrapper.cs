/*
 * Calls design-time members on a wrapper type loaded by reflection, and the wrapper's technology
 * picks the path. For DotNet it invokes public instance methods by name on the object GetInstance
 * returns for the given scenario and treatment. For Legacy the parameters come from a registry
 * manager instead, and IsImplemented builds on GetParams.
 */
using System;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Reflection;

using Mitanor.MelnoRen.PaseoObjects;

namespace Mitanor.MelnoRen.PaseoWrappers
{
    /// <summary>
    /// Description résumée de DesignWrapper.
    /// </summary>
    public class DesignWrapper : Wrapper
    {
        public DesignWrapper()
        {
        }
        public DesignWrapper(Assembly assembly, Type type) : base(assembly, type) { }
        
        public void ShowWrapper(string scenarioID, string treatmentName)
        {
            // Invokes the method by name with no arguments. A missing method, or an exception
            // thrown inside it, reaches the caller as a reflection exception.
            WrapperType.InvokeMember("ShowWrapper",BindingFlags.InvokeMethod | BindingFlags.Instance|BindingFlags.Public,
                Type.DefaultBinder,GetInstance(scenarioID,treatmentName), null);
        }

        public PropertyCollection GetParams(string scenarioID, string treatmentName)
        {
            switch (Technology)
            {
                case Technology.DotNet:
                    return (PropertyCollection)WrapperType.InvokeMember("GetParams", BindingFlags.InvokeMethod | BindingFlags.Instance | BindingFlags.Public,
                        Type.DefaultBinder, GetInstance(scenarioID, treatmentName), null);
                case Technology.Legacy:
                    Mitanor.MelnoRen.RegistryOps.RegistryManager regMgr = new Mitanor.MelnoRen.RegistryOps.RegistryManager();
                    return regMgr.CollectTreatmentProperties(scenarioID, treatmentName, true);
                // Any technology other than the two handled cases yields null, so callers must
                // check the result.
                default:
                    return null;
            }
        }

        public bool IsImplemented(string scenarioID, string treatmentName)
        {
            switch (Technology)
            {
                case Technology.DotNet:
                    // Convert.ToBoolean accepts the boxed result, and a null return becomes false.
                    return Convert.ToBoolean(WrapperType.InvokeMember("IsImplemented", BindingFlags.InvokeMethod | BindingFlags.Instance | BindingFlags.Public,
                        Type.DefaultBinder, GetInstance(scenarioID, treatmentName), null));
                case Technology.Legacy:
                    PropertyCollection props = GetParams(scenarioID, treatmentName);
                    // A legacy treatment counts as implemented only when more than one property is
                    // found, so a collection with exactly one entry returns false.
                    if (props.Count > 1)
                        return true;
                    return false;
                default:
                    return false;
            }
        }
    }
}
