/*
 * Names the data types a connection can carry, with -1 meaning undefined.
 */
namespace AtvLogicMain.Hmi
{
    public enum ConnexionType
    {
        Undefined = -1,
        Boolean = 0,
        Signed16 = 1,
        Unsigned16 = 2
    } ;
}
