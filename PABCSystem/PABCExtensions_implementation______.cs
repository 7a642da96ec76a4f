namespace PABCExtensions_implementation______
{
    /// <summary>
    /// Start of the runtime's extensions unit.
    /// </summary>
    public static partial class PABCExtensions_implementation______
    {
        public static void fx()
        {
        }

        public static void rv()
        {
        }
    }
}
