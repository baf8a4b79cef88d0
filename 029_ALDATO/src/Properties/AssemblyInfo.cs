using System.Runtime.CompilerServices;

// The tests reach the program's internal start pieces (plug-in loading, the lock file, the update queue).
[assembly: InternalsVisibleTo("ALDATO.Tests")]
