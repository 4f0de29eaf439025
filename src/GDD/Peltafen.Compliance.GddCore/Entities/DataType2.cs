namespace Peltafen.Compliance.GddModule.Entities
{
    public enum DataType2
    {
        String,
        Integer,
        Decimal,
        Date,
        Boolean
    }
}
