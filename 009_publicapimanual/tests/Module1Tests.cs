/*
 * Checks that a type named Module1 exists in the Database assembly and that its static constructor
 * runs without throwing.
 */
using System;
using System.Runtime.CompilerServices;
using Teigha.DatabaseServices;
using Xunit;

namespace TD_Mgd.Tests
{
    public class Module1Tests
    {
        [Fact]
        public void Module1Loads()
        {
            Type module1 = typeof(Database).Assembly.GetType("Module1", true);
            RuntimeHelpers.RunClassConstructor(module1.TypeHandle);
        }
    }
}
