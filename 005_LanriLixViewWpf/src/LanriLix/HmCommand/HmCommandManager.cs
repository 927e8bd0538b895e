/*
 * Holds a fixed in-memory XML table that links each command's short alias, full command name,
 * command key and class name, and answers lookups against it. GetCommandName turns what the user
 * typed, alias or full name, into the table's command name, and GetCommandKey turns that name into
 * its key. Both compare in upper case, so typing is case-insensitive, and both use the first
 * matching entry. CurrentCommand holds the name of the running command and is written by the
 * commands themselves.
 */
using System.Linq;
using System.Xml.Linq;

namespace LanriLix.HmCommand
{
    public class HmCommandManager
    {
        /// <summary>
        /// ModifyMove sets this to its name when it starts, and SubSelectEntity switches it to its
        /// own name while waiting for a selection and then puts back the caller's name.
        /// </summary>
        public string CurrentCommand { get; set; }

        public string PreviusCommand { get; set; }

        /// <summary>
        /// Each CommandMap child has Alias, CommandName, Cmdkey and ClassName elements. The lookups
        /// read these by name, so an entry missing one of them makes the Element(...).Value call
        /// throw.
        /// </summary>
        public XElement CommandMapper { get; set; }

        public HmCommandManager()
        {
            // Twelve entries; GetPoint, GetLength and GetRotation use the same text for alias and
            // name apart from case, so either form resolves to them.
            CommandMapper = new XElement("CommandMaps",
                new XElement("CommandMap",
                new XElement("Alias", "M"),
                new XElement("CommandName", "MOVE"),
                new XElement("Cmdkey", "CmdModMove"),
                new XElement("ClassName", "ModifyMove")),

                new XElement("CommandMap",
                new XElement("Alias", "Select"),
                new XElement("CommandName", "selectentity"),
                new XElement("Cmdkey", "SubSelect"),
                new XElement("ClassName", "SubSelectEntity")),

                new XElement("CommandMap",
                new XElement("Alias", "GetPoint"),
                new XElement("CommandName", "getpoint"),
                new XElement("Cmdkey", "SubGetPoint"),
                new XElement("ClassName", "SubGetPoint")),

                new XElement("CommandMap",
                new XElement("Alias", "GetLength"),
                new XElement("CommandName", "getlength"),
                new XElement("Cmdkey", "SubGetLength"),
                new XElement("ClassName", "SubGetLength")),

                new XElement("CommandMap",
                new XElement("Alias", "GetRotation"),
                new XElement("CommandName", "getrotation"),
                new XElement("Cmdkey", "SubGetRotation"),
                new XElement("ClassName", "SubGetRotation")),

                new XElement("CommandMap",
                new XElement("Alias", "L"),
                new XElement("CommandName", "LINE"),
                new XElement("Cmdkey", "CmdDrwLine"),
                new XElement("ClassName", "DrawLine")),

                new XElement("CommandMap",
                new XElement("Alias", "C"),
                new XElement("CommandName", "CIRCLE"),
                new XElement("Cmdkey", "CmdDrwCircle"),
                new XElement("ClassName", "DrawCircle")),

                new XElement("CommandMap",
                new XElement("Alias", "PL"),
                new XElement("CommandName", "PLINE"),
                new XElement("Cmdkey", "CmdDrwPLine"),
                new XElement("ClassName", "DrawPLine")),

                new XElement("CommandMap",
                new XElement("Alias", "T"),
                new XElement("CommandName", "TEXT"),
                new XElement("Cmdkey", "CmdDrwText"),
                new XElement("ClassName", "DrawText")),

                new XElement("CommandMap",
                new XElement("Alias", "DIMRO"),
                new XElement("CommandName", "DIMROTATED"),
                new XElement("Cmdkey", "CmdDrwRotDim"),
                new XElement("ClassName", "DrawRotDim")),

                new XElement("CommandMap",
                new XElement("Alias", "DIMALI"),
                new XElement("CommandName", "DIMALIGNED"),
                new XElement("Cmdkey", "CmdDrwAlignDim"),
                new XElement("ClassName", "DrawAlignDim")),

                new XElement("CommandMap",
                new XElement("Alias", "DI"),
                new XElement("CommandName", "DIST"),
                new XElement("Cmdkey", "CmdDist"),
                new XElement("ClassName", "GetDist"))
            );
        }

        /// <summary>
        /// Matches on CommandName only, not on alias, so pass it the result of GetCommandName:
        /// "line" gives "CmdDrwLine", but "L" matches nothing. With no match, FirstOrDefault yields
        /// null and the following Element call throws a NullReferenceException; a null argument
        /// throws as well.
        /// </summary>
        public string GetCommandKey(string commandString)
        {
            return CommandMapper.Elements("CommandMap")
                    .Where(p => p.Element("CommandName").Value.ToUpper().Equals(commandString.ToUpper()))
                    .FirstOrDefault().Element("Cmdkey").Value;
        }

        /// <summary>
        /// Aliases are tried first and full names second, and the name comes back with the table's
        /// casing: "pl" gives "PLINE", "circle" gives "CIRCLE", "getpoint" gives "getpoint". An
        /// unknown string gives an empty string, not null.
        /// </summary>
        public string GetCommandName(string commandString)
        {
            string commandName = "";
            var aliasElement = CommandMapper.Elements("CommandMap")
                    .Where(p => p.Element("Alias").Value.ToUpper().Equals(commandString.ToUpper()))
                    .FirstOrDefault();
            if (aliasElement == null)
            {
                var commandNamElement = CommandMapper.Elements("CommandMap")
                    .Where(p => p.Element("CommandName").Value.ToUpper().Equals(commandString.ToUpper()))
                    .FirstOrDefault();
                if (commandNamElement == null)
                    return commandName;
                commandName = commandNamElement.Element("CommandName").Value;
            }
            else
                commandName = aliasElement.Element("CommandName").Value;

            return commandName;
        }
    }
}
