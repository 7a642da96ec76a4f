namespace __RedirectIOMode_implementation______
{
    /// <summary>
    /// Start of the unit that chooses how console input and output are redirected; a console
    /// program keeps the process's own streams.
    /// </summary>
    public static class __RedirectIOMode_implementation______
    {
        public static void fy()
        {
        }
    }
}
