namespace calvirix
{
    /// <summary>The button a user chose in a notice box shown by <see cref="nt.q"/>.</summary>
    internal enum nP
    {
        /// <summary>OK was chosen.</summary>
        idOk = 1,
        /// <summary>The box was closed any other way.</summary>
        idCancel = 2
    }
}
