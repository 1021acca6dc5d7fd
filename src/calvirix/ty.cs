namespace calvirix
{
    /// <summary>
    /// Base of the engines: Config("name[=value]") handed to the j(FunctionArguments) overrides, the error hook
    /// f(int, string) that the engines point at their owner's Error event, and the timeout.
    /// </summary>
    internal abstract class ty : rP, System.IDisposable
    {
        private int timeout = 30;

        public ty(object sync) : base(sync)
        {
        }

        /// <summary>
        /// Config: "name" reads a setting, "name=value" writes it; answers the read value or "".
        /// </summary>
        public string j(string setting)
        {
            return j(new FunctionArguments(setting));
        }

        /// <summary>
        /// The settings every engine knows; the engines handle theirs first and end with
        /// base.j(setting). An unknown name reads and writes as "".
        /// </summary>
        protected internal virtual string j(FunctionArguments setting)
        {
            if (setting.E("UseFIPSCompliantAPI"))
            {
                if (setting.e())
                    return rP.bfr ? "True" : "False";
                rP.bfr = setting.g();
            }
            return "";
        }

        /// <summary>
        /// Error hook: the engines override it to fire their owner's Error event.
        /// </summary>
        public virtual void f(int code, string description)
        {
        }

        /// <summary>
        /// Reports an error through the error hook instead of throwing it.
        /// </summary>
        protected internal void m(ru error)
        {
            f(error.u(), error.F());
        }

        /// <summary>
        /// Timeout in seconds (0: no timeout).
        /// </summary>
        public virtual int B()
        {
            return timeout;
        }

        public virtual void z(int seconds)
        {
            timeout = seconds;
        }

        /// <summary>
        /// Releases what the engine holds (the transports close their connection).
        /// </summary>
        public virtual void Dispose()
        {
        }
    }
}
