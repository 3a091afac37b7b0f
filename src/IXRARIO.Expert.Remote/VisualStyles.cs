/*
 * Five named visual styles, with Mozilla as the default value 0.
 */
namespace IXRARIO.Expert.Remote
{
    internal enum VisualStyles { Mozilla, XP, Win9x, DoubleDots, Lines }
}
