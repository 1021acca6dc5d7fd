namespace calvirix
{
    /// <summary>
    /// Owner callbacks of the HTTP client OF. It extends vi, so an owner gets the SSL events
    /// through the same two members as the components.
    /// </summary>
    internal interface sn : vi
    {
        void G(int code, string description);
        void G(int direction);
        void n(string host, int port, string message);
        void n(string name, string value);
        void n(string name, string value, string expires, string domain, string path, bool secure);
        void W(int code, string description);
        void W(int direction);
        void o(int direction, long bytes, int percent, byte[] data);
        void o(int level, string message, string category);
        void y(int code, string description);
        void j(string version, int code, string description);
        void F(string location, bool[] accept);
    }
}
