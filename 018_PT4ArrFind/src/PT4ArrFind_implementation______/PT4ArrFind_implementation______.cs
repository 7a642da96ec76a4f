/*
 * Declares an empty class marked with ImplementationAttribute that holds no members.
 */
using PT4MakerNetX;
using static PABCSystem.PABCSystem;

namespace PT4ArrFind_implementation______
{
  [Implementation]
  public class PT4ArrFind_implementation______
  {
    
  }
}
