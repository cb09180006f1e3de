/*
 * Names the formats passed to TranslateName, such as Sam to Sid when checking whether a user
 * exists.
 */
namespace NorteNor.Interop
{
    /// <summary>
    /// Indicates type of user name.
    /// </summary>
    public enum UserNameType
    {
        None              = 0,
        Sam               = 3,
        Simple            = 4,
        UniqueId          = 5,
        Upn               = 6,
        Display           = 7,
        Sid               = 8,
        DPAccount         = 9,
    }
}
