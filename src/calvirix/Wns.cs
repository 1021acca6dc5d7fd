/*
 * Wns is a sealed WFF subclass with no members of its own.
 */
namespace calvirix
{
  internal sealed class Wns : WFF
  {
  }
}
