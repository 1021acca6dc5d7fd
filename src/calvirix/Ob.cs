namespace calvirix
{
    /// <summary>
    /// State of an asynchronous call of the platform HTTP client: f turns true when it is done.
    /// </summary>
    internal sealed class Ob
    {
        private volatile bool done = false;

        public bool f
        {
            get { return done; }
            set { done = value; }
        }
    }
}
