/*
 * Lets command metadata be attached to fields and read back from an enum value at run time. The
 * constructor stores its arguments unchanged, and GetAttribute finds the field named by the value,
 * returning the attached attribute or null.
 */
using System;
using System.Reflection;

namespace LanriLix
{

    [AttributeUsage(AttributeTargets.Field)]
    public class CommandProperties : Attribute
    {
        public string Key { get; set; }
        public string ShortCut { get; set; }
        public Type[] InputTypes { get; set; }
        public int Parent { get; set; }
        public int ChangeValue { get; set; }
        public string Remark { get; set; }

        /// <summary>
        /// ChangeValue is -1 when the caller leaves it out. No argument is checked, so a null key
        /// or null input types are stored as given.
        /// </summary>
        public CommandProperties(string i_key, string i_shortCut, Type[] i_inputTypes, int i_parent, string i_remark, int i_changeValue = -1)
        {
            this.Key = i_key;
            this.ShortCut = i_shortCut;
            this.InputTypes = i_inputTypes;
            this.Parent = i_parent;
            this.Remark = i_remark;
            this.ChangeValue = i_changeValue;
        }

        public static CommandProperties? GetAttribute(object i_enum)
        {
            if (i_enum != null)
            {
                // ToString names a defined enum value. An undefined value prints as a number, so
                // GetMember finds nothing and the method returns null.
                MemberInfo[] memberInfo = i_enum.GetType().GetMember(i_enum.ToString());
                if (memberInfo != null && memberInfo.Length > 0)
                {
                    return Attribute.GetCustomAttribute(memberInfo[0], typeof(CommandProperties)) as CommandProperties;
                }
            }
            return null;
        }
    }
}
