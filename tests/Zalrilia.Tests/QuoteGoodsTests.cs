/*
 * Checks how a QuoteGoods folds feed data into its fields: first a full snapshot through
 * UpdateLastTik, then a partial tick through UpdateTikQuote, then QuoteClear. MakeQuote ties the
 * quote to a group config, and that config's HasVolume decides whether a tick's volume fields are
 * taken. MakeSnapshot builds the same two-level book on each call, so every expected number below
 * can be traced by hand from its prices and volumes.
 */
using System;
using Xunit;
using Zalrilia.Apis.Data;

namespace Zalrilia.Tests
{
    public class QuoteGoodsTests
    {
        private static QuoteGoods MakeQuote(bool hasVolume)
        {
            // DecimalPlaces 2 is why the tick's 103.456 is expected back as 103.46.
            var quote = new QuoteGoods("81", "00700", QuoteCategory.HKStock) { DecimalPlaces = 2 };
            // With HasVolume false, the second test expects a tick's total and ask volumes to be
            // ignored while its price still applies.
            var config = new GoodsGroupConfig("81", GoodsType.Stock) { HasVolume = hasVolume };
            quote.SetGoodsGroupInfo(config);
            return quote;
        }

        private static LastTikQuote MakeSnapshot()
        {
            // A fresh Goods, as the feed builds it: it must match the quote by Id.
            var snapshot = new LastTikQuote(new Goods("81", "00700"))
            {
                Preclose = 100m, Open = 101m, High = 103m, Low = 99m, Last = 102m,
                TotalVolume = 1000, TotalTurnover = 102000m, OpenInterest = 900, PreOpenInterest = 800,
                Time = new DateTime(2024, 5, 6, 10, 0, 0),
            };
            snapshot.AskList.Add(new Commissioned(102.2m, 300, 3));
            snapshot.AskList.Add(new Commissioned(102.4m, 200, 2));
            snapshot.BidList.Add(new Commissioned(101.8m, 500, 5));
            snapshot.BidList.Add(new Commissioned(101.6m, 100, 1));
            return snapshot;
        }

        [Fact]
        public void SnapshotThenTicksThenClear()
        {
            var quote = MakeQuote(true);
            var snapshot = MakeSnapshot();
            quote.UpdateLastTik(snapshot);

            // After the update the snapshot's Goods is the quote itself, not the fresh Goods it
            // was built with.
            Assert.Same(quote, snapshot.Goods);
            Assert.Equal(102m, quote.Last);
            // Expected from the snapshot: Change 102 - 100 = 2, ChangeRate 2 / 100 as a percent =
            // 2, Amplitude (103 - 99) / 100 as a percent = 4, Average 102000 / 1000 = 102.
            Assert.Equal(2m, quote.Change);
            Assert.Equal(2m, quote.ChangeRate);
            Assert.Equal(4m, quote.Amplitude);
            Assert.Equal(102.2m, quote.Ask);
            Assert.Equal(101.8m, quote.Bid);
            Assert.Equal(102m, quote.Average);
            Assert.Equal(100, quote.CommissionedPoor);         // bid 600 - ask 500
            Assert.Equal(100, quote.InterestIncremental);      // 900 - 800

            // A later snapshot: new open interest, the same previous open interest.
            var later = MakeSnapshot();
            later.OpenInterest = 950;
            quote.UpdateLastTik(later);
            // 950 - 800 = 150: the increment is taken against PreOpenInterest, not against the
            // earlier snapshot's 900.
            Assert.Equal(150, quote.InterestIncremental);

            // A tick in the feed's own names (aliases of the quote's names).
            var tick = new TikQuote(new Goods("81", "00700"));
            tick.Add(QuotePartical.LatestPrice, 103.456m);
            tick.Add(QuotePartical.BestAsk, 103.5m);
            tick.Add(QuotePartical.AskQuantity, 50);
            tick.Add(QuotePartical.Ask2, 103.7m);
            tick.Add(QuotePartical.BidQuantity2, 400);
            tick.Add(QuotePartical.TotalQuantity, 1500L);
            tick.Add(QuotePartical.TotalTurnover, 153000m);
            // Fields the tick leaves out keep the snapshot's values, so ask level 2 keeps volume
            // 200 and bid level 1 keeps volume 500.
            quote.UpdateTikQuote(tick);

            Assert.Equal(103.46m, quote.Last);
            Assert.Equal(3.46m, quote.Change);
            // High follows the new last price because 103.46 is above the snapshot's 103.
            Assert.Equal(103.46m, quote.High);
            Assert.Equal(103.5m, quote.AskList[0].Price);
            Assert.Equal(50, quote.AskVolume);
            Assert.Equal(103.7m, quote.AskList[1].Price);
            Assert.Equal(400, quote.BidList[1].Volume);
            Assert.Equal(1500L, quote.TotalVolume);
            Assert.Equal(500, quote.Volume);                    // 1500 - 1000
            Assert.Equal(102m, quote.Average);                  // 153000 / 1500
            // Bids are 500 kept plus 400 from the tick, and asks are 50 from the tick plus 200
            // kept.
            Assert.Equal(900 - 250, quote.CommissionedPoor);

            quote.QuoteClear();
            // Clearing rolls the last price into Preclose and zeroes the day's fields and book.
            Assert.Equal(103.46m, quote.Preclose);
            Assert.Equal(0m, quote.Last);
            Assert.Equal(0m, quote.Change);
            Assert.Equal(0L, quote.TotalVolume);
            Assert.Empty(quote.AskList);
            Assert.Equal(0, quote.CommissionedPoor);
        }

        [Fact]
        public void TickOfOtherGoodsOrWithoutVolumeStatistics()
        {
            var quote = MakeQuote(false);
            quote.UpdateLastTik(MakeSnapshot());

            var other = new TikQuote(new Goods("81", "00005"));
            other.Add(QuotePartical.Last, 50m);
            quote.UpdateTikQuote(other);
            // The 00005 tick is ignored because its goods does not match the quote's Id, so Last
            // stays at the snapshot's 102.
            Assert.Equal(102m, quote.Last);

            var tick = new TikQuote(new Goods("81", "00700"));
            tick.Add(QuotePartical.Last, 101m);
            tick.Add(QuotePartical.TotalVolume, 1500L);
            tick.Add(QuotePartical.AskVolume, 50);
            quote.UpdateTikQuote(tick);
            Assert.Equal(101m, quote.Last);
            // Both volumes are dropped because HasVolume is false: 1000 and 300 are the snapshot's
            // total volume and first ask volume.
            Assert.Equal(1000L, quote.TotalVolume);
            Assert.Equal(300, quote.AskList[0].Volume);
        }
    }
}
