using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("LanriLix.Tests")]
