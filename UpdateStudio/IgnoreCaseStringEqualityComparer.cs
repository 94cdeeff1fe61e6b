/*
 * Compares keys as trimmed, lower-cased strings, so " Auto" and "AUTO" match. GetHashCode applies
 * the same normalization to strings, so keys that compare equal also hash alike.
 */
using System.Collections;

namespace UpdateStudio
{
    internal class IgnoreCaseStringEqualityComparer : IEqualityComparer
    {
        bool IEqualityComparer.Equals(object x, object y)
        {
            return x == null && y == null ||
                   x != null && y != null &&
                   x.ToString().ToLowerInvariant().Trim().Equals(y.ToString().ToLowerInvariant().Trim());
        }

        int IEqualityComparer.GetHashCode(object obj)
        {
            if (obj == null)
                return 0;
            if (obj.GetType().Equals(typeof(string)))
                return obj.ToString().ToLowerInvariant().Trim().GetHashCode();
            return obj.GetHashCode();
        }
    }
}
