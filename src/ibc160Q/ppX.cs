/*
 * Declares ppX, a sealed ppA subclass that adds no members.
 */
namespace ibc160Q
{
    internal sealed class ppX : ppA
    {
    }
}
