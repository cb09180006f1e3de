namespace NorteNor.Interop
{
    /// <summary>
    /// The user account types.
    /// </summary>
    public enum UserType
    {
        /// <summary>
        /// This value should not happen. But just in case the type of account is not determined by Windows.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Active Directory account: AD account.
        /// </summary>
        AD = 1,

        /// <summary>
        /// Account is in Altus Database.
        /// </summary>
        Altus = 2,
    }
}
