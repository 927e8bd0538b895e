/*
 * Holds the given dictionary through BaseDBDictionary's constructor and adds no members of its
 * own.
 */
using DBRecord;
using Teigha.DatabaseServices;

namespace LanriLix
{
    public class RasterVariablesDictionary : BaseDBDictionary
    {
        public RasterVariablesDictionary(System.Collections.IDictionary origin) : base(origin) { }
    }
}
