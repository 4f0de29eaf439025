/*
 * Whether a repository column holds free values or points to a description type.
 */
namespace Peltafen.Compliance.GddModule.Entities
{
    public enum DataKind
    {
        Free,
        Description
    }
}
