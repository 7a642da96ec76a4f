/*
 * Declares an empty static class Activations with no members.
 */
using LinearAlgebraML;

namespace MLModelsABC;

public static class Activations
{
}
