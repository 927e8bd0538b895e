/*
 * Checks that Module1 in the Teigha database assembly loads and initializes, and that a memory
 * stream started part way through reports its size and remaining bytes.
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
            // Passing true makes a missing type throw, which fails the test.
            Type module1 = typeof(Database).Assembly.GetType("Module1", true);
            RuntimeHelpers.RunClassConstructor(module1.TypeHandle);
        }

        [Fact]
        public unsafe void AMemoryStreamStartedPartWayEndsAtItsSize()
        {
            byte* buffer = stackalloc byte[10];
            byte* stream = stackalloc byte[32];
            Module1.InitMemStream((cgt*)stream, buffer, 10, 4);
            Assert.Equal(10UL, Module1.MemStreamLength((cgu*)stream));
            // The remaining bytes are the size minus the start offset: 10 - 4 = 6.
            Assert.Equal(6UL, Module1.MemStreamBytesLeft((cgu*)stream));
        }
    }
}
