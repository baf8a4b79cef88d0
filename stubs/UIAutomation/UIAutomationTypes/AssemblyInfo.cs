// Stand-in for the .NET Framework's UIAutomationTypes assembly (Mono has none): its name and
// version, under which Mono loads it in place of the framework's strong-named reference.
using System.Reflection;

[assembly: AssemblyVersion("4.0.0.0")]
[assembly: AssemblyFileVersion("4.0.0.0")]
