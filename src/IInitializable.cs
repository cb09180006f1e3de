namespace NorteNor.Interop
{
    /// <summary>
    /// Defines a method that can postpone the initialization process after an instance is actually been used.
    /// </summary>
    public interface IInitializable
    {
        /// <summary>
        /// Gets whether the instance is initialized or not.
        /// </summary>
        bool IsInitialized { get; }

        /// <summary>
        /// This method is used to initialize all required resources for the instance.
        /// </summary>
        void Initialize();
    }
}
