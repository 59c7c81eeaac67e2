/*
 * Turns an enum value into text using the DescriptionAttribute on its field, both for display and
 * for building settings keys ending in "_X" or "_Y".
 */
using System;
using System.ComponentModel;

namespace WorkspaceAddin._850_SSD_Addon
{
    public static class AttributesHelperExtension
    {
        public static string ToDescription(this Enum value)
        {
            DescriptionAttribute[] da = (DescriptionAttribute[])(value.GetType().GetField(value.ToString())).GetCustomAttributes(typeof(DescriptionAttribute), false);
            // Falls back to the value's own name when its field has no description.
            return da.Length > 0 ? da[0].Description : value.ToString();
        }
        public static string ToXAccesor(this Enum value)
        {
            DescriptionAttribute[] da = (DescriptionAttribute[])(value.GetType().GetField(value.ToString())).GetCustomAttributes(typeof(DescriptionAttribute), false);
            // Requires a description, because da[0] is read without a check. Dots are dropped, so
            // the description "A.B" gives "AB_X".
            return da[0].Description.Replace(".", string.Empty)+ "_X";
        }
        public static string ToYAccesor(this Enum value)
        {
            DescriptionAttribute[] da = (DescriptionAttribute[])(value.GetType().GetField(value.ToString())).GetCustomAttributes(typeof(DescriptionAttribute), false);
            return da[0].Description.Replace(".", string.Empty) + "_Y";
        }
    }
}
