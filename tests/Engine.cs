using System.Reflection;

namespace IxraRa.SyneLio.Tests
{
    /// <summary>
    /// Tests begin behind the licence check: they build the public component, set its public properties, then call
    /// the engine method that the public method calls right after RTKCheck(). This returns that engine.
    /// </summary>
    internal static class Engine
    {
        public static object Of(object component) =>
            component.GetType().GetField("obj", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(component);
    }
}
