/*
 * Declares two turret kinds, Indexed and BAxis, for the dialog helpers.
 */
namespace ALDATO.Dialogs.Helpers
{
    enum TurretType
    {
        Indexed,
        BAxis
    }
}
