using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("CheckDPLicense.Tests")]
