namespace calvirix
{
    /// <summary>
    /// A response record that can describe itself for serialization.
    /// </summary>
    internal interface rh
    {
        /// <summary>
        /// The names of the properties that describe the record.
        /// </summary>
        string[] GetDescriptiveProps();

        /// <summary>
        /// True when the record holds data worth serializing.
        /// </summary>
        bool GetShouldSerialize();
    }
}
