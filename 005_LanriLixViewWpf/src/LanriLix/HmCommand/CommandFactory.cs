/*
 * Builds one shared instance of every concrete ICommand class in the assembly, keys each by its
 * upper-cased CommandName, and hands them out by name. The internal GetCommand copies the caller's
 * UI callbacks and editor into the instance and calls Init before returning it, so the same object
 * is reused and reset on every request.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

using LanriLix.HmCommand;

namespace LanriLix.HmCommand
{
	public class CommandFactory
	{
		#region Singleton Implementation
		private static object syncRoot = new Object();
		private static volatile CommandFactory commandFactoryInstance;
		
		public static CommandFactory Instance
		{
			get
			{
				// Double-checked locking: the volatile field lets the unlocked check skip the lock
				// once the factory exists, and the second check stops two threads that both saw
				// null from each building one.
				if (commandFactoryInstance == null) { lock (syncRoot) { if (commandFactoryInstance == null) { commandFactoryInstance = new CommandFactory(); } } }
				return commandFactoryInstance;
			}
		}
		#endregion Singleton Implementation

		readonly Dictionary<string, BaseCommand> commands;

		CommandFactory()
		{
			commands = new Dictionary<string, BaseCommand>();
			Initialize();
		}

		internal BaseCommand GetCommand(string commandName, Func<string, bool> historyTextBox, Func<string, int, bool> systemMessageBox, Func<string, int, string> inputCommandBox, HmEditor editor)
		{
			// An unknown name gives null here, while the public overload throws
			// KeyNotFoundException. Lookups ignore case because the keys are upper-cased.
			if (!commands.ContainsKey(commandName.ToUpper())) { return null; }

			BaseCommand ret = commands[commandName.ToUpper()];
			ret.HistoryTextBox = historyTextBox;
			ret.SystemMessageBox = systemMessageBox;
			ret.InputCommandBox = inputCommandBox;
			ret.Editor = editor;
			ret.Init();
			return ret;
		}

		public BaseCommand GetCommand(string commandName)
		{
			return commands[commandName.ToUpper()];
		}

		private void Initialize()
		{
			var assembly = Assembly.GetCallingAssembly();

			foreach (Type t in assembly.GetTypes())
			{
				if (t.IsClass)
				{
					if (!t.IsAbstract)
					{
						if (t.GetInterface("LanriLix.HmCommand.ICommand") != null)
						{
							// CreateInstance needs a public parameterless constructor, and the
							// cast below requires each ICommand class to derive from BaseCommand.
							object behaviorInstance = assembly.CreateInstance(t.FullName, true);
							if (behaviorInstance != null)
							{
								BaseCommand behavior = (BaseCommand)behaviorInstance;
								string upperValue = behavior.CommandName.ToUpper();
								commands.Add(upperValue, behavior);
							}
							else
							{
								string message = "CommandFactory.Initialize(): Unable to properly initialize CommandFactory - there was a problem instantiating the class " + t.FullName;
								throw new Exception(message);
							}
						}
					}
				}
			}
		}
	}
}
