/*
 * Pairs a command string with a list of sub-command strings, which the constructor starts empty.
 */
using System.Collections.Generic;

namespace LanriLix.View.Wpf
{
	public class CommandStructure
	{
		public string Command { get; set; }
		public List<string> SubCommand { get; set; }

		public CommandStructure(string i_command)
		{
			this.Command = i_command;
			this.SubCommand = new List<string>();
		}
	}
}
