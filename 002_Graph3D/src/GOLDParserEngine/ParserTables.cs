namespace GOLDParserEngine
{
    // Entries of the parse tables that tokens and stack items point at. Tokens and stack items
    // compare them by reference: one table entry is one object.

    /// <summary>
    /// A terminal or nonterminal of the grammar.
    /// </summary>
    public class Symbol
    {
    }

    /// <summary>
    /// A state of the LALR automaton.
    /// </summary>
    public class LRState
    {
    }

    /// <summary>
    /// A production of the grammar.
    /// </summary>
    public class Rule
    {
    }
}
