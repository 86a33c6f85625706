/*
 * Supplies two fixed name-format strings as drop-down choices for a property edited in a property
 * grid.
 */
namespace ClinicCoreSetting
{
    using System;
    using Talmevik.Core.Setting;
    using System.ComponentModel;
    using Talmevik.Core;

    /// <summary>
    /// Type converter used to offer the name formats on the property grid
    /// </summary>
    public class NameFormat :
        StringConverter
    {
        public readonly string[] Formats = new string[] { "Firstname Surname", "Surname, Firstname" };

        public override bool GetStandardValuesSupported(
            ITypeDescriptorContext context)
        {
            return true;
        }

        public override StandardValuesCollection GetStandardValues(
            ITypeDescriptorContext context)
        {
            return new StandardValuesCollection(Formats);
        }

        /// <summary>
        /// False keeps the grid's text box editable, so a typed value that is not in Formats is
        /// still accepted.
        /// </summary>
        public override bool GetStandardValuesExclusive(
            ITypeDescriptorContext context)
        {
            return false;
        }
    }
}
