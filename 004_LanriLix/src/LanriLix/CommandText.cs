/*
 * Stores a command string on enum fields and reads it back: Get finds the field that the value's
 * ToString names and returns its string, or null when there is none.
 */
using System;

namespace LanriLix
{
    [AttributeUsage(AttributeTargets.Field)]
    public class CommandText : Attribute
    {
        private string command;

        public CommandText(string i_command)
        {
            this.command = i_command;
        }

        public static string Get(object i_enum)
        {
            if (i_enum != null)
            {
                // A value with no field of its own, such as an undefined number or a flags
                // combination, formats to a name with no member, so the array is empty and Get
                // falls through to null.
                var memInfo = i_enum.GetType().GetMember(i_enum.ToString());

                if (memInfo != null && memInfo.Length > 0)
                {
                    var attrs = Attribute.GetCustomAttribute(memInfo[0], typeof(CommandText)) as CommandText;
                    if (attrs != null)
                    {
                        return attrs.command;
                    }
                }
            }
            return null;
        }
    }
}
