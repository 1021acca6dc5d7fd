/*
 * Declares ppA, a subclass of ppc that adds no members.
 */
namespace ibc160Q
{
    internal class ppA : ppc
    {
    }
}
