#region Using declarations
using System;
using System.Collections.Generic;
using System.Linq;
#endregion

namespace TradeLib
{
    /// <summary>
    /// Simple order book implementation.
    /// </summary>
    public abstract class OrderBookBase : IDisposable
    {
        #region Private Constants

        #region Properties

        /// <summary>
        /// Default Multiple MarketMaker Configuration
        /// </summary>
        public static bool MULTIPLE_MARKETMAKER = true;

        /// <summary>
        /// Indexed by (int)TradeSide; only the Buy and Sell slots are created, so any other side
        /// value fails on access.
        /// </summary>
        private List<OrderBookPosition>[] _rows;

        private int _maxMarketDepth;
        /// <summary>
        /// A new instance takes the static default here unless the constructor overrides it;
        /// changing the static later does not affect existing books.
        /// </summary>
        private bool _multipleMarketMaker = MULTIPLE_MARKETMAKER;

        private bool[] _firstEvent;

        /// <summary>
        /// The traded instrument; its tick size steps GetHi and GetLo.
        /// </summary>
        public NinjaTrader.Cbi.Instrument Instrument { get; set; }

        /// <summary>
        /// The rows of the order book.
        /// </summary>
        public List<OrderBookPosition>[] Rows
        {
            get { return _rows; }
            private set { _rows = value; }
        }

        /// <summary>
        /// Maximum rows to be stored in order book.
        /// </summary>
        public int MaxMarketDepth
        {
            get { return _maxMarketDepth; }
            set { _maxMarketDepth = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [multiple market maker].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [multiple market maker]; otherwise, <c>false</c>.
        /// </value>
        public bool MultipleMarketMaker
        {
            get { return _multipleMarketMaker; }
            set { _multipleMarketMaker = value; }
        }

        /// <summary>
        /// Indicator if a OnMarketDepth event should be invoked for the first time
        /// </summary>
        public bool[] FirstEvent
        {
            get { return _firstEvent; }
            private set { _firstEvent = value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="TradeLib.OrderBookBase"/> class.
        /// </summary>
        /// <param name="maxMarketDepth">maximum rows to be stored in order book.</param>
        /// <param name="multipleMarketMaker">
        /// Configures whether your order book supports multiple MarketMaker per price or not.
        /// If your order book supports multiple MarketMaker per price you will receive updates
        /// of each single order in the queue, otherwise you will get the final compressed
        /// order per such a price.
        /// </param>
        public OrderBookBase(int maxMarketDepth, bool multipleMarketMaker)
        {
            _maxMarketDepth = maxMarketDepth;
            _multipleMarketMaker = multipleMarketMaker;
            // The array length is (int)TradeSide.Sell + 1, so this relies on Buy and Sell having
            // the lowest enum values.
            _rows = new List<OrderBookPosition>[(int) TradeSide.Sell + 1];
            _rows[(int) TradeSide.Buy] = new List<OrderBookPosition>();
            _rows[(int) TradeSide.Sell] = new List<OrderBookPosition>();
            // One flag per side, both true until that side receives its first depth event.
            _firstEvent = new bool[] { true, true };
        }
        #endregion

        #endregion

        #region IDisposable
        /// <summary>
        /// Releases the unmanaged resources.
        /// </summary>
        public virtual void Dispose()
        {
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Execute a order book operation on the current order book.
        /// </summary>
        /// <param name="e">
        /// A order book event, containing needed market depth information.
        /// </param>
        /// <returns>
        /// <see cref="TradeLib.MarketDepthResult"/>
        /// </returns>
        public abstract MarketDepthResult OnMarketDepth(object e);

        /// <summary>
        /// Execute a order book operation on the current order book.
        /// </summary>
        /// <param name="e">
        /// A order book event, containing needed market depth information.
        /// </param>
        /// <returns>
        /// <see cref="TradeLib.MarketDepthResult"/>
        /// </returns>
        public MarketDepthResult OnMarketDepth(OrderBookEventArgs e)
        {
            return OnMarketDepth((object) e);
        }

        /// <summary>
        /// Gets the volume on the given price for a specific side.
        /// </summary>
        /// <param name="price">The price for which you want to get the volume.</param>
        /// <param name="side">The trade side.</param>
        /// <returns>Volume for at the given price.</returns>
        public long GetVolume(double price, TradeSide side)
        {
            // Exact double equality, so a price must match the stored value bit for bit; a rounded
            // or recomputed tick price may give zero.
            return _rows[(int) side].Where(item => item.Price == price).Sum(item => item.Volume);
        }

        /// <summary>
        /// Gets the volume over the entire market depth for a specific side.
        /// </summary>
        /// <param name="side">The trade side.</param>
        /// <returns>Volume over the entire market depth.</returns>
        public long GetVolume(TradeSide side)
        {
            // Sums every row of the side; an empty side gives zero.
            return _rows[(int) side].Sum(item => item.Volume);
        }

        /// <summary>
        /// Gets the volume between the given prices for a specific side.
        /// </summary>
        /// <param name="startPrice">The start price.</param>
        /// <param name="stopPrice">The stop price.</param>
        /// <param name="side">The trade side.</param>
        /// <returns>Volume between the given prices.</returns>
        public long GetVolume(double startPrice, double stopPrice, TradeSide side)
        {
            // Both bounds are inclusive; if startPrice is above stopPrice the range is empty and
            // the result is zero.
            return _rows[(int) side].Where(item => item.Price >= startPrice && item.Price <= stopPrice)
                .Sum(item => item.Volume);
        }

        /// <summary>
        /// Gets the volume from the top of the book to the given price for a specific side.
        /// </summary>
        /// <param name="price">The price, until the volume should be computed.</param>
        /// <param name="side">The trade side.</param>
        /// <returns>Volume from the top to the given price.</returns>
        public long GetVolumeTillPrice(double price, TradeSide side)
        {
            // Buy counts from the price up to one tick above the best ask, Sell from one tick
            // below the best bid up to the price; an empty opposite side makes that bound zero.
            return side == TradeSide.Buy ? GetVolume(price, GetHi(GetSpread(TradeSide.Sell)), side) : GetVolume(GetLo(GetSpread(TradeSide.Buy)), price, side);
        }

        /// <summary>
        /// Gets volumes for the given price as dictionary in the range of minPrice / maxPrice for a specific side.
        /// </summary>
        /// <param name="side">The trade side.</param>
        /// <param name="maxPrice">The max. price.</param>
        /// <param name="minPrice">The min. price.</param>
        /// <returns>Volume between the given prices.</returns>
        public Dictionary<double, long> GetVolumes(TradeSide side, double maxPrice, double minPrice)
        {
            var volumes = new Dictionary<double, long>();

            // The walk starts one tick above the best ask, or at zero if the ask side is empty.
            double currentPrice = GetHi(GetSpread(TradeSide.Sell));

            // A zero maxPrice or minPrice means no limit on that end.
            if (!maxPrice.Equals(0) && currentPrice > maxPrice)
                currentPrice = maxPrice;
            if (!minPrice.Equals(0) && currentPrice < minPrice)
                currentPrice = minPrice;

            long sum = 0;
            for(;;)
            {
                double price = currentPrice;
                // Copied into a local so the lambda captures this step's price rather than the
                // changing loop variable.
                long volume = _rows[(int) side].Where(item => item.Price == price).Sum(item => item.Volume);
                // Zero is the stop marker: GetHi and GetLo return zero for a zero price, so an
                // empty book ends the loop at once.
                if (currentPrice == 0)
                    break;
				// Stops only after some volume was found and the walk has reached minPrice on an
				// empty level, so leading empty levels above the book are skipped.
				if (sum != 0 && volume == 0 && currentPrice <= minPrice)
					break;
                sum += volume;
                // Levels before the first nonzero volume are not added; after that, empty levels
                // are added with zero.
                if (sum != 0)
                    volumes.Add(currentPrice, volume);
                // Moves one tick down, from the top of the range towards minPrice.
                currentPrice = GetLo(currentPrice);
            }
            return volumes;
        }

        /// <summary>
        /// Gets the spread volume for a specific side.
        /// </summary>
        /// <param name="side">The trade side.</param>
        /// <returns>The spread in volume.</returns>
        public long GetSpreadVolume(TradeSide side)
        {
            double spread = GetSpread(side);
            return _rows[(int)side].Where(item => item.Price == spread).Sum(item => item.Volume);
        }

        /// <summary>
        /// Gets the spread for a specific side.
        /// </summary>
        /// <param name="side">The trade side.</param>
        /// <returns>The spread.</returns>
        public double GetSpread(TradeSide side)
        {
            // An empty side, or one whose volumes sum to zero, reports zero instead of reading row
            // 0.
            if (GetVolume(side) == 0)
                return 0;
            // Takes the first row as the best price, so this relies on row 0 holding the top of
            // the book for the side.
            return _rows[(int) side][0].Price;
        }

        /// <summary>
        /// Gets the higher price from another price depending on the specific market steps.
        /// </summary>
        /// <param name="price">The another price to get a higher price from.</param>
        /// <returns>A higher price from the given price.</returns>
        public double GetHi(double price)
        {
            // Rounds to the nearest tick before stepping, so with tick 0.25 the value 100.1 gives
            // 100.25. Zero stays zero.
            return price.Equals(0) ? 0 : (Math.Round(price/Instrument.TickSize) + 1)*Instrument.TickSize;
        }

        /// <summary>
        /// Gets the lower price from another price depending on the specific market steps.
        /// </summary>
        /// <param name="price">The another price to get a lower price from.</param>
        /// <returns>A lower price from the given price.</returns>
        public double GetLo(double price)
        {
            // Same rounding one tick down, so with tick 0.25 the value 100.1 gives 99.75. Zero
            // stays zero.
            return price.Equals(0) ? 0 : (Math.Round(price/Instrument.TickSize) - 1)*Instrument.TickSize;
        }

        /// <summary>
        /// Gets the trade side (<see cref="TradeLib.TradeSide"/>) for the given price.
        /// If the given price is equal or > Spread(Sell), TradeSide.Sell is returned.
        /// If the given price is &lt; Spread(Buy), TradeSide.Buy is returned.
        /// Between Spread(Sell) and Spread(Buy), the trade side which has a larger volume is returned.
        /// </summary>
        /// <param name="price">The given price.</param>
        /// <returns>The trade side.</returns>
        public TradeSide GetSideByPrice(double price)
        {
            double bestBuy = GetSpread(TradeSide.Buy);
            double bestSell = GetSpread(TradeSide.Sell);

            // The sell bound is one tick above the best ask, so the best ask itself falls into the
            // volume comparison below.
            double spreadSell = GetHi(bestSell);

            if (price >= spreadSell)
                return TradeSide.Sell;

            if (price < bestBuy)
                return TradeSide.Buy;

            // A tie in volume, including both zero, returns Buy.
            if (GetVolume(price, TradeSide.Sell) > GetVolume(price, TradeSide.Buy))
                return TradeSide.Sell;

            return TradeSide.Buy;
        }

        /// <summary>
        /// Gets the ask rows with volume as dictionary for all prices higher than maxPrice.
        /// </summary>
        /// <param name="maxPrice">The max price.</param>
        /// <returns>The result dictionary</returns>
        public Dictionary<double, long> GetAskRows(double maxPrice)
        {
            // Price is the dictionary key; rows at the same price, as with several market makers,
            // add up.
            Dictionary<double,long> result = new Dictionary<double, long>();
            for (int i = 0; i < _rows[(int) TradeSide.Sell].Count; ++i)
                if (_rows[(int) TradeSide.Sell][i].Price > maxPrice)
                    result[_rows[(int)TradeSide.Sell][i].Price] =
                        (result.TryGetValue(_rows[(int)TradeSide.Sell][i].Price, out long volume) ? volume : 0) + _rows[(int)TradeSide.Sell][i].Volume;
            return result;
        }

        /// <summary>
        /// Gets the bid rows with volume as dictionary for all prices lower than minPrice.
        /// </summary>
        /// <param name="minPrice">The min price.</param>
        /// <returns>The result dictionary</returns>
        public Dictionary<double, long> GetBidRows(double minPrice)
        {
            // Price is the dictionary key; rows at the same price, as with several market makers,
            // add up.
            Dictionary<double, long> result = new Dictionary<double, long>();
            for (int i = 0; i < _rows[(int)TradeSide.Buy].Count; ++i)
                if (_rows[(int)TradeSide.Buy][i].Price < minPrice)
                    result[_rows[(int)TradeSide.Buy][i].Price] =
                        (result.TryGetValue(_rows[(int)TradeSide.Buy][i].Price, out long volume) ? volume : 0) + _rows[(int)TradeSide.Buy][i].Volume;
            return result;
        }

        #endregion
    }
}
