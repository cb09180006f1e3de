namespace NorteNor.Interop
{
    /// <summary>
    /// IUserOperation Factory. The Minimal Credential Provider Framework will get this object from IoC and initialize it.
    /// </summary>
    public interface IUserOperationFactory
    {
        /// <summary>
        /// Creates a new UserOperation with a given user.
        /// </summary>
        /// <param name="userName">The user object.</param>
        /// <returns>A userOperation object.</returns>
        IUserOperation Create(IUserName userName);

        /// <summary>
        /// Finds and returns the IUserOperation object which can be identified by UserOperationHandle.
        /// </summary>
        /// <param name="userOperationHandle">The userOperationHandle pointer.</param>
        /// <returns>A userOperation object.</returns>
        IUserOperation Create(uint userOperationHandle);

        /// <summary>
        /// Clone a current UserOperation to have a new UserOperation object.
        /// </summary>
        /// <param name="userOperation">Current UserOperation object.</param>
        /// <returns>A new userOperation object.</returns>
        IUserOperation Create(IUserOperation userOperation);
    }
}
