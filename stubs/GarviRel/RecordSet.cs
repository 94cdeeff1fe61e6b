// Stand-in for the native trade API (GarviRel COM library), played in-process: a request or reply
// packet (header items plus records).
using System.IO;
using System.Xml;

namespace GarviRel
{
    public class RecordSet
    {
        private Items items;
        private Records records;

        /// <summary>
        /// The header items; the same object GetItems hands out.
        /// </summary>
        public Items Items
        {
            get
            {
                Items result;
                GetItems(out result);
                return result;
            }
        }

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

        public void SetRecords(Records pRecords)
        {
            records = pRecords;
        }

        public void GetRecords(out Records ppRecords)
        {
            if (records == null)
                records = new RecordsClass();
            ppRecords = records;
        }

        /// <summary>
        /// The packet as XML: RecordSet/Item, RecordSet/Record[@Key]/Row[@ID]/Item.
        /// </summary>
        public string GetXml()
        {
            StringWriter text = new StringWriter();
            using (XmlWriter w = XmlWriter.Create(text, new XmlWriterSettings { OmitXmlDeclaration = true, Indent = true }))
            {
                w.WriteStartElement("RecordSet");
                WriteItems(w, Items);
                Records recs;
                GetRecords(out recs);
                Record rec;
                for (int i = 0; recs.GetRecord(i, out rec); i++)
                {
                    w.WriteStartElement("Record");
                    w.WriteAttributeString("Key", rec.Key ?? "");
                    Rows rows;
                    rec.GetRows(out rows);
                    Row row;
                    for (int j = 0; rows.GetRowByIndex(j, out row); j++)
                    {
                        w.WriteStartElement("Row");
                        w.WriteAttributeString("ID", row.ID ?? "");
                        Items rowItems;
                        row.GetItems(out rowItems);
                        WriteItems(w, rowItems);
                        w.WriteEndElement();
                    }
                    w.WriteEndElement();
                }
                w.WriteEndElement();
            }
            return text.ToString();
        }

        private static void WriteItems(XmlWriter w, Items list)
        {
            Item item;
            for (int i = 0; list.GetItemByIndex(i, out item); i++)
            {
                w.WriteStartElement("Item");
                w.WriteAttributeString("Key", item.Key);
                w.WriteAttributeString("Value", item.Value ?? "");
                w.WriteEndElement();
            }
        }
    }

    public class RecordSetClass : RecordSet
    {
    }
}
