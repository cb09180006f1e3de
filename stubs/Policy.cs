// Stand-in: a policy as the authentication service's client core hands it out. Not the real
// service's class: it has a read-only default and one layer that Write sets and Delete clears.
using NorteNor.Interop.Core;
using System;

namespace NorteNor.Interop.Stubs
{
    /// <summary>
    /// An in-memory policy.
    /// </summary>
    public class Policy : IPolicy
    {
        private readonly object defaultValue;
        private object value;

        /// <summary>
        /// Initializes a policy with no value written.
        /// </summary>
        /// <param name="name">The policy's name.</param>
        /// <param name="editRights">Who may read and write the policy.</param>
        /// <param name="defaultValue">The read-only default. May be null.</param>
        public Policy(string name, PolicyEditRights editRights, object defaultValue)
        {
            Name = name;
            EditRights = editRights;
            this.defaultValue = defaultValue;
        }

        /// <summary>
        /// Gets the policy's name.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Gets who may read and write the policy.
        /// </summary>
        public PolicyEditRights EditRights { get; private set; }

        /// <summary>
        /// Returns the written value, else the default; only PolicySource.Current is supported.
        /// </summary>
        public object Read(PolicySource policySource)
        {
            if (policySource != PolicySource.Current)
                throw new NotSupportedException();

            return value ?? defaultValue;
        }

        /// <summary>
        /// Writes the value.
        /// </summary>
        public void Write(object value)
        {
            this.value = value;
        }

        /// <summary>
        /// Clears the written value.
        /// </summary>
        public void Delete()
        {
            value = null;
        }
    }
}
