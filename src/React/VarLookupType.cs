namespace React
{
    /// <summary>
    ///     Provides specific lookup type for NamedVars (SoundBank, NamedSound and Variable)
    /// </summary>
    public enum VarLookupType
    {
        /// <summary>
        /// Values are explicit so serialized lookups keep their meaning.
        /// </summary>
        SoundBank = 0,
        NamedSound = 1,
        Variable = 2
    }
}
