/*
 * Holds the given dictionary through BaseDBDictionary's constructor and adds no members.
 */
using DBRecord;
using Teigha.DatabaseServices;

namespace LanriLix
{
    public class MaterialDictionary : BaseDBDictionary
    {
        public MaterialDictionary(System.Collections.IDictionary origin) : base(origin) { }
    }
}
