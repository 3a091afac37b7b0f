/*
 * Four splitter states: two resting states and the two transitions between them.
 */
namespace IXRARIO.Expert.Remote
{
    public enum SplitterState { Collapsed, Expanding, Expanded, Collapsing }
}
