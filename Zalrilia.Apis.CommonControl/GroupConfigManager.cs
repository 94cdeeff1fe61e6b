/*
 * Holds one process-wide keyed set of goods group configurations and fills quote goods from it.
 * InitNominalGroupConfig reads an XML file and creates or updates the entry for the nominal
 * exchange. FillConfig later attaches the entry whose key matches a goods item's exchange code and
 * sort number. The time helpers read trade times from a goods item's attached config. The
 * collection and its lock object are static, so goods filled before the file is loaded find no
 * nominal entry.
 */
using System;
using System.Xml;
using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.CommonControl
{
  /// <summary>
  /// 品种分组配置管理类
  /// </summary>
  public static class GroupConfigManager
  {
    /// <summary>
    /// InitNominalGroupConfig locks this same object while it changes configs, and SyncRoot hands
    /// it out so other code can lock around reads of the collection.
    /// </summary>
    private static object syncObject=new object();

    /// <summary>
    /// 获取线程同步锁
    /// </summary>
    public static object SyncRoot
    {
      get
      {
        return GroupConfigManager.syncObject;
      }
    }

    /// <summary>
    /// Keyed by each config's Id; KeyedCollection throws on a duplicate key, which is why
    /// InitNominalGroupConfig checks Contains before Add.
    /// </summary>
    private static GroupConfigCollection configs=new GroupConfigCollection();

    /// <summary>
    /// 获取品种线配置集合
    /// </summary>
    public static GroupConfigCollection Configs
    {
      get
      {
        return GroupConfigManager.configs;
      }
    }

    private static string nominalGroupFileName;
    /// <summary>
    /// 获取或设置虚拟配置文件名称
    /// </summary>   
    public static string NominalGroupFileName 
    {
      get
      {
        return GroupConfigManager.nominalGroupFileName;
      }
      // Setting this only stores the name; no file is read again.
      set
      {
        GroupConfigManager.nominalGroupFileName=value;
      }
    }

    /// <summary>
    /// 初始化虚拟品种线配置
    /// </summary>
    /// <param name="fileName"></param>
    public static void InitNominalGroupConfig(string fileName)
    {
      // The name is stored even when there is no nominal quote and the file is never opened.
      GroupConfigManager.nominalGroupFileName=fileName;
      if (QuoteCategoryManager.HasNominalQuote)
      {
        XmlDocument document=new XmlDocument();
        // With no resolver, external DTDs or entities named in the file are not fetched while
        // loading.
        document.XmlResolver=null;
        document.Load(fileName);
        foreach (XmlNode child in document["configuration"].ChildNodes)
        {
          if (child.NodeType == XmlNodeType.Element)
          {
            // Every element child needs an Exchange attribute, since it is read before the code is
            // compared.
            string exchangeCode=child.Attributes["Exchange"].Value;
            XmlNode properties=null;
            if (exchangeCode == QuoteCategoryManager.NominalExchangeCode)
            {
              lock (GroupConfigManager.syncObject)//同步锁
              {
                string sort=child.Attributes["Sort"].Value;
                int result=0;
                // On failure TryParse writes 0 into result, so this fallback sets the default; a
                // non-numeric Sort gives key number 0.
                if (!int.TryParse(sort, out result))
                {
                  result=0;
                }
                // This key is the collection key returned by GetKeyForItem, built from the parsed
                // number as the config's Id is, so an existing entry with the same key is updated
                // instead of added twice.
                string configId=exchangeCode + " " + result;
                GoodsGroupConfig data=null;
                if (GroupConfigManager.configs.Contains(configId))
                {
                  data=GroupConfigManager.configs[configId];
                }
                else
                {
                  data=new GoodsGroupConfig(exchangeCode, (GoodsType)result);
                  GroupConfigManager.configs.Add(data);
                }
                properties=child["Properties"];
                result=0;
                if (!int.TryParse(properties.Attributes["Category"].Value, out result))
                {
                  result=0;
                }
                // The enum cast accepts any integer, so an out-of-range Category is stored
                // unchanged.
                data.QuoteCategory=(QuoteCategory)result;
                result=0;
                if (!int.TryParse(properties.Attributes["Cycle"].Value, out result))
                {
                  result=0;
                }
                data.DefaultCycle=(CycleType)result;
                // The call overwrites this 120, so the default comes from the branch below: for
                // Scale="abc", TryParse leaves 0 and the branch restores 120.
                result=120;
                if (!int.TryParse(properties.Attributes["Scale"].Value, out result))
                {
                  result=120;
                }
                data.Scale=result;
                result=2;
                if (!int.TryParse(properties.Attributes["AverageLine"].Value, out result))
                {
                  result=2;
                }
                data.AverageLineMode=(AveragePriceCalculateMode)result;                
                bool hasVolume=false;
                if (!bool.TryParse(properties.Attributes["HasVolume"].Value, out hasVolume))
                {
                  hasVolume=false;
                }
                data.HasVolume=hasVolume;
                // The prefix is a single shared value, taken from the one element that is
                // processed.
                PriceSources.NominalPrefix=child.Attributes["Prefix"].Value;
                string exchangeName=child.Attributes["ExchangeName"].Value;
                // The display name is applied only to an exchange that is already registered; an
                // unknown code is passed over.
                if (ExchangeManager.Exchanges.Contains(exchangeCode))
                {
                  ExchangeManager.Exchanges[exchangeCode].Name=exchangeName;
                }
                // Leaves the foreach after the first matching element, so later elements with the
                // same exchange code are ignored.
                break;
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// 填充品种中的报价组信息
    /// </summary>
    /// <param name="goods"></param>
    public static void FillConfig(QuoteGoods goods)
    {
      if (goods == null)
      {
        throw new ArgumentNullException("goods");
      }
      // Goods that already carry a config keep it and are not re-looked-up.
      if ((goods.Config != null) )
      {
        return;
      }
      // With ExchangeCode "91" and a Sort whose value is 5, the key is "91 5"; if no entry has
      // that key, the goods are left unchanged.
      string id = goods.ExchangeCode + " " + (int)goods.Sort;
      if (GroupConfigManager.configs.Contains(id))
      {
        goods.SetGoodsGroupInfo(GroupConfigManager.configs[id]);
      }
    }

    /// <summary>
    /// 获取闭市时间
    /// </summary>
    /// <param name="goods">报价品种</param>
    /// <remarks>若报价品种不存在品种线配置信息则返回最优起始时间</remarks>
    /// <returns></returns>
    public static DateTime GetClearTime(QuoteGoods goods)
    {
      // MinValue is returned when there is no config or no Clear entry.
      DateTime clearTime = DateTime.MinValue;
      if (goods.Config != null)
      {
        foreach (TradeTime tt in goods.Config.Time)
        {
          if (tt.TradeTimeType == TradeTimeType.Clear)
          {
            clearTime = tt.DateTime;
            // For exchange "91", a clear time still ahead of server time is moved back a day:
            // clear 15:00 today with server time 10:00 gives 15:00 yesterday.
            if (goods.ExchangeCode == "91" && clearTime > ApplicationParamater.ServerTimeNow)
            {
              clearTime = clearTime.AddDays(-1);
            }
            break;
          }
        }
      }
      return clearTime;
    }

    /// <summary>
    /// 获取开市时间
    /// </summary>
    /// <param name="goods">报价品种</param>
    /// <remarks>若报价品种不存在品种线配置信息则返回最优起始时间</remarks>
    /// <returns></returns>
    public static DateTime GetOpenTime(QuoteGoods goods)
    {
      DateTime openTime = DateTime.MinValue;
      if (goods.Config != null)
      {
        foreach (TradeTime tt in goods.Config.Time)
        {
          if (tt.TradeTimeType == TradeTimeType.Start)
          {
            openTime = tt.DateTime;
            break;
          }
        }
      }
      return openTime;
    }

    /// <summary>
    /// 获取闭市时间
    /// </summary>
    /// <param name="goods">报价品种</param>
    /// <remarks>若报价品种不存在品种线配置信息则返回最优截止时间</remarks>
    /// <returns></returns>
    public static DateTime GetCloseTime(QuoteGoods goods)
    {
      DateTime closeTime = DateTime.MaxValue;
      if (goods.Config != null)
      {
        // Without a break, the last Close entry in list order wins. With entries 11:30 then 15:00,
        // the result is 15:00. MaxValue is returned when there is none.
        foreach (TradeTime tt in goods.Config.Time)
        {
          if (tt.TradeTimeType == TradeTimeType.Close)
          {
            closeTime = tt.DateTime;
          }
        }
      }
      return closeTime;
    }

  }

  /// <summary>
  /// 品种组配置集合类
  /// </summary>
  public class GroupConfigCollection : System.Collections.ObjectModel.KeyedCollection<string, GoodsGroupConfig>
  {
    internal GroupConfigCollection()
    {
    }

    /// <summary>
    /// 查找合法的品种组配置信息
    /// </summary>
    /// <param name="exchangeCode"></param>
    /// <returns></returns>
    public GoodsGroupConfig Find(string exchangeCode)
    {
      // A linear scan in insertion order that returns the first entry for the exchange, whatever
      // its sort, or null.
      foreach (GoodsGroupConfig item in this)
      {
        if (item.ExchangeCode == exchangeCode)
        {
          return item;
        }
      }
      return null;
    }

    protected override string GetKeyForItem(GoodsGroupConfig item)
    {
      // The Id is the key used by Contains, the indexer and Add, so two configs with equal Ids
      // cannot both be held.
      return item.Id;
    }
  }
}
