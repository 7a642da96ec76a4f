/*
 * Names three parse outcomes: peNone, peFormat and peOverflow.
 */
namespace PABCSystem_implementation______
{
    public enum ParseIntError { peNone, peFormat, peOverflow}
}
