/*
 * Two languages with explicit values: French 0 and English 10000.
 */
namespace Mitanor.MelnoRen.Ressources
{
    public enum PaseoLanguage
    {
        French = 0,
        English = 10000
    }
}
