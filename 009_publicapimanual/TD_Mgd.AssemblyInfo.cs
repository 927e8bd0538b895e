using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("TD_Mgd.Tests")]
