/*
 * Keys plates by their Code, so a plate can be looked up by code; adding a second plate with an
 * existing code throws.
 */
using System.Collections.ObjectModel;

namespace Zalrilia.Apis.CommonControl
{
    /// <summary>
    /// Plates keyed by Code.
    /// </summary>
    public class PlateCollection : KeyedCollection<string, Plate>
    {
        /// <summary>
        /// Code is set only in Plate's constructor, so a stored plate's key cannot change.
        /// </summary>
        protected override string GetKeyForItem(Plate item)
        {
            return item.Code;
        }
    }
}
