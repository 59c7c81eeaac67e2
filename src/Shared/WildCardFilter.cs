/*
 * Case-insensitive wildcard match in which an empty filter matches any text.
 */
using System;
using System.Linq;

namespace WorkspaceAddin.Shared
{
    public class WildCardFilter
    {
        private Char WildCard = '*';
        public static Boolean Compare(String filter, String search)
        {
            if (filter == String.Empty)
            {
                return true;
            }
            filter = filter.ToLower();
            search = search.ToLower();

            // Each '*'-separated piece must occur somewhere in search, and the pieces are checked
            // independently, so "b*a" matches "ab".
            foreach(String partialFilter in filter.Split('*'))
            {
                if(!search.Contains(partialFilter))
                {
                    return false;
                }
            }
            return true;
        }
    }
}
