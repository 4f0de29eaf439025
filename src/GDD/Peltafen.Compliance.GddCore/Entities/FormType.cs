/*
 * Kind of form, entry or query; the one seeded form uses Entry.
 */
namespace Peltafen.Compliance.GddModule.Entities
{
    public enum FormType
    {
        Entry,
        Query
    }
}
