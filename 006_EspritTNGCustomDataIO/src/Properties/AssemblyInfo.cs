using System.Runtime.CompilerServices;

// The custom data plug-in (005) uses the localization dictionaries and extension methods of this library.
[assembly: InternalsVisibleTo("ESPRIT_TNG")]
