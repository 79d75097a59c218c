/*
 * Attribute type carrying one settable flag; fan_fb_group applies it with false.
 */
using System;

namespace UIComponents
{
    //MultiSelect custom attribute
    public class MultiSelect : Attribute
    {
        public bool SupportMultiSelect
        { get; set; }
    }
}
