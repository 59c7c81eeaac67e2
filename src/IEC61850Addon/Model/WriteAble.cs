/*
 * Contract for types that return their content as a list of strings.
 */
using System.Collections.Generic;

namespace WorkspaceAddin.IEC61850Addon.Model
{
    public interface WriteAble
    {
        List<string> getWriterLines();
    }
}
