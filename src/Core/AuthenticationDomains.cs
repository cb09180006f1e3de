using System;
using System.ComponentModel;

#pragma warning disable 1591
namespace NorteNor.Interop.Core
{
    /// <summary>
    /// Authentication domains are bit flags targeted by credentials.
    /// A single credential may target on one or more several domains.
    /// E.g. A Password may target on Windows logon, volume encryption logon and BIOS logon.
    /// </summary>
    [Flags]
    public enum AuthenticationDomains
    {
        /// Credential is not supported by any of the minimal authentication providers.
        None                = 0x00000000,
        /// Credential is supported for Windows logon.
        WindowsLogon        = 0x00000001,
        /// Credential is supported for pre-boot authentication in volume encryption.
        VolumeEncryption    = 0x00000002, 
        /// Credential is supported for BIOS-level authentication.
        Bios                = 0x00000004,
    }

    /// <summary>
    /// The extended information of an Altus Tool with IoC.
    /// </summary>
    public interface IAuthenticationDomainInfo : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets the associated authentication domain of the credential.
        /// </summary>
        AuthenticationDomains AuthenticationDomain { get; }

        /// <summary>
        /// Gets whether the associated authentication provider supporting the given domain is enabled or not.
        /// </summary>
        bool IsEnabled { get; set; }

        /// <summary>
        /// Gets whether an Altus Tool instance is readonly or not on the GUI.
        /// Different from Enabled state, ReadOnly is determined by the design itself and cannot be changed by users.
        /// E.g. The minimal Bluetooth credential provider only supports Windows logon. 
        /// We should not show Bluetooth credential provider in volume encryption and BIOS GUIs.
        /// </summary>
        bool IsReadOnly { get; }
    }
}
#pragma warning restore 1591
