using System.Collections.Specialized;
using System.Configuration;
using Microsoft.Win32;

namespace Talmevik.Common.Setting
{
    /// <summary>
    /// Keeps each setting as a string value under HKEY_CURRENT_USER\Software\Talmevik\&lt;settings
    /// group&gt;, so the values belong to the Windows user rather than to a file beside the program.
    /// </summary>
    public class RegistrySettingsProvider : SettingsProvider
    {
        public override string ApplicationName
        {
            get { return "Talmevik"; }
            set { }
        }

        /// <summary>
        /// ApplicationSettingsBase passes no name, which ProviderBase refuses.
        /// </summary>
        public override void Initialize(string name, NameValueCollection config)
        {
            base.Initialize(name ?? GetType().Name, config);
        }

        /// <summary>
        /// A value that is not in the registry is left unset, so it takes its DefaultSettingValue.
        /// </summary>
        public override SettingsPropertyValueCollection GetPropertyValues(SettingsContext context, SettingsPropertyCollection collection)
        {
            var values = new SettingsPropertyValueCollection();
            using (var key = Registry.CurrentUser.OpenSubKey(KeyName(context)))
            {
                foreach (SettingsProperty property in collection)
                {
                    var value = new SettingsPropertyValue(property);
                    var stored = key == null ? null : key.GetValue(property.Name) as string;
                    if (stored != null)
                    {
                        value.SerializedValue = stored;
                    }
                    values.Add(value);
                }
            }
            return values;
        }

        public override void SetPropertyValues(SettingsContext context, SettingsPropertyValueCollection collection)
        {
            using (var key = Registry.CurrentUser.CreateSubKey(KeyName(context)))
            {
                foreach (SettingsPropertyValue value in collection)
                {
                    // IsDirty is read before SerializedValue, because reading SerializedValue clears
                    // it under Mono.
                    if (value.IsDirty)
                    {
                        key.SetValue(value.Name, (value.SerializedValue as string) ?? "");
                        value.IsDirty = false;
                    }
                }
            }
        }

        private static string KeyName(SettingsContext context)
        {
            return @"Software\Talmevik\" + context["GroupName"];
        }
    }
}
