// Stand-in for the native trade API (GarviRel COM library), played in-process: one row of items.
namespace GarviRel
{
    public class Row
    {
        private Items items;

        public string ID { get; set; }

        public void SetItems(Items pItems)
        {
            items = pItems;
        }

        public void GetItems(out Items ppItems)
        {
            if (items == null)
                items = new ItemsClass();
            ppItems = items;
        }
    }

    public class RowClass : Row
    {
    }
}
