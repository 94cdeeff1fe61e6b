/*
 * Holds one instrument's live quote together with its fundamentals and warrant metrics, and keeps
 * the derived figures in step as raw values arrive. A full snapshot enters through UpdateLastTik,
 * which also installs the bid and ask depth lists. Incremental ticks enter through UpdateTikQuote
 * as a dictionary of changed fields, written to fields directly or through setters. The setters
 * for Last, High, Low, Preclose, OpenInterest, PreOpenInterest, DividendPerShare1 and Tar start
 * recalculation chains for change, amplitude, ratios, market values and warrant metrics.
 * SetGoodsGroupInfo must run before ticks for any volume data to be applied, and QuoteClear resets
 * the intraday state and rolls Last into Preclose.
 */
using System;
using System.Collections.Generic;

namespace Zalrilia.Apis.Data
{

    /// <summary>
    /// Extends Goods. The inherited ExchangeCode, Sort, DecimalPlaces and Id decide which
    /// calculations run, how prices are rounded and which ticks are accepted.
    /// </summary>
    public class QuoteGoods : Goods
    {

        private DateTime m_Time;
        private DateTime m_LocalTime;
        /// <summary>
        /// Level-one bid. It is read by CalculateChange as the fallback price when no trade has
        /// happened yet.
        /// </summary>
        private decimal m_Bid;
        private decimal m_Ask;
        private decimal m_Last;
        /// <summary>
        /// Written only by CalcChange. There is no setter, so it changes only when Last, Preclose
        /// or a tick triggers a recalculation.
        /// </summary>
        private decimal m_Change;
        /// <summary>
        /// Backs ChangeRate, written only by CalcChangeRate as a percentage of Preclose.
        /// </summary>
        private decimal m_Percent;
        private decimal m_Open;
        private decimal m_High;
        private decimal m_Low;
        private decimal m_Preclose;
        private decimal m_Average;
        /// <summary>
        /// Written only by CalcAmplitude whenever High, Low or Preclose changes through its setter.
        /// </summary>
        private decimal m_Amplitude;
        private decimal m_YearHigh;
        private decimal m_YearLow;
        /// <summary>
        /// Stays false until SetGoodsGroupInfo copies it from the group config. While false,
        /// UpdateTikQuote skips every depth, volume, turnover and open-interest field.
        /// </summary>
        private bool hasVolume;
        /// <summary>
        /// Null until UpdateLastTik assigns the snapshot's list. Until then, every depth-level
        /// update in the tick handlers is skipped by its null check.
        /// </summary>
        private CommissionedList m_BidList;
        private CommissionedList m_AskList;
        private int m_BidVolume;
        private int m_AskVolume;
        private decimal m_CommissionedRatio;
        /// <summary>
        /// Bid-list total volume minus ask-list total volume, set by CalcCommissionedPoor.
        /// </summary>
        private int m_CommissionedPoor;
        private int m_InsideVolume;
        private int m_OutsideVolume;
        private int m_Volume;
        private long m_TotalVolume;
        private string m_Unit;
        private decimal m_Turnover;
        private decimal m_TotalTurnover;
        private decimal m_AvpmFor5Day;
        private decimal m_VolumeRatio;
        private string m_MarketCode;
        private long m_OpenInterest;
        private long m_PreOpenInterest;
        /// <summary>
        /// Stored only. Unlike OpenInterest and PreOpenInterest, setting it triggers no
        /// recalculation.
        /// </summary>
        private long m_OpenInterestPrev;
        /// <summary>
        /// Current open interest minus the previous one, exposed as InterestIncremental. It is 0
        /// unless both inputs are positive.
        /// </summary>
        private int m_IncrementalOfDay;
        private decimal m_Presettle;
        private decimal m_Settle;
        private decimal m_UnitValue;
        private BrokerOrderRank m_AskOrderRank;
        private BrokerOrderRank m_BidOrderRank;
        private decimal m_TurnoverRate;
        private decimal m_PE;
        private decimal m_PB;
        private long m_NegotiableShares;
        private decimal m_NegotiableMarketValue;
        private long m_TotalShares;
        private decimal m_Eps;
        private decimal m_YearEps;
        private decimal m_Naps;
        private decimal m_TotalMarketValue;
        private decimal m_MarketValue;
        private decimal m_Roe;
        private decimal m_DividendPerShare;
        private decimal m_DividendPerShare1;
        private decimal m_NetAssets;
        private string m_FinancialTitle;
        private FinancialState m_FinancialState;
        private decimal m_NetProfit;
        private decimal m_NetProfitRate;
        private decimal m_NetProfitGrowthRate;
        private decimal m_CashFlowPerShare;
        private decimal m_DividendYield;
        private decimal m_OperatingRevenue;
        private decimal m_NetOperatingProfit;
        private decimal m_OperatingProfitRatio;
        private decimal m_AssetsLiabilityRatio;
        private decimal m_CapitalAdequacyRatio;
        private string m_ReportCurrency;
        /// <summary>
        /// Underlying quote that CalcWarrantQuote reads for price, previous close and change.
        /// </summary>
        private QuoteGoods m_Tar;
        private decimal m_LeverageRate;
        private decimal m_RealLeverageRate;
        private decimal m_Delta;
        private decimal m_EntitlementRatio;
        private decimal m_CallPrice;
        private decimal m_ToCallPrice;
        private decimal m_BreakevenPoint;
        private decimal m_EquivalenceRatio;
        private decimal m_PremiumRate;
        private decimal m_ImpliedVolatility;
        private decimal m_ExercisePrice;
        private ExerciseWay m_ExerciseWay;
        private int m_OutstandingQuantity;
        private long m_TotalQuantity;
        private decimal m_OutRate;
        private string m_Issuer;
        private WarrantsType m_Type;
        private WarrantsDirection m_Direction;
        private CbbcType m_CbbcType;
        private WarrantsNature m_Nature;
        private int m_OutBidVolume;
        private int m_OutAskVolume;
        private decimal m_OutBidAverage;
        private decimal m_OutAskAverage;
        private DateTime m_MaturityDate;
        private int m_MaturityDays;
        private DateTime m_LastTradeDate;
        /// <summary>
        /// Set only by the constructors, and checked by CalcWarrantQuote to pick which instruments
        /// get warrant metrics.
        /// </summary>
        private QuoteCategory m_Category;
        /// <summary>
        /// Set by SetGoodsGroupInfo together with hasVolume.
        /// </summary>
        private GoodsGroupConfig m_Config;

        #region 公共属性
        /// <summary>
        /// 报价时间
        /// </summary>
        public DateTime Time
        {
            get { return m_Time; }
            set { m_Time = value; }
        }

        /// <summary>
        /// 本地报价时间
        /// </summary>
        public DateTime LocalTime
        {
            get { return m_LocalTime; }
            set { m_LocalTime = value; }
        }

        /// <summary>
        /// 买入价
        /// </summary>
        public decimal Bid
        {
            get { return m_Bid; }
            set { m_Bid = value; }
        }

        /// <summary>
        /// 买出价
        /// </summary>
        public decimal Ask
        {
            get { return m_Ask; }
            set { m_Ask = value; }
        }

        /// <summary>
        /// 最近成交价
        /// </summary>
        public decimal Last
        {
            get { return m_Last; }
            set
            {
                // The Equals guard makes repeated identical prices a no-op, so derived values are
                // recomputed only on an actual change.
                if (!value.Equals(m_Last))
                {
                    m_Last = value;
                    OnLastChanged();
                }
            }
        }

        /// <summary>
        /// Called from the Last setter and after every accepted tick. It refreshes change, the
        /// intraday range and, for three exchange codes, valuation ratios and warrant metrics.
        /// Because m_Last has already been stored, a non-positive price is kept but nothing is
        /// derived from it.
        /// </summary>
        private void OnLastChanged()
        {
            if (m_Last <= 0)
            {
                return;
            }
            // Change and change rate are recomputed first, because the warrant metrics further
            // down read Change.
            CalcChange();
            // A High of zero counts as unset, so the first trade seeds it. Otherwise the price
            // only widens the range: High 10 and Last 10.5 give High 10.5. Going through the
            // setter also recomputes Amplitude.
            if (High < m_Last || High == 0)
            {
                High = m_Last;
            }
            // Mirror of the High rule. Low 0 is replaced by the first positive price, and later
            // only lower prices replace it.
            if (Low > m_Last || Low == 0)
            {
                Low = m_Last;
            }
            var exchangeCode = ExchangeCode;
            // Valuation and warrant figures are refreshed only for these three exchange codes. For
            // any other code PE, PB, TurnoverRate and the market values are not recomputed here.
            if (exchangeCode == "17" || exchangeCode == "18" ||
                exchangeCode == "81")
            {
                if (m_YearEps != 0)
                {
                    // Price over full-year earnings per share. Last 20 and YearEps 2 give PE 10. A
                    // zero divisor leaves the previous PE in place.
                    m_PE = m_Last / m_YearEps;
                }
                if (m_Naps != 0)
                {
                    m_PB = m_Last / m_Naps;
                }
                if (m_NegotiableShares != 0)
                {
                    // The 1m factor makes the division decimal. TotalVolume 5,000,000 and
                    // NegotiableShares 100,000,000 give a rate of 5, a percentage.
                    m_TurnoverRate = TotalVolume * 1m / m_NegotiableShares * 100;
                    m_NegotiableMarketValue = m_Last * m_NegotiableShares;
                }

                CalcDividendYield();
                // Written without a guard, so a TotalShares of 0 stores 0. The getter then lazily
                // recomputes it from Last or Preclose on its next read.
                m_TotalMarketValue = m_Last * m_TotalShares;
                // Sort, inherited from Goods, selects the warrant-like types. CalcWarrantQuote
                // then filters again by Category, so both must match for anything to be computed.
                switch (Sort)
                {
                    case GoodsType.HongKongDerivativeWarrants:
                    case GoodsType.CattleCard:
                    case GoodsType.BearCard:
                    case GoodsType.EquityWarrants:
                    case GoodsType.DomesticWarrants:
                        CalcWarrantQuote();
                        break;
                }
            }
        }

        /// <summary>
        /// Computes warrant metrics from this quote and the underlying Tar. It is called from
        /// OnLastChanged and from the Tar setter. HKCbbc and any category not listed leave every
        /// metric unchanged, and nothing happens while Tar is null.
        /// </summary>
        public void CalcWarrantQuote()
        {
            switch (Category)
            {
                case QuoteCategory.StockWarrants:
                case QuoteCategory.HKDerivativeWarrants:
                case QuoteCategory.DomesticWarrants:
                case QuoteCategory.Warrants:
                    if (Tar != null)
                    {
                        decimal tarLast = Tar.Last;
                        // Before the underlying has traded, its previous close stands in, so the
                        // ratios still have a reference price.
                        if (tarLast == 0)
                        {
                            tarLast = Tar.Preclose;
                        }
                        decimal last = Last;
                        // The same fallback applies to the warrant itself: Last, or Preclose when
                        // Last is 0.
                        if (last == 0)
                        {
                            last = Preclose;
                        }
                        // Guards both divisions by tarLast and the leverage formula. When the
                        // guard fails, premium, breakeven, equivalence, leverage and ToCallPrice
                        // keep their earlier values.
                        if (EntitlementRatio != 0 && tarLast != 0)
                        {
                            switch (Direction)
                            {

                                case WarrantsDirection.Bull:
                                case WarrantsDirection.Call:
                                    // Call example: ExercisePrice 50, last 0.5, EntitlementRatio
                                    // 0.1, tarLast 48. Premium is (50 + 0.05 - 48) / 48 × 100 ≈
                                    // 4.27, breakeven is 50.05, and equivalence is (48 - 50) / 48
                                    // × 100 ≈ -4.17.
                                    PremiumRate = (ExercisePrice + last * EntitlementRatio - tarLast) / tarLast * 100;
                                    BreakevenPoint = last * EntitlementRatio + ExercisePrice;
                                    EquivalenceRatio = (tarLast - ExercisePrice) / tarLast * 100;

                                    break;
                                // Covers Bear, Put and any other direction value.
                                default:
                                    // Put example with the same inputs: premium is (0.05 + 48 -
                                    // 50) / 48 × 100 ≈ -4.06, breakeven is 50 - 0.05 = 49.95, and
                                    // equivalence is (50 - 48) / 48 × 100 ≈ 4.17.
                                    PremiumRate = (last * EntitlementRatio + tarLast - ExercisePrice) / tarLast * 100;
                                    BreakevenPoint = ExercisePrice - last * EntitlementRatio;
                                    EquivalenceRatio = (ExercisePrice - tarLast) / tarLast * 100;


                                    break;
                            }
                            // Underlying price over the warrant's ratio-scaled price: 48 / (0.5 ×
                            // 0.1) = 960. last is 0 only when both Last and Preclose are 0.
                            LeverageRate = last == 0 ? 0 : tarLast / (last * EntitlementRatio);
                            // Distance of the underlying from CallPrice, computed the same way for
                            // every direction.
                            ToCallPrice = tarLast - CallPrice;

                        }

                        // Delta is updated only when the underlying has moved, and otherwise keeps
                        // its last value. A warrant change of 0.02 against an underlying change of
                        // 1 gives 2.
                        if (Tar.Change != 0)
                        {
                            Delta = Change / Tar.Change * 100;

                        }
                        // Uses whatever LeverageRate and Delta hold now, which may be values from
                        // an earlier call when the guards above were skipped. With the examples
                        // above this gives 960 × 2 = 1920.
                        RealLeverageRate = LeverageRate * Delta;

                        // Compares the underlying price, with its Preclose fallback, against
                        // ExercisePrice according to Direction.
                        PriceArrow = CalcWarrantPriceArrow(Direction, tarLast, ExercisePrice);
                    }
                    break;
                case QuoteCategory.HKCbbc:
                    break;
            }
        }

        /// <summary>
        /// Written only by CalcWarrantQuote, so it keeps the enum's default until the first warrant
        /// calculation runs.
        /// </summary>
        public WarrantPriceArrow PriceArrow { get; set; }

        /// <summary>
        /// Returns Inside when the underlying price is above the exercise price for Bull or Call,
        /// and Outside otherwise; Bear and Put are the mirror image. Equal prices give Outside for
        /// Bull or Call and Inside for Bear or Put. Any other direction gives None.
        /// </summary>
        private static WarrantPriceArrow CalcWarrantPriceArrow(
            WarrantsDirection direction, decimal underlyingPrice, decimal exercisePrice)
        {

            switch (direction)
            {
                case WarrantsDirection.Bull:
                case WarrantsDirection.Call:
                    if (underlyingPrice > exercisePrice)
                    {
                        return WarrantPriceArrow.Inside;
                    }
                    else
                    {
                        return WarrantPriceArrow.Outside;
                    }
                case WarrantsDirection.Bear:
                case WarrantsDirection.Put:
                    if (underlyingPrice > exercisePrice)
                    {
                        return WarrantPriceArrow.Outside;
                    }
                    else
                    {
                        return WarrantPriceArrow.Inside;
                    }
                default:
                    return WarrantPriceArrow.None;
            }
        }

        /// <summary>
        /// Dividend per share as a percentage of Last: DividendPerShare1 1.2 at Last 30 gives 4. It
        /// is called after price changes and whenever DividendPerShare1 is set. While Last is 0 the
        /// previous yield remains.
        /// </summary>
        private void CalcDividendYield()
        {
            if (Last != 0)
            {
                DividendYield = DividendPerShare1 / Last * 100;
            }
        }

        /// <summary>
        /// 涨跌
        /// </summary>
        public decimal Change
        {
            // Read-only. It is refreshed through CalcChange when Last or Preclose changes.
            get { return m_Change; }
        }

        /// <summary>
        /// 涨跌幅
        /// </summary>
        public decimal ChangeRate
        {
            get { return m_Percent; }
        }

        /// <summary>
        /// 开市价				 
        /// </summary>		
        public decimal Open
        {
            get { return m_Open; }
            set { m_Open = value; }
        }

        /// <summary>
        /// 最高价
        /// </summary>		 
        public decimal High
        {
            get { return m_High; }
            set
            {
                // Amplitude is recomputed only when the value really differs. UpdateLastTik writes
                // m_High directly and so bypasses this step.
                if (!value.Equals(m_High))
                {
                    m_High = value;
                    CalcAmplitude();
                }
            }
        }

        /// <summary>
        /// 最低价				
        /// </summary>			
        public decimal Low
        {
            get { return m_Low; }
            set
            {
                if (!value.Equals(m_Low))
                {
                    m_Low = value;
                    CalcAmplitude();
                }
            }
        }

        /// <summary>
        /// 昨收
        /// </summary>			 
        public decimal Preclose
        {
            get { return m_Preclose; }
            set
            {
                // Zero, negative and repeated values are ignored, so Preclose can never be cleared
                // back to 0 through this setter. An accepted value recomputes change, change rate
                // and amplitude.
                if (value > 0 && !value.Equals(m_Preclose))
                {
                    m_Preclose = value;
                    OnPrecloseChanged();
                }
            }
        }

        /// <summary>
        /// 加权平均
        /// </summary>		
        public decimal Average
        {
            get { return m_Average; }
            set { m_Average = value; }
        }

        /// <summary>
        /// 波幅
        /// </summary>			 
        public decimal Amplitude
        {
            // Percentage range of the day relative to the previous close, computed by
            // CalculateAmplitude.
            get { return m_Amplitude; }
        }

        /// <summary>
        /// 年度最高
        /// </summary>			
        public decimal YearHigh
        {
            get { return m_YearHigh; }
            set
            {
                // The stored value is never below the current High: with High 12, setting 11
                // stores 12.
                if (High > value)
                {
                    m_YearHigh = High;
                }
                else
                {
                    m_YearHigh = value;
                }
            }
        }

        /// <summary>
        /// 年度最低
        /// </summary>			
        public decimal YearLow
        {
            get { return m_YearLow; }
            set
            {
                // The stored value is never above the current Low. With Low still 0 (no trade
                // yet), any positive value stores 0.
                if (Low < value)
                {
                    m_YearLow = Low;
                }
                else
                {
                    m_YearLow = value;
                }
            }
        }

        /// <summary>
        /// 指定交易所是否具有成交量统计
        /// </summary>
        public virtual bool HasVolume
        {
            // Virtual, so a subclass may answer differently. The base value comes only from
            // SetGoodsGroupInfo.
            get { return hasVolume; }
        }

        /// <summary>
        /// 买盘委托队列
        /// </summary>
        public CommissionedList BidList
        {
            // Same list object that was assigned from the last UpdateLastTik snapshot. Tick
            // updates change its entries in place.
            get { return m_BidList; }
        }

        /// <summary>
        /// 卖盘委托队列
        /// </summary>
        public CommissionedList AskList
        {
            get { return m_AskList; }
        }

        /// <summary>
        /// 买盘量
        /// </summary>				
        public int BidVolume
        {
            set { m_BidVolume = value; }
            get { return m_BidVolume; }
        }

        /// <summary>
        /// 卖盘量
        /// </summary>				
        public int AskVolume
        {
            set { m_AskVolume = value; }
            get { return m_AskVolume; }
        }

        /// <summary>
        /// 委比
        /// </summary>
        public decimal CommissionedRatio
        {
            // Commissioned difference as a percentage of the combined bid and ask list volumes,
            // set by CalcCommissionedRatio.
            get { return m_CommissionedRatio; }
        }

        /// <summary>
        /// 委差
        /// </summary>
        public int CommissionedPoor
        {
            // Bid-list total volume minus ask-list total volume, so a positive value means more
            // volume on the bid side.
            get { return m_CommissionedPoor; }
        }

        /// <summary>
        /// 内盘
        /// </summary>
        public int InsideVolume
        {
            set { m_InsideVolume = value; }					
            get { return m_InsideVolume; }
        }

        /// <summary>
        /// 外盘
        /// </summary>
        public int OutsideVolume
        {
            set { m_OutsideVolume = value; }				 
            get { return m_OutsideVolume; }
        }

        /// <summary>
        /// 当日成交量
        /// </summary>
        public int Volume
        {
            set { m_Volume = value; }
            get { return m_Volume; }
        }

        /// <summary>
        /// 总成交量
        /// </summary>
        public long TotalVolume
        {
            set { m_TotalVolume = value; }
            get { return m_TotalVolume; }
        }

        /// <summary>
        /// 成交量单位
        /// </summary>			
        public string Unit
        {
            get { return m_Unit; }
            set { m_Unit = value; }
        }

        /// <summary>
        /// 当日成交金额
        /// </summary>
        public decimal Turnover
        {
            get { return m_Turnover; }
            set { m_Turnover = value; }
        }

        /// <summary>
        /// 总成交金额
        /// </summary>
        public decimal TotalTurnover
        {
            get { return m_TotalTurnover; }
            set { m_TotalTurnover = value; }
        }

        /// <summary>
        /// 前５日平均每分钟成交量
        /// </summary>
        public decimal AvpmFor5Day
        {
            get { return m_AvpmFor5Day; }
            set { m_AvpmFor5Day = value; }
        }

        /// <summary>
        /// 量比
        /// </summary>
        public decimal VolumeRatio
        {
            get { return m_VolumeRatio; }
            set { m_VolumeRatio = value; }
        }


        /// <summary>
        /// 标的市场代码
        /// </summary>
        public string MarketCode
        {
            get { return m_MarketCode; }
            set { m_MarketCode = value; }
        }

        /// <summary>
        /// 持仓量统计
        /// </summary>
        public long OpenInterest
        {
            get { return m_OpenInterest; }
            set
            {
                // Non-positive and unchanged values are dropped. An accepted value recomputes
                // InterestIncremental against PreOpenInterest.
                if (value > 0 && value != m_OpenInterest)
                {
                    m_OpenInterest = value;
                    CalcInterestIncremental();
                }
            }
        }

        /// <summary>
        /// Both open-interest values must be positive, otherwise the increment is reset to 0. With
        /// 12,000 now and 10,500 before it is 1,500. The long difference is cast to int.
        /// </summary>
        private void CalcInterestIncremental()
        {
            if (m_PreOpenInterest > 0 && m_OpenInterest > 0)
            {
                m_IncrementalOfDay = (int)(m_OpenInterest - m_PreOpenInterest);
            }
            else
            {
                m_IncrementalOfDay = 0;
            }
        }

        /// <summary>
        /// 持仓量统计
        /// </summary>
        public long PreOpenInterest
        {
            get { return m_PreOpenInterest; }
            set
            {
                // Same guard as OpenInterest. A new previous value recomputes the increment
                // against the current open interest.
                if (value > 0 && value != m_PreOpenInterest)
                {
                    m_PreOpenInterest = value;
                    CalcInterestIncremental();
                }
            }
        }

        /// <summary>
        /// 持仓量统计
        /// </summary>
        public long OpenInterestPrev
        {
            get { return m_OpenInterestPrev; }
            set
            {

                // Only positive, changed values are stored, and nothing else is recalculated.
                if (value > 0 && value != m_OpenInterestPrev)
                {
                    m_OpenInterestPrev = value;
                }
            }
        }

        public int InterestIncremental
        {
            get { return m_IncrementalOfDay; }
        }

        public decimal Presettle
        {
            set { m_Presettle = value; }
            get { return m_Presettle; }
        }

        public decimal Settle
        {
            get { return m_Settle; }
            set { m_Settle = value; }
        }

        /// <summary>
        /// 合约单位
        /// </summary>
        public decimal UnitValue
        {
            get { return m_UnitValue; }
            set { m_UnitValue = value; }
        }

        /// <summary>
        /// Parses a comma-separated broker queue into groups of three fields, starting after the
        /// first field. A group whose third field is "S" opens a position key made of prefix,
        /// number and 's'. Otherwise the second field is a broker code added to the current key's
        /// group. Null, empty, or three or fewer fields return null.
        /// </summary>
        private static BrokerOrderRank RankParse(string queue, char prefix)
        {

            BrokerOrderRank orderRank = null;
            if (!string.IsNullOrEmpty(queue))
            {
                var buf = queue.Split(',');
                if (buf.Length > 3)
                {
                    orderRank = new BrokerOrderRank();
                    var number = 0;
                    string posKey = string.Empty;
                    // Only complete groups are visited. For "h,p,2,S,q,123,B" with prefix '-', the
                    // group at 1 opens key "-2s", the group at 4 files broker "0123" under it, and
                    // i = 7 ends the loop. The first field of each group is never read.
                    for (var i = 1; i + 2 < buf.Length; i += 3)
                    {
                        number = 0;
                        // A field that does not parse leaves number at 0, so the whole group is
                        // skipped.
                        int.TryParse(buf[i + 1], out number);
                        if (i + 2 < buf.Length && buf[i + 2] == string.Empty + 'S')
                        {
                            if (number > 0)
                            {
                                // For prefix '+' and number 3 the key is "+3s". Keys are added
                                // once, and the most recent one becomes the target for the broker
                                // groups that follow.
                                posKey = string.Empty + prefix + number + 's';
                                if (!orderRank.Contains(posKey))
                                {
                                    orderRank.Add(posKey);
                                }
                            }
                        }
                        else if (i + 1 < buf.Length)
                        {
                            //经纪分组

                            if (number > 0)
                            {
                                // Codes are left-padded to four digits ("123" becomes "0123"), and
                                // that padded form is the one looked up and registered.
                                var brokerCode = buf[i + 1].PadLeft(4, '0');
                                Broker broker = null;
                                // BrokerManager.Brokers is a shared registry. A code seen for the
                                // first time is created and added there, so parsing any quote can
                                // grow it.
                                if (BrokerManager.Brokers.Contains(brokerCode))
                                {
                                    broker = BrokerManager.Brokers[brokerCode];
                                }
                                else
                                {
                                    broker = new Broker(brokerCode);
                                    BrokerManager.Brokers.Add(broker);
                                }
                                // The empty-string key is created once per parsed rank, on the
                                // first broker group.
                                if (!orderRank.Contains(string.Empty))
                                {
                                    orderRank.Add(string.Empty);
                                }
                                // posKey starts empty, so brokers listed before any "S" group land
                                // in the empty-key group just added. After that they join the most
                                // recent "S" key.
                                if (orderRank.Contains(posKey))
                                {
                                    orderRank[posKey].Add(broker);
                                }
                            }
                        }
                    }
                }
            }
            // Null when the input was empty or too short. Callers store this directly and replace
            // any earlier rank.
            return orderRank;
        }

        /// <summary>
        /// 卖经纪序列
        /// </summary>
        public BrokerOrderRank AskBroker
        {
            get
            {
                return m_AskOrderRank;
            }
        }

        /// <summary>
        /// 买经纪序列
        /// </summary>
        public BrokerOrderRank BidBroker
        {
            get { return m_BidOrderRank; }
        }


        /// <summary>
        /// Bid queues are parsed with the '-' prefix and ask queues with '+'. A null or empty
        /// argument leaves that side's existing rank untouched.
        /// </summary>
        public void UpdateBrokerInfo(string bidQueue, string askQueue)
        {
            if (!string.IsNullOrEmpty(bidQueue))
            {
                m_BidOrderRank = RankParse(bidQueue, '-');
            }
            if (!string.IsNullOrEmpty(askQueue))
            {
                m_AskOrderRank = RankParse(askQueue, '+');
            }
        }

        /// <summary>
        /// 地区
        /// </summary>
        public string Area { get; set; }

        /// <summary>
        /// 换手率
        /// </summary>
        public decimal TurnoverRate
        {
            // Set only in OnLastChanged for the three listed exchange codes, as a percentage of
            // NegotiableShares.
            get { return m_TurnoverRate; }
        }

        /// <summary>
        /// 市盈率
        /// </summary>
        public decimal PE
        {
            // Set only in OnLastChanged, and only when YearEps is non-zero.
            get { return m_PE; }
        }

        /// <summary>
        /// 市净率
        /// </summary>
        public decimal PB
        {
            get { return m_PB; }
        }

        /// <summary>
        /// 流通股本
        /// </summary>
        public long NegotiableShares
        {
            get { return m_NegotiableShares; }
            set { m_NegotiableShares = value; }
        }

        /// <summary>
        /// 流通市值
        /// </summary>
        public decimal NegotiableMarketValue
        {
            get
            {
                // Computed lazily on a read while the cached value is 0. Preclose stands in before
                // the first trade: 10 × 1,000,000 shares gives 10,000,000. A result of 0 is
                // retried on the next read, and OnLastChanged overwrites the cached value on price
                // changes.
                if (m_NegotiableMarketValue == 0 && NegotiableShares != 0)
                {
                    var last = Last;
                    if (last == 0)
                    {
                        last = Preclose;
                    }
                    m_NegotiableMarketValue = last * NegotiableShares;
                }
                return m_NegotiableMarketValue;
            }
            set { m_NegotiableMarketValue = value; }
        }

        /// <summary>
        /// 总股本
        /// </summary>
        public long TotalShares
        {
            get { return m_TotalShares; }
            set { m_TotalShares = value; }
        }

        /// <summary>
        /// 每股收益
        /// </summary>
        public decimal Eps
        {
            get { return m_Eps; }
            set { m_Eps = value; }
        }

        /// <summary>
        /// 全年每股收益
        /// </summary>
        public decimal YearEps
        {
            get { return m_YearEps; }
            set { m_YearEps = value; }
        }

        /// <summary>
        /// 每股净值
        /// </summary>
        public decimal Naps
        {
            get { return m_Naps; }
            set { m_Naps = value; }
        }

        /// <summary>
        /// 调整后每股净值
        /// </summary>
        public decimal Naps1 { get; set; }

        /// <summary>
        /// 总市值
        /// </summary>
        public decimal TotalMarketValue
        {
            get
            {
                // Same lazy rule as NegotiableMarketValue, based on TotalShares.
                if (m_TotalMarketValue == 0 && TotalShares != 0)
                {
                    var last = Last;
                    if (last == 0)
                    {
                        last = Preclose;
                    }
                    m_TotalMarketValue = last * TotalShares;
                }
                return m_TotalMarketValue;
            }
            set { m_TotalMarketValue = value; }
        }

        /// <summary>
        /// 市值 (总市值 = 市值 + B股市值 + H股市值)
        /// </summary>
        public decimal MarketValue
        {
            get { return m_MarketValue; }
            set { m_MarketValue = value; }
        }

        /// <summary>
        /// 净资产收益率
        /// </summary>
        public decimal Roe
        {
            get { return m_Roe; }
            set { m_Roe = value; }
        }

        /// <summary>
        /// 每股股利
        /// </summary>
        public decimal DividendPerShare
        {
            get { return m_DividendPerShare; }
            set { m_DividendPerShare = value; }
        }

        /// <summary>
        /// 调整后每股股利
        /// </summary>
        public decimal DividendPerShare1
        {
            get { return m_DividendPerShare1; }
            set
            {
                // No equality check, so every assignment recomputes DividendYield from the current
                // Last.
                m_DividendPerShare1 = value;
                CalcDividendYield();
            }
        }

        /// <summary>
        /// 股利支付率
        /// </summary>
        public decimal DividendRatio { get; set; }

        /// <summary>
        /// 股东权益
        /// </summary>
        public decimal NetAssets
        {
            get { return m_NetAssets; }
            set { m_NetAssets = value; }
        }

        /// <summary>
        /// 披露日期
        /// </summary>
        public string FinancialTitle
        {
            // Every space is removed on read, and a null title reads as an empty string.
            get
            {
                if (m_FinancialTitle != null)
                {
                    return m_FinancialTitle.Replace(" ", string.Empty);
                }
                return string.Empty;
            }
            set { m_FinancialTitle = value; }
        }

        /// <summary>
        /// 报表类型
        /// </summary>
        public FinancialState FinancialState
        {
            get { return m_FinancialState; }
            set { m_FinancialState = value; }
        }
        /// <summary>
        /// 净利润
        /// </summary>
        public decimal NetProfit
        {
            get { return m_NetProfit; }
            set { m_NetProfit = value; }
        }

        /// <summary>
        /// 销售利润率
        /// </summary>
        public decimal NetProfitRate
        {
            get { return m_NetProfitRate; }
            set { m_NetProfitRate = value; }
        }

        /// <summary>
        /// 净利润增长率
        /// </summary>
        public decimal NetProfitGrowthRate
        {
            get { return m_NetProfitGrowthRate; }
            set { m_NetProfitGrowthRate = value; }
        }

        /// <summary>
        /// 每股营业现金流量
        /// </summary>
        public decimal CashFlowPerShare
        {
            get { return m_CashFlowPerShare; }
            set { m_CashFlowPerShare = value; }
        }

        /// <summary>
        /// 每股现金流量
        /// </summary>
        public decimal Cps { get; set; }

        /// <summary>
        /// 每股未分配利润
        /// </summary>
        public decimal Ups { get; set; }

        /// <summary>
        /// 每股公积金
        /// </summary>
        public decimal Cenps { get; set; }

        /// <summary>
        /// 自由现金流
        /// </summary>
        public decimal FreeCashFlow { get; set; }

        /// <summary>
        /// 最近除权除息的每股股利
        /// </summary>
        public decimal LastDps { get; set; }

        /// <summary>
        /// 每股股利高
        /// </summary> 
        public decimal DividendYield
        {
            get { return m_DividendYield; }
            set { m_DividendYield = value; }
        }

        /// <summary>
        /// 主营利润
        /// </summary>
        public decimal OperatingIncome
        {
            // Backed by m_OperatingRevenue.
            get { return m_OperatingRevenue; }
            set { m_OperatingRevenue = value; }
        }

        /// <summary>
        /// 净营业利润
        /// </summary>
        public decimal NetOperatingIncome
        {
            // Backed by m_NetOperatingProfit.
            get { return m_NetOperatingProfit; }
            set { m_NetOperatingProfit = value; }
        }

        /// <summary>
        /// 销售利润率
        /// </summary>
        public decimal OperatingProfitRatio
        {
            get { return m_OperatingProfitRatio; }
            set { m_OperatingProfitRatio = value; }
        }

        /// <summary>
        /// 资产负债率
        /// </summary>
        public decimal AssetsLiabilityRatio
        {
            get { return m_AssetsLiabilityRatio; }
            set { m_AssetsLiabilityRatio = value; }
        }

        /// <summary>
        /// 股本充足率
        /// </summary>
        public decimal CapitalAdequacyRatio
        {
            get { return m_CapitalAdequacyRatio; }
            set { m_CapitalAdequacyRatio = value; }
        }

        /// <summary>
        /// 报表货币单位
        /// </summary>
        public string ReportCurrency
        {
            get { return m_ReportCurrency; }
            set { m_ReportCurrency = value; }
        }

        /// <summary>
        /// 正股报价
        /// </summary>
        public QuoteGoods Tar
        {
            get { return m_Tar; }
            set
            {
                // A non-null underlying immediately recomputes the warrant metrics. Assigning null
                // leaves the previously derived metrics as they were.
                m_Tar = value;
                if (m_Tar != null)
                {
                    CalcWarrantQuote();
                }
            }
        }

        /// <summary>
        /// 引伸指标
        /// 杠杆比率 
        /// 实际杠杆比率 
        /// Delta 
        /// </summary>
        public decimal LeverageRate
        {
            get { return m_LeverageRate; }
            set { m_LeverageRate = value; }
        }

        /// <summary>
        /// 实际杠杆比率 
        /// </summary>
        public decimal RealLeverageRate
        {
            get { return m_RealLeverageRate; }
            set { m_RealLeverageRate = value; }
        }

        /// <summary>
        ///  Delta
        /// </summary>
        public decimal Delta
        {
            get { return m_Delta; }
            set { m_Delta = value; }
        }

        /// <summary>
        /// 换股比率
        /// </summary>
        public decimal EntitlementRatio
        {
            get
            {
                return m_EntitlementRatio;
            }
            set
            {
                m_EntitlementRatio = value;
            }
        }

        /// <summary>
        /// 子类行权价
        /// </summary>
        public decimal CallPrice
        {
            get
            {
                return m_CallPrice;
            }
            set
            {
                m_CallPrice = value;
            }
        }

        /// <summary>
        /// 子类距离收回价
        /// </summary>
        public decimal ToCallPrice
        {
            get
            {
                return m_ToCallPrice;
            }
            set
            {
                m_ToCallPrice = value;
            }
        }

        /// <summary>
        /// 子类正股成本价
        /// </summary>
        public decimal BreakevenPoint
        {
            get
            {
                return m_BreakevenPoint;
            }
            set
            {
                m_BreakevenPoint = value;
            }
        }

        /// <summary>
        /// 子类等质比率
        /// </summary>
        public decimal EquivalenceRatio
        {
            get
            {
                return m_EquivalenceRatio;
            }
            set
            {
                m_EquivalenceRatio = value;
            }
        }

        /// <summary>
        /// 子类溢价比率
        /// </summary>
        public decimal PremiumRate
        {
            get
            {
                return m_PremiumRate;
            }
            set
            {
                m_PremiumRate = value;
            }
        }

        /// <summary>
        /// 参考平衡价
        /// </summary>
        public decimal Iep { get; set; }

        /// <summary>
        /// 参考平衡量
        /// </summary>
        public int Iev { get; set; }

        /// <summary>
        /// 隐含波幅
        /// </summary>
        public decimal ImpliedVolatility
        {
            get
            {
                return m_ImpliedVolatility;
            }
            set
            {
                m_ImpliedVolatility = value;
            }
        }

        /// <summary>
        /// 行使价
        /// </summary>
        public decimal ExercisePrice
        {
            get { return m_ExercisePrice; }
            set { m_ExercisePrice = value; }
        }

        /// <summary>
        /// 行使方式
        /// </summary>
        public ExerciseWay ExerciseWay
        {
            get { return m_ExerciseWay; }
            set { m_ExerciseWay = value; }
        }

        /// <summary>
        /// 未行权证数量
        /// </summary>
        public int OutstandingQuantity
        {
            get { return m_OutstandingQuantity; }
            set { m_OutstandingQuantity = value; }
        }

        /// <summary>
        /// 总发行数量
        /// </summary>
        public long TotalQuantity
        {
            get { return m_TotalQuantity; }
            set { m_TotalQuantity = value; }
        }

        /// <summary>
        /// 总发行金额
        /// </summary>
        public decimal TotalAmount
        {
            get
            {
                // Computed on each read and not stored. Before the first trade it uses Preclose:
                // 100,000,000 × 0.25 gives 25,000,000.
                return Last != 0
                    ? m_TotalQuantity * Last
                    : m_TotalQuantity * Preclose;
            }
        }

        /// <summary>
        /// 未行权证比例					
        /// </summary>
        public decimal OutRate
        {
            get { return m_OutRate; }
            set { m_OutRate = value; }
        }

        /// <summary>
        /// 发行人编码
        /// </summary>
        public string Issuer
        {
            get { return m_Issuer; }
            set { m_Issuer = value; }
        }

        /// <summary>
        /// 发行人名称
        /// </summary>
        public string IssuerName { get; set; }

        /// <summary>
        /// 权证类型					
        /// </summary>
        public WarrantsType WarrantsType
        {
            // Backed by m_Type.
            get { return m_Type; }
            set { m_Type = value; }
        }

        /// <summary>
        /// 方向
        /// </summary>
        public WarrantsDirection Direction		
        {
            get { return m_Direction; }
            set { m_Direction = value; }
        }

        /// <summary>
        /// 牛熊证类型					
        /// </summary>
        public CbbcType CbbcType
        {
            get { return m_CbbcType; }
            set { m_CbbcType = value; }
        }

        /// <summary>
        /// 产品性质					
        /// </summary>
        public WarrantsNature Nature
        {
            get { return m_Nature; }
            set { m_Nature = value; }
        }

        /// <summary>
        /// 场外盘口买盘量
        /// </summary>
        public int OutBidVolume
        {
            get { return m_OutBidVolume; }
            set { m_OutBidVolume = value; }
        }

        /// <summary>
        /// 场外盘口卖盘量
        /// </summary>
        public int OutAskVolume
        {
            get { return m_OutAskVolume; }
            set { m_OutAskVolume = value; }
        }

        /// <summary>
        /// 场外盘口买盘均价
        /// </summary>
        public decimal OutBidAverage
        {
            get { return m_OutBidAverage; }
            set { m_OutBidAverage = value; }
        }

        /// <summary>
        /// 场外盘口卖盘均价
        /// </summary>
        public decimal OutAskAverage
        {
            get { return m_OutAskAverage; }
            set { m_OutAskAverage = value; }
        }

        /// <summary>
        /// 到期日期	
        /// </summary>
        public DateTime MaturityDate
        {
            get { return m_MaturityDate; }
            set { m_MaturityDate = value; }
        }

        /// <summary>
        /// 到期天数				
        /// </summary>
        public int MaturityDays
        {
            get { return m_MaturityDays; }
            set { m_MaturityDays = value; }
        }

        /// <summary>
        /// 最后交易日				
        /// </summary>
        public DateTime LastTradeDate
        {
            get { return m_LastTradeDate; }
            set { m_LastTradeDate = value; }
        }

        /// <summary>
        /// 获取当前项所属类别
        /// </summary>
        public QuoteCategory Category
        {
            // Read-only. It is fixed by whichever constructor created the instance.
            get { return m_Category; }
        }

        public GoodsGroupConfig Config
        {
            // Null until SetGoodsGroupInfo is called.
            get { return m_Config; }
        }
        #endregion

        /// <summary>
        /// 创建并初始化 <see cref="QuoteGoods"/> 类的新实例
        /// </summary>
        /// <param name="exchangeCode">交易所内码</param>
        /// <param name="goodsCode">商品编码</param>
        /// <param name="category">类别</param>
        public QuoteGoods(string exchangeCode, string goodsCode, QuoteCategory category)
            : base(exchangeCode, goodsCode)
        {
            // Goods fields other than the two codes keep their defaults. Sort therefore stays at
            // its default until it is set, which keeps the warrant branch of OnLastChanged
            // inactive.
            m_Category = category;
        }

        /// <summary>
        /// 创建并初始化 <see cref="QuoteGoods"/> 类的新实例
        /// </summary>
        /// <param name="goods">具有 <see cref="Goods"/> 属性成员的对象</param>
        /// <param name="category">类别</param>
        public QuoteGoods(Goods goods, QuoteCategory category)
            : base(goods.ExchangeCode, goods.GoodsCode)
        {
            // Copies the listed descriptive fields from an existing Goods. Sort and DecimalPlaces
            // matter most, since they drive the warrant calculations and price rounding.
            Name = goods.Name;				
            CompanyCode = goods.CompanyCode;				
            Sort = goods.Sort;				
            Sort2 = goods.Sort2;				
            SectorCode = goods.SectorCode;				
            DecimalPlaces = goods.DecimalPlaces;			
            MinimumFluctuation = goods.MinimumFluctuation;				
            LotSize = goods.LotSize;					
            PriceUnit = goods.PriceUnit;				
            PriceCurrency = goods.PriceCurrency;			
            RelevanceCode = goods.RelevanceCode;				
            ListingDate = goods.ListingDate;					
            ListingStatus = goods.ListingStatus;					
            m_Category = category;
        }

        /// <summary>
        /// Change and amplitude both divide by Preclose, so both are refreshed when it changes.
        /// </summary>
        private void OnPrecloseChanged()
        {
            CalcChange();
            CalcAmplitude();
        }

        private void CalcChangeRate()
        {
            m_Percent = CalculateChangeRate();
        }

        /// <summary>
        /// Change must be computed before the rate, because CalcChangeRate reads m_Change.
        /// </summary>
        private void CalcChange()
        {
            m_Change = CalculateChange();
            CalcChangeRate();
        }

        private void CalcAmplitude()
        {
            m_Amplitude = CalculateAmplitude();
        }

        /// <summary>
        /// 计算波幅
        /// </summary>
        protected virtual decimal CalculateAmplitude()
        {
            // High 11, Low 9 and Preclose 10 give (11 - 9) / 10 × 100 = 20. If any input is 0 the
            // result is 0.
            if (m_High != 0 && m_Low != 0 && m_Preclose != 0)
            {
                return (m_High - m_Low) / m_Preclose * 100;
            }
            return 0;
        }

        /// <summary>
        /// 计算涨跌
        /// </summary>
        protected virtual decimal CalculateChange()
        {
            // Returns 0 without a previous close, or with neither a trade nor a bid. Bid
            // substitutes for Last before the first trade: bid 9.8 against Preclose 10 gives -0.2.
            if ((m_Last == 0 && m_Bid == 0) || m_Preclose == 0)
            {
                return 0;
            }
            if (m_Last != 0)
            {
                return m_Last - m_Preclose;
            }
            return m_Bid - m_Preclose;
        }

        /// <summary>
        /// 计算涨跌幅
        /// </summary>
        protected virtual decimal CalculateChangeRate()
        {
            if (m_Preclose == 0)
            {
                return 0;
            }
            // A change of -0.2 on a Preclose of 10 gives -2.
            return m_Change / m_Preclose * 100;
        }

        /// <summary>
        /// 设置报价引用的其它一些基本信息
        /// </summary>
        /// <param name="config">商品组配置信息</param>
        public void SetGoodsGroupInfo(GoodsGroupConfig config)
        {
            // config is dereferenced, so it must be non-null. It has to be applied before ticks
            // arrive for volume fields to be processed.
            hasVolume = config.HasVolume;
            m_Config = config;
        }

        /// <summary>
        /// 根据TIK值更新项
        /// </summary>
        /// <param name="tik">Tik 值项</param>
        public void UpdateTikQuote(TikQuote tik)
        {
            // Ticks for another instrument are ignored entirely, matched by the inherited Id.
            if (tik.Goods.Id == Id)
            {
                var tikValue = tik.TikValue;
                // Price fields are applied first, so the High, Low and Last setters run before the
                // volume fields and before the commission figures that depend on the updated
                // lists.
                UpdateTikQuote(tikValue);
                if (hasVolume)
                {
                    UpdateHasVolumeTikQuote(tikValue);
                    CalcCommissionedPoor();
                    CalcCommissionedRatio();
                }
                // Average is the volume-weighted price rounded to DecimalPlaces: 1,000,000 /
                // 50,000 = 20. Without volume data it moves halfway toward Last (average 10 and
                // last 10.4 give 10.2); with no average yet it starts at Last. Any Average field
                // received in the tick is overwritten here or used as the input to that step.
                if (m_TotalTurnover > 0 && m_TotalVolume > 0)
                {
                    m_Average = decimal.Round(m_TotalTurnover / m_TotalVolume, DecimalPlaces);
                }
                else if (m_Average > 0)
                {
                    // 中港已经domestic warrant 成交量为0
                    m_Average = (m_Average + m_Last) / 2;
                }
                else
                {
                    //无实际意义，主要用来初始化
                    m_Average = m_Last;
                }
                // Called even when Last did not change, so turnover rate and the other ratios pick
                // up the new TotalVolume from this tick.
                OnLastChanged();
                m_Time = tik.Time;
                m_LocalTime = tik.LocalTime;
                // The tik is pointed at this instance, so later consumers of the same tik see this
                // quote object.
                tik.Goods = this;
            }
        }

        /// <summary>
        /// Applies price-type fields. Each value is unboxed straight to decimal, so the boxed value
        /// must be exactly a decimal, because unboxing does not convert between numeric types.
        /// Dictionary enumeration order decides which setter side effects happen first.
        /// </summary>
        private void UpdateTikQuote(Dictionary<QuotePartical, object> tikValue)
        {
            foreach (var kvp in tikValue)
            {
                switch (kvp.Key)
                {
                    case QuotePartical.Ask:
                        // Level one is stored in its own field and mirrored into list entry 0 when
                        // the list has one.
                        m_Ask = decimal.Round((decimal)kvp.Value, DecimalPlaces);
                        if (m_AskList != null && m_AskList.Count > 0)
                        {
                            m_AskList[0].Price = m_Ask;
                        }
                        break;
                    // Levels two to five exist only in the depth list and are dropped when the
                    // list is shorter than that level.
                    case QuotePartical.Ask2:
                        if (m_AskList != null && m_AskList.Count > 1)
                        {
                            m_AskList[1].Price = decimal.Round((decimal)kvp.Value, DecimalPlaces);
                        }
                        break;
                    case QuotePartical.Ask3:
                        if (m_AskList != null && m_AskList.Count > 2)
                        {
                            m_AskList[2].Price = decimal.Round((decimal)kvp.Value, DecimalPlaces);
                        }
                        break;
                    case QuotePartical.Ask4:
                        if (m_AskList != null && m_AskList.Count > 3)
                        {
                            m_AskList[3].Price = decimal.Round((decimal)kvp.Value, DecimalPlaces);
                        }
                        break;
                    case QuotePartical.Ask5:
                        if (m_AskList != null && m_AskList.Count > 4)
                        {
                            m_AskList[4].Price = decimal.Round((decimal)kvp.Value, DecimalPlaces);
                        }
                        break;
                    case QuotePartical.Average:
                        // Stored unrounded. The caller then replaces it or averages it with Last.
                        m_Average = (decimal)kvp.Value;
                        break;
                    case QuotePartical.Bid:
                        m_Bid = decimal.Round((decimal)kvp.Value, DecimalPlaces);
                        if (m_BidList != null && m_BidList.Count > 0)
                        {
                            m_BidList[0].Price = m_Bid;
                        }
                        break;
                    case QuotePartical.Bid2:
                        if (m_BidList != null && m_BidList.Count > 1)
                        {
                            m_BidList[1].Price = decimal.Round((decimal)kvp.Value, DecimalPlaces);
                        }
                        break;
                    case QuotePartical.Bid3:
                        if (m_BidList != null && m_BidList.Count > 2)
                        {
                            m_BidList[2].Price = decimal.Round((decimal)kvp.Value, DecimalPlaces);
                        }
                        break;
                    case QuotePartical.Bid4:
                        if (m_BidList != null && m_BidList.Count > 3)
                        {
                            m_BidList[3].Price = decimal.Round((decimal)kvp.Value, DecimalPlaces);
                        }
                        break;
                    case QuotePartical.Bid5:
                        if (m_BidList != null && m_BidList.Count > 4)
                        {
                            m_BidList[4].Price = decimal.Round((decimal)kvp.Value, DecimalPlaces);
                        }
                        break;
                    case QuotePartical.High:
                        // Goes through the setter so amplitude is recomputed. YearHigh is raised
                        // to the new High when the High is above it.
                        High = decimal.Round((decimal)kvp.Value, DecimalPlaces);
                        if (High > 0 && High > YearHigh)
                        {
                            YearHigh = High;
                        }
                        break;
                    case QuotePartical.Last:
                        // The Last setter runs OnLastChanged, which may also widen High and Low.
                        Last = decimal.Round((decimal)kvp.Value, DecimalPlaces);
                        break;
                    case QuotePartical.Low:
                        Low = decimal.Round((decimal)kvp.Value, DecimalPlaces);
                        // YearLow is only lowered when the new Low is positive and below it. A
                        // YearLow of 0 is never raised by this path.
                        if (Low > 0 && Low < YearLow)
                        {
                            YearLow = Low;
                        }
                        break;
                    case QuotePartical.Open:
                        Open = decimal.Round((decimal)kvp.Value, DecimalPlaces);
                        break;
                    case QuotePartical.IEP:
                        Iep = decimal.Round((decimal)kvp.Value, DecimalPlaces);
                        break;
                }
            }
        }

        /// <summary>
        /// Applies depth orders and volumes, broker queues, IEV, totals and open interest. The
        /// total volume from before this tick is captured first, so the per-tick Volume can be
        /// derived from the difference.
        /// </summary>
        private void UpdateHasVolumeTikQuote(Dictionary<QuotePartical, object> tikValue)
        {
            var oldTotalVolume = m_TotalVolume;
            foreach (var kvp in tikValue)
            {
                switch (kvp.Key)
                {
                    case QuotePartical.AskOrder:
                        if (m_AskList != null && m_AskList.Count > 0)
                        {
                            m_AskList[0].Order = (int)kvp.Value;
                        }
                        break;
                    case QuotePartical.AskOrder2:
                        if (m_AskList != null && m_AskList.Count > 1)
                        {
                            m_AskList[1].Order = (int)kvp.Value;
                        }
                        break;
                    case QuotePartical.AskOrder3:
                        if (m_AskList != null && m_AskList.Count > 2)
                        {
                            m_AskList[2].Order = (int)kvp.Value;
                        }
                        break;
                    case QuotePartical.AskOrder4:
                        if (m_AskList != null && m_AskList.Count > 3)
                        {
                            m_AskList[3].Order = (int)kvp.Value;
                        }
                        break;
                    case QuotePartical.AskOrder5:
                        if (m_AskList != null && m_AskList.Count > 4)
                        {
                            m_AskList[4].Order = (int)kvp.Value;
                        }
                        break;
                    case QuotePartical.AskVolume:
                        // Level-one ask volume is kept both in its own field and in list entry 0,
                        // matching how the level-one price is handled.
                        m_AskVolume = (int)kvp.Value;
                        if (m_AskList != null && m_AskList.Count > 0)
                        {
                            m_AskList[0].Volume = m_AskVolume;
                        }
                        break;
                    case QuotePartical.AskVolume2:
                        if (m_AskList != null && m_AskList.Count > 1)
                        {
                            m_AskList[1].Volume = (int)kvp.Value;
                        }
                        break;
                    case QuotePartical.AskVolume3:
                        if (m_AskList != null && m_AskList.Count > 2)
                        {
                            m_AskList[2].Volume = (int)kvp.Value;
                        }
                        break;
                    case QuotePartical.AskVolume4:
                        if (m_AskList != null && m_AskList.Count > 3)
                        {
                            m_AskList[3].Volume = (int)kvp.Value;
                        }
                        break;
                    case QuotePartical.AskVolume5:
                        if (m_AskList != null && m_AskList.Count > 4)
                        {
                            m_AskList[4].Volume = (int)kvp.Value;
                        }
                        break;
                    case QuotePartical.BidOrder:
                        if (m_BidList != null && m_BidList.Count > 0)
                        {
                            m_BidList[0].Order = (int)kvp.Value;
                        }
                        break;
                    case QuotePartical.BidOrder2:
                        if (m_BidList != null && m_BidList.Count > 1)
                        {
                            m_BidList[1].Order = (int)kvp.Value;
                        }
                        break;
                    case QuotePartical.BidOrder3:
                        if (m_BidList != null && m_BidList.Count > 2)
                        {
                            m_BidList[2].Order = (int)kvp.Value;
                        }
                        break;
                    case QuotePartical.BidOrder4:
                        if (m_BidList != null && m_BidList.Count > 3)
                        {
                            m_BidList[3].Order = (int)kvp.Value;
                        }
                        break;
                    case QuotePartical.BidOrder5:
                        if (m_BidList != null && m_BidList.Count > 4)
                        {
                            m_BidList[4].Order = (int)kvp.Value;
                        }
                        break;
                    case QuotePartical.BidVolume:
                        // Mirrors the ask side: the level-one bid volume goes to both the field
                        // and entry 0.
                        m_BidVolume = (int)kvp.Value;
                        if (m_BidList != null && m_BidList.Count > 0)
                        {
                            m_BidList[0].Volume = m_BidVolume;
                        }
                        break;
                    case QuotePartical.BidVolume2:
                        if (m_BidList != null && m_BidList.Count > 1)
                        {
                            m_BidList[1].Volume = (int)kvp.Value;
                        }
                        break;
                    case QuotePartical.BidVolume3:
                        if (m_BidList != null && m_BidList.Count > 2)
                        {
                            m_BidList[2].Volume = (int)kvp.Value;
                        }
                        break;
                    case QuotePartical.BidVolume4:
                        if (m_BidList != null && m_BidList.Count > 3)
                        {
                            m_BidList[3].Volume = (int)kvp.Value;
                        }
                        break;
                    case QuotePartical.BidVolume5:
                        if (m_BidList != null && m_BidList.Count > 4)
                        {
                            m_BidList[4].Volume = (int)kvp.Value;
                        }
                        break;
                    case QuotePartical.BidQueueInfo:
                        if (!string.IsNullOrEmpty(kvp.Value.ToString()))
                        {
                            // Only a non-empty queue string replaces the current bid rank. A null
                            // result from RankParse still replaces it.
                            m_BidOrderRank = RankParse(kvp.Value.ToString(), '-');
                        }
                        break;
                    case QuotePartical.AskQueueInfo:
                        if (!string.IsNullOrEmpty(kvp.Value.ToString()))
                        {
                            m_AskOrderRank = RankParse(kvp.Value.ToString(), '+');
                        }
                        break;
                    case QuotePartical.IEV:
                        Iev = (int)kvp.Value;
                        break;
                    case QuotePartical.TotalTurnover:
                        TotalTurnover = (decimal)kvp.Value;
                        break;
                    case QuotePartical.TotalVolume:
                        // The value must be boxed as a long, because the unbox cast does not
                        // convert from int.
                        TotalVolume = (long)kvp.Value;
                        break;
                    case QuotePartical.OpenInterest:
                        // Goes through the setter, so a positive, changed value recomputes
                        // InterestIncremental.
                        OpenInterest = (long)kvp.Value;
                        break;
                }
            }
            // List totals are refreshed after the per-level volumes change, so
            // CalcCommissionedPoor and CalcCommissionedRatio in the caller use current totals.
            if (m_BidList != null)
            {
                m_BidList.CalcTotalVolume();
            }
            if (m_AskList != null)
            {
                m_AskList.CalcTotalVolume();
            }
            //油脂和商品期货有Volume字段
            //其余交易所用总量计算
            if (tikValue.ContainsKey(QuotePartical.LastVolume))
            {
                // An explicit last-trade volume takes priority over the derived difference.
                Volume = (int)tikValue[QuotePartical.LastVolume];
            }
            else if (oldTotalVolume < TotalVolume)
            {
                // Otherwise the volume is the growth in the cumulative total: 10,000 before and
                // 10,300 now give 300. When the total did not grow, Volume keeps its previous
                // value.
                Volume = (int)(TotalVolume - oldTotalVolume);
            }
        }

        /// <summary>
        /// 使用具有 LastTikQuote 的对象更新项
        /// </summary>
        /// <param name="tik">具有 LastTikQuote 类型的对象</param>
        public void UpdateLastTik(LastTikQuote tik)
        {
            // Applies a full snapshot. The depth lists are always replaced. Level-one prices and
            // volumes, cumulative totals and Last are taken from the snapshot only when still
            // zero, so live values already received win. Entry 0 of each snapshot list is read
            // whenever the matching level-one field is 0.
            if (Equals(tik.Goods))
            {
                m_Open = decimal.Round(tik.Open, DecimalPlaces);
                if (m_Ask == 0)
                {
                    m_Ask = decimal.Round(tik.AskList[0].Price, DecimalPlaces);
                }
                m_AskList = tik.AskList;
                if (m_AskVolume == 0)
                {
                    m_AskVolume = tik.AskList[0].Volume;
                }
                if (m_Bid == 0)
                {
                    m_Bid = decimal.Round(tik.BidList[0].Price, DecimalPlaces);
                }
                m_BidList = tik.BidList;
                if (m_BidVolume == 0)
                {
                    m_BidVolume = tik.BidList[0].Volume;
                }
                // The commission figures are recomputed from the newly installed lists, using the
                // totals those lists currently report.
                CalcCommissionedPoor();
                CalcCommissionedRatio();
                // High and Low are written to their fields directly, so Amplitude is not refreshed
                // here. The Preclose setter below refreshes it only when Preclose actually
                // changes.
                m_High = decimal.Round(tik.High, DecimalPlaces);
                Iep = tik.Iep;
                Iev = tik.Iev;
                m_Low = decimal.Round(tik.Low, DecimalPlaces);
                m_Open = decimal.Round(tik.Open, DecimalPlaces);
                // Assigned directly first, and then again through the property once
                // PreOpenInterest is set; the increment is then computed against the new
                // previous value, also when neither setter saw a change.
                m_OpenInterest = tik.OpenInterest;
                m_OutsideVolume = tik.OutsideVolume;
                m_InsideVolume = tik.InsideVolume;
                // Cumulative totals are filled only while unset, so they do not override totals
                // already built up from ticks.
                if (m_TotalTurnover == 0)
                {
                    m_TotalTurnover = tik.TotalTurnover;
                }
                if (m_TotalVolume == 0)
                {
                    m_TotalVolume = tik.TotalVolume;
                }
                if (m_Turnover == 0)
                {
                    // Turnover is derived from the snapshot's last price and volume: 10.5 × 2,000
                    // gives 21,000.
                    m_Turnover = tik.Last * tik.Volume;
                }
                if (m_Volume == 0)
                {
                    m_Volume = tik.Volume;
                }
                Settle = tik.Settel;
                Presettle = tik.Presettel;
                PreOpenInterest = tik.PreOpenInterest;
                OpenInterest = tik.OpenInterest;
                CalcInterestIncremental();
                // Same weighted average as the tick path, except that without volume data it takes
                // the snapshot's average as it stands.
                if (m_TotalTurnover > 0 && m_TotalVolume > 0)
                {
                    m_Average = decimal.Round(m_TotalTurnover / m_TotalVolume, DecimalPlaces);
                }
                else
                {
                    m_Average = tik.Average;
                }
                // Set before Last, so when Last is seeded next, change and change rate are
                // measured against the snapshot's previous close.
                Preclose = decimal.Round(tik.Preclose, DecimalPlaces);
                // A live Last already present is kept, and in that case OnLastChanged is not run
                // from this method.
                if (m_Last == 0)
                {
                    Last = decimal.Round(tik.Last, DecimalPlaces);
                }
                m_Time = tik.Time;
                m_LocalTime = tik.LocalTime;
                tik.Goods = this;
            }
        }		

        /// <summary>
        /// Must run after CalcCommissionedPoor. Bid total 3,000 and ask total 1,000 give a
        /// difference of 2,000 over a sum of 4,000, which is 50. With either list missing or a zero
        /// sum, the previous ratio stays.
        /// </summary>
        private void CalcCommissionedRatio()
        {
            if (m_AskList != null && m_BidList != null)
            {
                var sum = m_AskList.TotalVolume + m_BidList.TotalVolume;
                if (sum > 0)
                {
                    m_CommissionedRatio = m_CommissionedPoor * 1m / sum * 100;
                }
            }
        }

        private void CalcCommissionedPoor()
        {
            if (m_AskList != null && m_BidList != null)
            {
                // Runs only when both lists exist. Otherwise the previous difference stays.
                m_CommissionedPoor = m_BidList.TotalVolume - m_AskList.TotalVolume;
            }
        }

        /// <summary>
        /// 清空项报价
        /// </summary>
        public virtual void QuoteClear()
        {
            // Resets the intraday state for a new session. Fundamentals, warrant data and Change
            // are not touched here.
            m_Open = 0;
            m_Ask = 0;
            if (m_AskList != null)
            {
                // The lists are emptied in place rather than dropped, so later snapshots and ticks
                // keep working on the same objects.
                m_AskList.Clear();
            }
            m_AskVolume = 0;
            m_Bid = 0;
            if (m_BidList != null)
            {
                m_BidList.Clear();				
            }
            m_BidVolume = 0;
            m_Low = 0;
            m_High = 0;
            m_InsideVolume = 0;
            m_OutsideVolume = 0;
            m_Open = 0;
            m_OpenInterest = 0;
            if (m_Last != 0)
            {
                // Rolls the last trade into the previous close through the setter while m_Last is
                // still set, so the change recomputes to 0. Last 10.5 becomes Preclose 10.5 with
                // change 0 and rate 0. If there was no trade, the old Preclose is kept.
                Preclose = m_Last;
                // Written directly, so OnLastChanged does not run for the cleared price.
                m_Last = 0;
            }
            m_Time = DateTime.MinValue;
            m_TotalTurnover = 0;
            m_TotalVolume = 0;
            m_Turnover = 0;
            m_Volume = 0;			
            m_LocalTime = DateTime.MinValue;
            // Recomputed after the lists are cleared, from whatever totals the lists now report.
            CalcCommissionedPoor();
            CalcCommissionedRatio();
        }
    }
}
