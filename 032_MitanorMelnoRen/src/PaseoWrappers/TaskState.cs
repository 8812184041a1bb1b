/*
 * Each member except None is a distinct power of two, so combined states stay distinguishable.
 */
namespace Mitanor.MelnoRen.PaseoWrappers
{
    public enum TaskState
    {
        None = 0,
        Created = 1,
        Initialized = 2,
        ParametersErrors = 4,
        InProgress=8,
        Done = 16,
        Halt = 32,
        Normal = 64,
        Wait = 128
    }
}
