namespace calvirix
{
    /// <summary>Style of a notice box shown by <see cref="nt.q"/>.</summary>
    internal enum nr
    {
        /// <summary>The trial notice: OK and Cancel buttons, information icon.</summary>
        srTrialRunNotice = 0
    }
}
