/*
 * Keeps a two-sided order book up to date from market depth events, storing the rows and per-side
 * first-event flags in OrderBookBase. OnMarketDepth leaves quote/execution events unapplied and
 * handles OrderBookEventArgs only. When MultipleMarketMaker is off, each event after the first of
 * its side is rewritten in place, with Position and Operation derived from the prices already in
 * the book, so that each price keeps one row. The event is then applied as an insert, update or
 * remove by position. A reset empties both sides and re-arms both first-event flags, so the next
 * event of each side is applied as sent.
 */
#region Using declarations
using System;
using System.Linq;
using System.Windows;
using System.Xml.Serialization;
using NinjaTrader.Data;
using NinjaTrader.Gui.Chart;
using TradeLib;
#endregion

namespace IxreBex
{
    /// <summary>
    /// Advanced order book with volume charting
    /// </summary>
    public partial class AdvancedOrderBook : OrderBookBase
    {
        #region Variables

        /// <summary>
        /// The current parent indicator instance.
        /// </summary>
        private IxreBex _chartIndicator;

        #endregion

        /// <summary>
        /// A book of the given depth for the indicator's instrument.
        /// </summary>
        public AdvancedOrderBook(IxreBex chartIndicator, int maxMarketDepth, bool multipleMarketMaker)
            : base(maxMarketDepth, multipleMarketMaker)
        {
            _chartIndicator = chartIndicator;
            // Sets the base class Instrument, whose tick size GetHi and GetLo use, so it must
            // happen before any price stepping.
            Instrument = chartIndicator.Instrument;
        }

        #region Methods

        /// <summary>
        /// Called when a new market depth event was sent.
        /// The market depth event will be passed to AdvancedOrderBook.
        /// </summary>
        public override MarketDepthResult OnMarketDepth(object obj)
        {
            // Price is never changed in this method and comes back as -1. Result stays false
            // unless an in-range event is handled.
            var result = new MarketDepthResult {Result = false, Price = -1};

            // Quote/execution events leave the book unchanged and return Result false.
            if (obj is QuoteExecutionEventArgs)
            {
            }
            else if (obj is OrderBookEventArgs)
            {
                var e = (OrderBookEventArgs) obj;

                // Only positions in the range 0 to MaxMarketDepth - 1 are applied. With a depth of
                // 10, position 10 goes to the out-of-range branch below.
                if (e.Position >= 0 && e.Position < MaxMarketDepth)
                {
                    /* 
                     * Inverse compatibility assurance.
                     */
                    if (!MultipleMarketMaker)
                    {
                        // The first event of a side is applied with its own position and
                        // operation. Later events are aligned against the rows it and its
                        // successors left.
                        if (!FirstEvent[(int) e.Side])
                        {
                            // A price already in the book always becomes an update of that row,
                            // whatever position or operation was sent. For bids 100.00 and 99.75,
                            // an insert at 99.75 becomes an update at position 1.
                            if (Rows[(int) e.Side].Any(item => item.Price == e.Price))
                            {
                                e.Position = Rows[(int) e.Side].IndexOf(Rows[(int) e.Side].Find(item => item.Price == e.Price));
                                e.Operation = OrderBookOperation.Update;
                            }
                            else
                            {
                                if (e.Side == TradeSide.Buy)
                                {
                                    // bestRow is the highest bid. For bids 100.00 and 99.50, an
                                    // insert at 99.75 finds one higher bid and so gets position 1.
                                    // Cases matched by no branch keep the sent position and
                                    // operation.
                                    var bestRow =
                                        Rows[(int) e.Side].OrderBy(item => item.Price).Last();
                                    // A new bid below the top bid is inserted below every
                                    // higher bid.
                                    if (e.Price < bestRow.Price && e.Operation == OrderBookOperation.Insert)
                                        e.Position = Rows[(int) e.Side].Count(item => item.Price > e.Price);
                                    else if (e.Price > bestRow.Price && e.Operation == OrderBookOperation.Insert)
                                        e.Position = 0;
                                    else if (e.Price > bestRow.Price && e.Operation == OrderBookOperation.Update)
                                        e.Position = 0;
                                    else if (e.Price == bestRow.Price)
                                    {
                                        e.Position =
                                            Rows[(int) e.Side].IndexOf(Rows[(int) e.Side].Find(item => item.Price == e.Price));
                                        e.Operation = OrderBookOperation.Update;
                                    }
                                }
                                else if (e.Side == TradeSide.Sell)
                                {
                                    // bestRow is the lowest ask, and the branches mirror the bid
                                    // side with prices reversed.
                                    var bestRow =
                                        Rows[(int) e.Side].OrderBy(item => item.Price).First();
                                    if (e.Price < bestRow.Price && e.Operation == OrderBookOperation.Insert)
                                        e.Position = 0;
                                    else if (e.Price < bestRow.Price && e.Operation == OrderBookOperation.Update)
                                        e.Position = 0;
                                    // A new ask above the best ask is inserted above every
                                    // lower ask.
                                    else if (e.Price > bestRow.Price && e.Operation == OrderBookOperation.Insert)
                                        e.Position = Rows[(int) e.Side].Count(item => item.Price < e.Price);
                                    else if (e.Price == bestRow.Price)
                                    {
                                        e.Position =
                                            Rows[(int) e.Side].IndexOf(Rows[(int) e.Side].Find(item => item.Price == e.Price));
                                        e.Operation = OrderBookOperation.Update;
                                    }
                                }
                                else
                                    throw new ApplicationException("Unknown side");
                            }
                        }
                    }
                    // Set for every in-range event; a reset sets both sides back to first.
                    FirstEvent[(int) e.Side] = false;
                    // Result is true before the operation is known. A remove in one-row mode
                    // changes nothing yet still reports true; only Undefined resets it below.
                    result.Result = true;
                    // The FirstEvent flag was just cleared above, but a reset then sets both flags
                    // back to true.
                    if (e.IsReset)
                    {
                        // A reset clears both sides, whatever side the event names, so the next
                        // event of each side is again applied as sent.
                        Rows[(int) TradeSide.Sell].Clear();
                        Rows[(int) TradeSide.Buy].Clear();
                        FirstEvent[(int) TradeSide.Sell] = FirstEvent[(int) TradeSide.Buy] = true;
                    }
                    else
                        switch (e.Operation)
                        {
                            case OrderBookOperation.Insert:
                                if (MultipleMarketMaker)
                                {
                                    // A position past the end appends instead of inserting. With 3
                                    // rows, position 5 adds the row at index 3.
                                    if (e.Position < Rows[(int) e.Side].Count)
                                        Rows[(int) e.Side].Insert(e.Position,
                                                                  new OrderBookPosition(e.Price, e.Volume, e.MarketMaker));
                                    else
                                        Rows[(int) e.Side].Add(new OrderBookPosition(e.Price, e.Volume, e.MarketMaker));
                                }
                                else
                                {
                                    var rows = Rows[(int) e.Side];
                                    // Once a side's first event is past, an existing price has
                                    // already been turned into an update, so this path is reached
                                    // by a first event. The volume is added to the row at the sent
                                    // position.
                                    if (rows.Count(row => row.Price == e.Price) > 0)
									{
										rows[e.Position].Volume += e.Volume;
                                        break;
									}

									// A zero-volume insert creates no row in this mode.
									if (Math.Abs(e.Volume) > 0)
									{
										if (e.Position < rows.Count)
											rows.Insert(e.Position,
													 new OrderBookPosition(e.Price, e.Volume, e.MarketMaker));
										else
											rows.Add(new OrderBookPosition(e.Price, e.Volume, e.MarketMaker));
									}
                                }
                                break;
                            case OrderBookOperation.Update:
                                if (MultipleMarketMaker)
                                {
                                    // The whole row is replaced, so the market maker is
                                    // overwritten along with price and volume.
                                    Rows[(int) e.Side][e.Position] = new OrderBookPosition(e.Price, e.Volume, e.MarketMaker);
                                }
                                else
                                {
                                    var rows = Rows[(int) e.Side];
                                    // The volume is written first, so the check below also sees
                                    // this row with its new volume.
                                    Rows[(int) e.Side][e.Position].Volume = e.Volume;
                                    // Price is only moved when no row with volume already stands
                                    // at the new price.
                                    if (!rows.Any(item => Math.Abs(item.Volume) > 0 && item.Price == e.Price))
                                        Rows[(int) e.Side][e.Position].Price = e.Price;
                                }
                                break;
                            // The event is applied only when MultipleMarketMaker is on and the
                            // position is below the row count; otherwise nothing is removed.
                            case OrderBookOperation.Remove:
                                // By position; a one-row-a-price book has already turned the
                                // removal of a price it holds into an update of that row.
                                if (MultipleMarketMaker && e.Position < Rows[(int) e.Side].Count)
                                    Rows[(int) e.Side].RemoveAt(e.Position);
                                break;
                            case OrderBookOperation.Undefined:
                                // The side's first-event flag was already cleared above, even
                                // though nothing was applied.
                                result.Result = false;
                                break;
                        }
                }
                else
                {
                    result.Result = false;
                    // An insert at or beyond the depth drops the side's last row instead of adding
                    // one. Negative positions and other operations are only rejected.
                    if (e.Position >= MaxMarketDepth && e.Operation == OrderBookOperation.Insert)
                        Rows[(int) e.Side].Remove(Rows[(int) e.Side].Last());
                }
            }
            return result;
        }

        #endregion
    }
}
