/*
 * Declares an empty internal subclass of WFb whose only addition is a public parameterless
 * constructor.
 */
namespace calvirix
{
#pragma warning disable CL4040
    internal class WFF : WFb
#pragma warning restore CL4040
    {
        public WFF() { }
    }
}
