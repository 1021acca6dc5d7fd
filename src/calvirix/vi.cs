namespace calvirix
{
    /// <summary>
    /// The SSL events every component fires: the transports call them on their owner.
    /// </summary>
    internal interface vi
    {
        void FireSSLServerAuthentication(byte[] certEncoded, string subject, string issuer, string status, bool[] accept);

        void FireSSLStatus(string message);
    }
}
