/*
 * Value type of a repository column; Decimal is seeded with precision and scale.
 */
namespace Peltafen.Compliance.GddModule.Entities
{
    public enum DataType
    {
        String,
        Integer,
        Decimal,
        Date,
        Boolean
    }
}
