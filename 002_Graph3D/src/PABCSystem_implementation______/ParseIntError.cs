/*
 * Three integer-parsing result codes; peNone is the default zero value.
 */
namespace PABCSystem_implementation______
{
    public enum ParseIntError
    {
        peNone,
        peFormat,
        peOverflow
    }
}
