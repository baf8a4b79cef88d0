// Stand-in for the native EMS file library: its records and functions are internal, as the
// native ones were to the mixed-mode reader, and open only to the reader and its tests.
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("EmsReader")]
[assembly: InternalsVisibleTo("EmsReader.Tests")]
