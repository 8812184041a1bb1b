/*
 * Declares a copy-kind enum and an enum of registry key areas; neither sets explicit numbers, so
 * members count from zero in declared order.
 */
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace Mitanor.MelnoRen.RegistryOps
{
    #region Public Enums
    public enum PaseoCopyType { Scenario, Process, Variable, All, Directory }
    public enum PaseoKeys
    {
        /// <summary>
        /// Silences the code-analysis naming rule CA1728 for this member only.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1728:DoNotNameEnumValuesReserved", MessageId = "Configuration")]
        Configuration, 
        Root, Scenarios, User, Variables, DataFiles, ScenariosHistory 
    }
    #endregion
}
