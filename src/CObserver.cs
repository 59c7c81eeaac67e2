/*
 * Declares an empty abstract base class with no members, in WorkspaceAddin.
 */
namespace WorkspaceAddin
{
    public abstract class CObserver
    {
    }
}
