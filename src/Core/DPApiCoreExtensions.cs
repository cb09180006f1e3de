using System;
using System.Security.Principal;

namespace NorteNor.Interop.Core
{
    public static class DPApiCoreExtensions
    {
        static readonly bool isElevated;

        static DPApiCoreExtensions()
        {
            var identity = WindowsIdentity.GetCurrent();
            // The process counts as elevated when the token owner differs from the user SID; this
            // is read once per process and cached.
            isElevated = identity.Owner != identity.User;
        }

        #region Policy methods

        /// <summary>
        /// Gets policy's value.
        /// (Explicitly assign "null" to last parameter "defaultValue" to be able to call this method for nullable types "T?",
        /// because otherwise in this case the method couldn't be chosen because of ambiguity of two method overrides.)
        /// </summary>
        /// <param name="coreInstance">IDPApiCore object.</param>
        /// <param name="policyKey">Policy key.</param>
        /// <param name="defaultValue">Specifies the value to be returned if no value exists in the policy hive.
        /// The type of this parameter MUST BE EXACTLY THE SAME as the type of a policy value.</param>
        /// <returns>Policy's value.</returns>
        public static object GetPolicyValue(this IDPApiCore coreInstance, string policyKey, object defaultValue = null)
        {
            if (coreInstance == null)
                throw new ArgumentNullException("coreInstance");

            if (String.IsNullOrWhiteSpace(policyKey))
                throw new ArgumentException("Value cannot be null or whitespace.", "policyKey");

            // GetPolicy returns Null for an unregistered key, and method Read can actually return Null
            return coreInstance.GetPolicy(policyKey)?.Read(PolicySource.Current) ?? defaultValue;
        }

        /// <summary>
        /// Gets policy's value. To be used with nullable types as: coreInstance.GetPolicyValue&lt;T?&gt;(policyKey).
        /// </summary>
        /// <typeparam name="T">Type of the policy value. Useful to avoid manual type conversions.</typeparam>
        /// <param name="coreInstance">IDPApiCore object.</param>
        /// <param name="policyKey">Policy key.</param>
        /// <param name="defaultValue">Specifies the value to be returned if no value exists in the policy hive.
        /// The type of this parameter MUST BE EXACTLY THE SAME as the type of the policy value.</param>
        /// <returns>Policy's value.</returns>
        public static T GetPolicyValue<T>(this IDPApiCore coreInstance, string policyKey, T defaultValue = default(T))
        {
            if (coreInstance == null)
                throw new ArgumentNullException("coreInstance");

            if (String.IsNullOrWhiteSpace(policyKey))
                throw new ArgumentException("Value cannot be null or whitespace.", "policyKey");

            // GetPolicy returns Null for an unregistered key, and method Read can actually return Null
            object v = coreInstance.GetPolicy(policyKey)?.Read(PolicySource.Current);

            // return the default value if object v is null (regardless the type T, since defaultvalue is already of type T),
            // or cast and return the value if it's not null
            if (v == null)
                return defaultValue;
            else
                return (T)v;
        }

        /// <summary>
        /// Sets policy's value.
        /// </summary>
        /// <param name="coreInstance">IDPApiCore object.</param>
        /// <param name="policyKey">Policy key.</param>
        /// <param name="value">Policy value.</param>
        public static void SetPolicyValue(this IDPApiCore coreInstance, string policyKey, object value)
        {
            if (coreInstance == null)
                throw new ArgumentNullException("coreInstance");

            if (String.IsNullOrWhiteSpace(policyKey))
                throw new ArgumentException("Value cannot be null or whitespace.", "policyKey");

            // Null cannot be written; use DeletePolicyValue to remove a value.
            if (value == null)
                throw new ArgumentNullException("value");

            IPolicy policy = coreInstance.GetPolicy(policyKey);
            if (policy == null)
                throw new ArgumentException("No policy is registered under this key.", "policyKey");

            // Writes without checking edit rights, unlike TrySetPolicyValue.
            policy.Write(value);
        }

        /// <summary>
        /// Sets policy's value.
        /// </summary>
        /// <param name="coreInstance">IDPApiCore object.</param>
        /// <param name="policyKey">Policy key.</param>
        /// <param name="value">Policy value.</param>
        /// <returns>True if the method succeeded to set the policy value, false - otherwise</returns>
        public static bool TrySetPolicyValue(this IDPApiCore coreInstance, string policyKey, object value)
        {
            if (coreInstance == null)
                throw new ArgumentNullException("coreInstance");

            if (String.IsNullOrWhiteSpace(policyKey))
                throw new ArgumentException("Value cannot be null or whitespace.", "policyKey");

            if (value == null)
                throw new ArgumentNullException("value");

            IPolicy policy = coreInstance.GetPolicy(policyKey);
            // Elevated processes need AdminCanWrite and non-elevated ones UserCanWrite; one right
            // does not stand in for the other.
            if (policy != null && (isElevated && policy.EditRights.HasFlag(PolicyEditRights.AdminCanWrite)
                || !isElevated && policy.EditRights.HasFlag(PolicyEditRights.UserCanWrite)))
            {
                policy.Write(value);
                return true;
            }
            else
            {
                // Lacking the right returns false, but a failing Write still throws.
                return false;
            }
        }

        /// <summary>
        /// Deletes policy's value.
        /// </summary>
        /// <param name="coreInstance">IDPApiCore object.</param>
        /// <param name="policyKey">Policy key.</param>
        public static void DeletePolicyValue(this IDPApiCore coreInstance, string policyKey)
        {
            if (coreInstance == null)
                throw new ArgumentNullException("coreInstance");

            if (String.IsNullOrWhiteSpace(policyKey))
                throw new ArgumentException("Value cannot be null or whitespace.", "policyKey");

            // Deletes without checking edit rights, unlike TryDeletePolicyValue; an unregistered key has no value to delete.
            coreInstance.GetPolicy(policyKey)?.Delete();
        }

        /// <summary>
        /// Deletes policy's value.
        /// </summary>
        /// <param name="coreInstance">IDPApiCore object.</param>
        /// <param name="policyKey">Policy key.</param>
        /// <returns>True if the method succeeded to delete the policy value, false - otherwise</returns>
        public static bool TryDeletePolicyValue(this IDPApiCore coreInstance, string policyKey)
        {
            if (coreInstance == null)
                throw new ArgumentNullException("coreInstance");

            if (String.IsNullOrWhiteSpace(policyKey))
                throw new ArgumentException("Value cannot be null or whitespace.", "policyKey");

            IPolicy policy = coreInstance.GetPolicy(policyKey);
            // Uses the same elevation-based rights rule as TrySetPolicyValue.
            if (policy != null && (isElevated && policy.EditRights.HasFlag(PolicyEditRights.AdminCanWrite)
                || !isElevated && policy.EditRights.HasFlag(PolicyEditRights.UserCanWrite)))
            {
                policy.Delete();
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion
    }
}
