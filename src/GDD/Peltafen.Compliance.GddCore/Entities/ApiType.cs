/*
 * Names how an Api's call is made; the tests expect it stored as text.
 */
namespace Peltafen.Compliance.GddModule.Entities
{
    public enum ApiType
    {
        Rest,
        Soap
    }
}
