/*
 * Supplies DescriptionAttribute text that is looked up from a resource file on each read, so the
 * description follows the current UI culture.
 */
using System;
using System.ComponentModel;
using System.Resources;

namespace NorteNor.Interop
{
    public class LocalizedDescriptionAttribute : DescriptionAttribute
    {
        private readonly string resourceKey;
        private readonly ResourceManager resource;

        public LocalizedDescriptionAttribute(string resourceKey, Type resourceType)
        {
            resource = new ResourceManager(resourceType);
            this.resourceKey = resourceKey;
        }

        public override string Description
        {
            get
            {
                string displayName = resource.GetString(resourceKey);
                // A missing or empty resource shows the key in double brackets, so key Foo yields
                // [[Foo]].
                return string.IsNullOrEmpty(displayName)
                    ? string.Format("[[{0}]]", resourceKey)
                    : displayName;
            }
        }
    }
}
