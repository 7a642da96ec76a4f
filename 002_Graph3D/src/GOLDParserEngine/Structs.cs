/*
 * Two value types hold a scanned token and an LR parse-stack entry, and each compares itself field
 * by field through its own equality operators. Construct turns a null token text into an empty
 * string, and LRStackItem.Construct hands that step to its embedded token. Both parameterless
 * constructors call Construct.
 */
using System;

namespace GOLDParserEngine
{
    public struct Token
    {
        public Symbol m_symbol;
        public string m_text;
        public int m_start;
        public int m_length;
        public int m_lineNumber;
        public int m_linePosition;
        public Object m_syntaxNode;

        /// <summary>
        /// Turning null into an empty string means a missing text and an empty text compare equal,
        /// since the operators compare string texts by value.
        /// </summary>
        public void Construct()
        {
            if (string.IsNullOrEmpty(m_text))
                m_text = "";
        }

        public void Destruct()
        {
            
        }

        public Token(
            )
        {
            Construct();
        }

        /// <summary>
        /// Two tokens are equal only when all seven fields match. m_syntaxNode is typed Object, so
        /// it is compared by reference, not by content.
        /// </summary>
        public static bool operator ==(Token a, Token b)
        {
            if (a.m_symbol != b.m_symbol)
                return false;

            if (a.m_text != b.m_text)
                return false;

            if (a.m_start != b.m_start)
                return false;

            if (a.m_length != b.m_length)
                return false;

            if (a.m_lineNumber != b.m_lineNumber)
                return false;

            if (a.m_linePosition != b.m_linePosition)
                return false;

            if (a.m_syntaxNode != b.m_syntaxNode)
                return false;

            return true;
        }

        /// <summary>
        /// This mirrors the == operator and returns true at the first field that differs. Any field
        /// added to one operator must also be added to the other.
        /// </summary>
        public static bool operator !=(Token a, Token b)
        {
            if (a.m_symbol != b.m_symbol)
                return true;

            if (a.m_text != b.m_text)
                return true;

            if (a.m_start != b.m_start)
                return true;

            if (a.m_length != b.m_length)
                return true;

            if (a.m_lineNumber != b.m_lineNumber)
                return true;

            if (a.m_linePosition != b.m_linePosition)
                return true;

            if (a.m_syntaxNode != b.m_syntaxNode)
                return true;

            return false;
        }
    }

    public struct LRStackItem
    {
        public Token m_token;
        public LRState m_state;
        public Rule m_rule;

        /// <summary>
        /// Only the token text is normalised here; the state and the rule are left as they are.
        /// </summary>
        public void Construct()
        {
            m_token.Construct();
        }

        public void Destruct()
        {
            
        }

        public LRStackItem(
            )
        {
            Construct();
        }

        /// <summary>
        /// The token is compared with Token's != operator, so all seven of its fields count, along
        /// with the state and the rule.
        /// </summary>
        public static bool operator ==(LRStackItem a, LRStackItem b)
        {
            if (a.m_token != b.m_token)
                return false;

            if (a.m_state != b.m_state)
                return false;

            if (a.m_rule != b.m_rule)
                return false;

            return true;
        }

        public static bool operator !=(LRStackItem a, LRStackItem b)
        {
            if (a.m_token != b.m_token)
                return true;

            if (a.m_state != b.m_state)
                return true;

            if (a.m_rule != b.m_rule)
                return true;

            return false;
        }
    }
}
