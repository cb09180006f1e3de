/*
 * Describes one credential that DPEnvironment.RegisterCredential merges into its primary,
 * multi-value and name registries.
 */
namespace NorteNor.Interop.Core
{
    public class CredentialInfo
    {
        public string Name { get; set; }
        public CredentialTypes CredentialType { get; set; }
        public bool IsPrimary { get; set; }
        public bool IsMultiValue { get; set; }
    }
}
