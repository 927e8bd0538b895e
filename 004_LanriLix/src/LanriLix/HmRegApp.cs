/*
 * A registered-application record that adds nothing beyond its base's name, handle and label.
 */
namespace LanriLix
{
    public class HmRegApp : HmSymbolTableRecord
    {
        public HmRegApp(string i_name) : base(i_name) { }
    }
}
