/*
 * Keeps the program-wide set of exchanges, looked up by exchange code, and a shared list of
 * exchange group changes in static fields that every caller reads and changes in place.
 */
using System.Collections.ObjectModel;
using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.CommonControl
{
    public static class ExchangeManager
    {
        private static ExchangeCollection exchanges = new ExchangeCollection();

        public static ExchangeCollection Exchanges
        {
            get { return ExchangeManager.exchanges; }
        }

        private static Collection<ExchangeChange> changeList = new Collection<ExchangeChange>();

        /// <summary>
        /// The latest dated state change of each exchange group; guarded by GroupConfigManager.SyncRoot.
        /// </summary>
        public static Collection<ExchangeChange> ChangeList
        {
            get { return ExchangeManager.changeList; }
        }
    }

    /// <summary>
    /// The key is the exchange's Code, so Exchanges["code"] finds an item by code, and adding a
    /// second item with the same code throws ArgumentException.
    /// </summary>
    public class ExchangeCollection : KeyedCollection<string, Exchange>
    {
        protected override string GetKeyForItem(Exchange item)
        {
            return item.Code;
        }
    }
}
