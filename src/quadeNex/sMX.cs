/*
 * Declares sMX, an sss subclass with no members of its own, which sMe.n fills.
 */
using System.Runtime.CompilerServices;

namespace quadeNex
{
internal sealed class sMX : sss
{
/* Constructor */
public sMX()
{
}
}
}
