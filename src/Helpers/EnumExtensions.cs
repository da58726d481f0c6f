using System;
using System.ComponentModel.DataAnnotations;
using System.Reflection;

namespace LORRIVEX.Framework.UI.ViewModels.Helpers
{
    public static class EnumExtensions
    {
        /// <summary>
        /// The name of the enum value's [Display] attribute, resource-backed names included, else
        /// the value's own name.
        /// </summary>
        public static string GetDisplayNameForEnum(this object value, Type enumType)
        {
            string name = Enum.GetName(enumType, value);
            FieldInfo field = name == null ? null : enumType.GetField(name);
            DisplayAttribute display = field == null ? null : field.GetCustomAttribute<DisplayAttribute>();
            return display != null ? display.GetName() ?? name : name ?? value.ToString();
        }
    }
}
