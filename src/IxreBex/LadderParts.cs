namespace IxreBex
{
    /// <summary>
    /// The session bar part; the indicator holds a reference and calls nothing on it.
    /// </summary>
    public class SessionBar
    {
    }

    /// <summary>
    /// The tape snapshot part; the indicator holds a reference and calls nothing on it.
    /// </summary>
    public class TapeSnapshot
    {
    }

    /// <summary>
    /// The advanced tape snapshot part; the indicator holds a reference and calls nothing on it.
    /// </summary>
    public class AdvancedTapeSnapshot
    {
    }

    /// <summary>
    /// The spacer between parts; the indicator holds a reference and calls nothing on it.
    /// </summary>
    public class Spacer
    {
    }

    /// <summary>
    /// The price line part; the indicator holds a reference and calls nothing on it.
    /// </summary>
    public class PriceLine
    {
    }
}
