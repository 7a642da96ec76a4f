// Stand-in for the program's compiler on the language server's side: the real code
// intelligence needs the Pascal compiler, which is not in this repo. This model only reads the
// text of one open document: the declarations of its program or unit, types (classes, records,
// interfaces, enums), procedures, functions, constructors, properties, fields, variables and
// constants, with their parameters and where each is declared. It does no type checking.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace PascalCodeModel
{
    /// <summary>
    /// Declarations are read by following keywords rather than the full grammar, and every query
    /// matches names as text against that tree, so the first declaration of a name that is visible
    /// at a line wins; the compiler instead binds each use through its scopes, its overload rules
    /// and the types of every unit the program uses.
    /// </summary>
    public enum DeclarationKind { Program, Unit, Class, Record, Interface, Enum, Type, Procedure, Function, Constructor, Property, Field, Variable, Constant, Parameter, EnumMember }

    public sealed class Parameter
    {
        public string Name, Type, Modifier;
        public override string ToString() => (Modifier == null ? "" : Modifier + " ") + Name + (Type == null ? "" : ": " + Type);
    }

    /// <summary>
    /// A declared name: where it stands (0-based line and column of the name; the range covers the
    /// whole declaration), its type, parameters and members.
    /// </summary>
    public sealed class Declaration
    {
        public string Name;
        public DeclarationKind Kind;
        public string Type;
        public string BaseType;
        public List<Parameter> Parameters = new List<Parameter>();
        public List<Declaration> Members = new List<Declaration>();
        public Declaration Parent;
        public int Line, Column, EndLine, EndColumn;
        /// <summary>
        /// For a routine or a method: where its body begins and ends (lines), and for a method
        /// declared in a type or a routine's header without body, the separate declaration that
        /// implements it.
        /// </summary>
        public int BodyLine = -1, BodyEndLine = -1;
        public Declaration Implementation;

        public bool IsRoutine => Kind == DeclarationKind.Procedure || Kind == DeclarationKind.Function || Kind == DeclarationKind.Constructor;
        public bool IsType => Kind == DeclarationKind.Class || Kind == DeclarationKind.Record || Kind == DeclarationKind.Interface
            || Kind == DeclarationKind.Enum || Kind == DeclarationKind.Type;

        /// <summary>
        /// The declaration as it is written, e.g. "function Sum(a, b: integer): integer".
        /// </summary>
        public string Signature
        {
            get
            {
                string parameters = Parameters.Count == 0 ? "" : "(" + string.Join("; ", Parameters) + ")";
                switch (Kind)
                {
                    case DeclarationKind.Procedure: return "procedure " + Qualified + parameters;
                    case DeclarationKind.Constructor: return "constructor " + Qualified + parameters;
                    case DeclarationKind.Function: return "function " + Qualified + parameters + (Type == null ? "" : ": " + Type);
                    case DeclarationKind.Property: return "property " + Qualified + ": " + Type;
                    case DeclarationKind.Class: return "type " + Name + " = class" + (BaseType == null ? "" : "(" + BaseType + ")");
                    case DeclarationKind.Record: return "type " + Name + " = record";
                    case DeclarationKind.Interface: return "type " + Name + " = interface";
                    case DeclarationKind.Enum: return "type " + Name + " = (" + string.Join(", ", Members.Select(m => m.Name)) + ")";
                    case DeclarationKind.Type: return "type " + Name + " = " + Type;
                    case DeclarationKind.Program: return "program " + Name;
                    case DeclarationKind.Unit: return "unit " + Name;
                    case DeclarationKind.Constant: return "const " + Name + (Type == null ? "" : " = " + Type);
                    case DeclarationKind.EnumMember: return Name + ": " + Parent?.Name;
                    case DeclarationKind.Parameter: return "parameter " + Name + (Type == null ? "" : ": " + Type);
                    case DeclarationKind.Field: return "field " + Qualified + (Type == null ? "" : ": " + Type);
                    default: return "var " + Name + (Type == null ? "" : ": " + Type);
                }
            }
        }

        string Qualified => Parent != null && Parent.IsType ? Parent.Name + "." + Name : Name;
    }

    sealed class Token
    {
        public string Text;
        public int Line, Column, Offset;
        public bool IsIdentifier => Text.Length > 0 && (char.IsLetter(Text[0]) || Text[0] == '_' || Text[0] == '&');
        public string Lower => Text.ToLowerInvariant();
    }

    /// <summary>
    /// One document's text and the declarations read from it.
    /// </summary>
    public sealed class PascalDocument
    {
        public readonly string Text;
        public readonly List<Declaration> Declarations = new List<Declaration>();
        readonly List<Token> tokens;
        readonly int[] lineStarts;
        int pos;
        bool headersOnly; // in a unit's interface section routines have no body

        static readonly HashSet<string> Sections = new HashSet<string> { "var", "const", "type", "procedure", "function", "constructor", "begin", "implementation", "interface", "uses", "initialization", "finalization", "end", "label" };

        PascalDocument(string text)
        {
            Text = text ?? "";
            var starts = new List<int> { 0 };
            for (int i = 0; i < Text.Length; i++)
                if (Text[i] == '\n') starts.Add(i + 1);
            lineStarts = starts.ToArray();
            tokens = Tokenize(Text);
        }

        public static PascalDocument Parse(string text)
        {
            var doc = new PascalDocument(text);
            doc.ParseAll();
            return doc;
        }

        public int Offset(int line, int column) => line < lineStarts.Length ? Math.Min(Text.Length, lineStarts[line] + column) : Text.Length;

        (int, int) Position(int offset)
        {
            int line = Array.BinarySearch(lineStarts, offset);
            if (line < 0) line = ~line - 1;
            return (line, offset - lineStarts[line]);
        }

        // Tokens: identifiers, numbers, strings and single symbols; comments and directives are skipped.
        List<Token> Tokenize(string s)
        {
            var list = new List<Token>();
            int i = 0;
            while (i < s.Length)
            {
                char c = s[i];
                if (char.IsWhiteSpace(c)) { i++; continue; }
                if (c == '{') { int e = s.IndexOf('}', i); i = e < 0 ? s.Length : e + 1; continue; }
                if (c == '(' && i + 1 < s.Length && s[i + 1] == '*') { int e = s.IndexOf("*)", i + 2, StringComparison.Ordinal); i = e < 0 ? s.Length : e + 2; continue; }
                if (c == '/' && i + 1 < s.Length && s[i + 1] == '/') { while (i < s.Length && s[i] != '\n') i++; continue; }
                int start = i;
                // A quote always ends the literal here, so a doubled quote inside one, as in
                // 'it''s', gives two string tokens; Pascal reads that as one literal holding one
                // quote.
                if (c == '\'')
                {
                    i++;
                    while (i < s.Length && s[i] != '\'' && s[i] != '\n') i++;
                    i = Math.Min(s.Length, i + 1);
                }
                else if (char.IsLetter(c) || c == '_' || c == '&')
                    while (++i < s.Length && (char.IsLetterOrDigit(s[i]) || s[i] == '_')) { }
                else if (char.IsDigit(c))
                    while (++i < s.Length && (char.IsLetterOrDigit(s[i]) || s[i] == '.' && i + 1 < s.Length && char.IsDigit(s[i + 1]))) { }
                else if ((c == ':' || c == '<' || c == '>' || c == '+' || c == '-' || c == '*' || c == '/') && i + 1 < s.Length && s[i + 1] == '=')
                    i += 2;
                else
                    i++;
                var (line, column) = Position(start);
                list.Add(new Token { Text = s.Substring(start, i - start), Line = line, Column = column, Offset = start });
            }
            return list;
        }

        Token Peek(int k = 0) => pos + k < tokens.Count ? tokens[pos + k] : null;
        bool Is(string text, int k = 0) => Peek(k) != null && string.Equals(Peek(k).Text, text, StringComparison.OrdinalIgnoreCase);
        Token Next() => pos < tokens.Count ? tokens[pos++] : null;

        void SkipTo(string symbol)
        {
            while (Peek() != null && !Is(symbol)) pos++;
            if (Peek() != null) pos++;
        }

        Declaration Make(Token name, DeclarationKind kind, Declaration parent)
        {
            var d = new Declaration { Name = name.Text.TrimStart('&'), Kind = kind, Parent = parent, Line = name.Line, Column = name.Column, EndLine = name.Line, EndColumn = name.Column + name.Text.Length };
            return d;
        }

        void Close(Declaration d)
        {
            var last = tokens[Math.Max(0, Math.Min(pos, tokens.Count) - 1)];
            if (last.Line > d.EndLine || last.Line == d.EndLine && last.Column + last.Text.Length > d.EndColumn)
            {
                d.EndLine = last.Line;
                d.EndColumn = last.Column + last.Text.Length;
            }
        }

        void ParseAll()
        {
            while (Peek() != null)
            {
                if (Is("program") || Is("unit") || Is("library"))
                {
                    bool unit = !Is("program");
                    pos++;
                    if (Peek() != null && Peek().IsIdentifier)
                        Declarations.Add(Make(Next(), unit ? DeclarationKind.Unit : DeclarationKind.Program, null));
                    SkipTo(";");
                }
                else if (Is("interface") || Is("implementation"))
                    headersOnly = Next().Lower == "interface";
                else if (!ParseSection(Declarations, null) && Peek() != null)
                    pos++;
            }
            foreach (var d in Declarations.Where(d => d.Kind == DeclarationKind.Program || d.Kind == DeclarationKind.Unit))
            {
                d.EndLine = lineStarts.Length - 1;
                d.EndColumn = Text.Length - lineStarts[lineStarts.Length - 1];
            }
        }

        // Reads one var/const/type section, routine or block; false when the token starts none.
        bool ParseSection(List<Declaration> into, Declaration owner)
        {
            // A uses clause is skipped without reading its unit names, so nothing declared in
            // those units is ever visible or offered after a dot; the compiler loads each listed
            // unit and its declarations.
            if (Is("uses") || Is("label")) { SkipTo(";"); return true; }
            if (Is("var") || Is("const"))
            {
                bool constants = Is("const");
                pos++;
                while (Peek() != null && Peek().IsIdentifier && !Sections.Contains(Peek().Lower))
                    ParseVariables(into, owner, constants ? DeclarationKind.Constant : DeclarationKind.Variable);
                return true;
            }
            if (Is("type"))
            {
                pos++;
                while (Peek() != null && Peek().IsIdentifier && Is("=", 1) || Peek() != null && Peek().IsIdentifier && Is("<", 1))
                    ParseType(into, owner);
                return true;
            }
            if (Is("procedure") || Is("function") || Is("constructor") || Is("class") && (Is("procedure", 1) || Is("function", 1)))
            {
                if (Is("class")) pos++;
                ParseRoutine(into, owner, !headersOnly);
                return true;
            }
            if (Is("begin"))
            {
                ParseBlock(into, owner);
                return true;
            }
            return false;
        }

        // a, b: T; or N = value; or x: T := value;
        void ParseVariables(List<Declaration> into, Declaration owner, DeclarationKind kind)
        {
            var names = new List<Token> { Next() };
            while (Is(",") && Peek(1) != null && Peek(1).IsIdentifier) { pos++; names.Add(Next()); }
            string type = null;
            if (Is(":")) { pos++; type = ReadTypeText(); }
            if (Is("=") || Is(":="))
            {
                pos++;
                string value = ReadUntil(";");
                if (kind == DeclarationKind.Constant && type == null) type = value;
            }
            if (Is(";")) pos++;
            foreach (var n in names)
            {
                var d = Make(n, kind, owner);
                d.Type = type;
                Close(d);
                into.Add(d);
            }
        }

        // Text of a type up to ';', '=', ':=' or ')', outside brackets.
        string ReadTypeText()
        {
            var sb = new StringBuilder();
            int depth = 0;
            while (Peek() != null)
            {
                if (depth == 0 && (Is(";") || Is("=") || Is(":=") || Is(")") || Is("read") || Is("write"))) break;
                if (Is("(") || Is("[") || Is("<")) depth++;
                if (Is(")") || Is("]") || Is(">")) depth--;
                var t = Next();
                if (sb.Length > 0 && (t.IsIdentifier || char.IsDigit(t.Text[0])) && (char.IsLetterOrDigit(sb[sb.Length - 1]))) sb.Append(' ');
                sb.Append(t.Text);
            }
            return sb.ToString();
        }

        string ReadUntil(string symbol)
        {
            var sb = new StringBuilder();
            int depth = 0;
            while (Peek() != null && !(depth == 0 && Is(symbol)))
            {
                if (Is("(") || Is("[")) depth++;
                if (Is(")") || Is("]")) depth--;
                if (Is("begin") || Is("end")) break;
                if (sb.Length > 0) sb.Append(' ');
                sb.Append(Next().Text);
            }
            return sb.ToString();
        }

        void ParseType(List<Declaration> into, Declaration owner)
        {
            var name = Next();
            if (Is("<")) SkipTo(">");
            pos++; // '='
            Declaration d;
            if (Is("sealed") || Is("abstract") || Is("auto")) pos++;
            if (Is("class") || Is("record") || Is("interface"))
            {
                var kind = Is("class") ? DeclarationKind.Class : Is("record") ? DeclarationKind.Record : DeclarationKind.Interface;
                pos++;
                d = Make(name, kind, owner);
                if (Is("("))
                {
                    pos++;
                    d.BaseType = Peek()?.Text;
                    SkipTo(")");
                }
                if (Is(";")) { pos++; Close(d); into.Add(d); return; } // forward declaration
                ParseMembers(d);
            }
            else if (Is("("))
            {
                d = Make(name, DeclarationKind.Enum, owner);
                pos++;
                while (Peek() != null && !Is(")"))
                {
                    if (Peek().IsIdentifier) { var m = Make(Next(), DeclarationKind.EnumMember, d); d.Members.Add(m); }
                    else pos++;
                }
                pos++;
                if (Is(";")) pos++;
            }
            else
            {
                d = Make(name, DeclarationKind.Type, owner);
                d.Type = ReadUntil(";");
                if (Is(";")) pos++;
            }
            Close(d);
            into.Add(d);
        }

        // Members of a class, record or interface up to its 'end;'.
        void ParseMembers(Declaration type)
        {
            while (Peek() != null && !Is("end"))
            {
                if (Is("public") || Is("private") || Is("protected") || Is("internal") || Is("published") || Is("static") || Is("class") && !Is("(", 1)) { pos++; continue; }
                if (Is("procedure") || Is("function") || Is("constructor") || Is("destructor"))
                    ParseRoutine(type.Members, type, false);
                else if (Is("property"))
                {
                    pos++;
                    var p = Make(Next(), DeclarationKind.Property, type);
                    if (Is("[")) { pos++; ReadParameters(p, "]"); }
                    if (Is(":")) { pos++; p.Type = ReadTypeText(); }
                    SkipTo(";");
                    Close(p);
                    type.Members.Add(p);
                }
                else if (Is("var") || Is("const")) pos++;
                else if (Peek().IsIdentifier)
                    ParseVariables(type.Members, type, DeclarationKind.Field);
                else pos++;
            }
            pos++;
            if (Is(";")) pos++;
        }

        void ReadParameters(Declaration d, string closing)
        {
            while (Peek() != null && !Is(closing))
            {
                string modifier = null;
                if (Is("var") || Is("const") || Is("params") || Is("out")) modifier = Next().Lower;
                var names = new List<Token>();
                while (Peek() != null && Peek().IsIdentifier) { names.Add(Next()); if (Is(",")) pos++; else break; }
                string type = null;
                if (Is(":")) { pos++; type = ReadTypeText(); }
                if (Is(":=") || Is("=")) { pos++; while (Peek() != null && !Is(";") && !Is(closing)) pos++; }
                foreach (var n in names)
                    d.Parameters.Add(new Parameter { Name = n.Text, Type = type, Modifier = modifier });
                if (Is(";")) pos++;
                else if (!Is(closing) && names.Count == 0) pos++;
            }
            if (Peek() != null) pos++;
        }

        // procedure Name(params); function T.Name(params): R; with a body when one follows.
        void ParseRoutine(List<Declaration> into, Declaration owner, bool mayHaveBody)
        {
            var keyword = Next().Lower;
            var kind = keyword == "function" ? DeclarationKind.Function : keyword == "constructor" ? DeclarationKind.Constructor : DeclarationKind.Procedure;
            if (Peek() == null || !Peek().IsIdentifier) return;
            var name = Next();
            Declaration typeOwner = null;
            while (Is(".") && Peek(1) != null && Peek(1).IsIdentifier)
            {
                typeOwner = FindType(name.Text);
                pos++;
                name = Next();
            }
            var d = Make(name, kind, typeOwner ?? owner);
            if (Is("<")) SkipTo(">");
            if (Is("(")) { pos++; ReadParameters(d, ")"); }
            if (Is(":")) { pos++; d.Type = ReadTypeText(); }
            if (Is(":=")) { pos++; SkipTo(";"); Close(d); Add(into, d, typeOwner); return; } // one-line body
            if (Is(";")) pos++;
            while (Is("override") || Is("virtual") || Is("abstract") || Is("static") || Is("forward") || Is("overload") || Is("external") || Is("extensionmethod"))
            {
                bool noBody = Is("abstract") || Is("forward") || Is("external");
                SkipTo(";");
                if (noBody) mayHaveBody = false;
            }
            if (mayHaveBody)
            {
                // Local declarations, then the body.
                while (Peek() != null && (Is("var") || Is("const") || Is("type") || Is("procedure") || Is("function")))
                    ParseSection(d.Members, d);
                if (Is("begin"))
                {
                    d.BodyLine = Peek().Line;
                    ParseBlock(d.Members, d);
                    d.BodyEndLine = tokens[pos - 1].Line;
                }
            }
            Close(d);
            Add(into, d, typeOwner);
        }

        void Add(List<Declaration> into, Declaration d, Declaration typeOwner)
        {
            var earlier = typeOwner != null ? typeOwner.Members : d.Parent == null && !headersOnly ? into : null;
            if (earlier != null)
            {
                // An implementation is paired with the first earlier header of the same name that
                // has none yet, and parameters are not compared, so with overloads Print(a) and
                // Print(a, b) the first body written pairs with Print(a) whichever it implements;
                // the compiler pairs them by parameter list.
                var declared = earlier.FirstOrDefault(m => m.IsRoutine && string.Equals(m.Name, d.Name, StringComparison.OrdinalIgnoreCase) && m.Implementation == null && m.BodyLine < 0);
                if (declared != null) declared.Implementation = d;
            }
            into.Add(d);
        }

        Declaration FindType(string name) => All(Declarations).FirstOrDefault(d => d.IsType && string.Equals(d.Name, name, StringComparison.OrdinalIgnoreCase));

        // begin ... end, with inline 'var x := ...' declarations taken as locals.
        void ParseBlock(List<Declaration> locals, Declaration owner)
        {
            int depth = 0;
            while (Peek() != null)
            {
                if (Is("begin") || Is("case") || Is("try") || Is("match")) depth++;
                else if (Is("record") && depth > 0) depth++;
                else if (Is("end"))
                {
                    depth--;
                    if (depth == 0) { pos++; if (Is(";") || Is(".")) pos++; return; }
                }
                else if (Is("var") && Peek(1) != null && Peek(1).IsIdentifier)
                {
                    pos++;
                    var n = Next();
                    var d = Make(n, DeclarationKind.Variable, owner);
                    if (Is(":")) { pos++; d.Type = ReadTypeText(); }
                    if (Is(":=")) { pos++; d.Type = d.Type ?? InferType(); }
                    Close(d);
                    locals.Add(d);
                    continue;
                }
                pos++;
            }
        }

        // The type of 'new T(...)' or of a literal, for 'var x := ...'.
        string InferType()
        {
            // Only new T and literals give a type, so var x := f(1) or var y := a + b leaves Type
            // null, and nothing is offered after x. or y.; the compiler infers the type of any
            // initialiser.
            if (Is("new") && Peek(1) != null) return Peek(1).Text;
            var t = Peek();
            if (t == null) return null;
            if (t.Text.StartsWith("'")) return "string";
            if (char.IsDigit(t.Text[0])) return t.Text.Contains('.') ? "real" : "integer";
            if (Is("true") || Is("false")) return "boolean";
            return null;
        }

        public static IEnumerable<Declaration> All(IEnumerable<Declaration> list)
        {
            foreach (var d in list)
            {
                yield return d;
                foreach (var m in All(d.Members)) yield return m;
            }
        }

        // Queries

        /// <summary>
        /// The identifier at a position and where it starts, or null.
        /// </summary>
        public string IdentifierAt(int line, int column, out int startColumn)
        {
            startColumn = column;
            int offset = Offset(line, column);
            int s = offset, e = offset;
            while (s > 0 && (char.IsLetterOrDigit(Text[s - 1]) || Text[s - 1] == '_')) s--;
            while (e < Text.Length && (char.IsLetterOrDigit(Text[e]) || Text[e] == '_')) e++;
            if (s == e || char.IsDigit(Text[s])) return null;
            startColumn = column - (offset - s);
            return Text.Substring(s, e - s);
        }

        /// <summary>
        /// The routines whose body holds the line, innermost last.
        /// </summary>
        List<Declaration> Enclosing(int line) => All(Declarations).Where(d => d.IsRoutine && d.BodyLine >= 0 && d.Line <= line && line <= d.BodyEndLine)
            .OrderBy(d => d.Line).ToList();

        /// <summary>
        /// The names visible at a line: the locals and parameters of the routines around it, the
        /// members of the type of a method around it, then the globals.
        /// </summary>
        public List<Declaration> Visible(int line)
        {
            var result = new List<Declaration>();
            foreach (var routine in Enclosing(line).AsEnumerable().Reverse())
            {
                result.AddRange(routine.Members.Where(m => m.Line <= line || m.IsRoutine));
                result.AddRange(routine.Parameters.Select(p => new Declaration
                { Name = p.Name, Type = p.Type, Kind = DeclarationKind.Parameter, Parent = routine, Line = routine.Line, Column = routine.Column, EndLine = routine.Line, EndColumn = routine.Column }));
                if (routine.Parent != null && routine.Parent.IsType)
                    result.AddRange(MembersOf(routine.Parent));
            }
            foreach (var d in Declarations)
            {
                // A method's body is found through its type's members.
                if (d.IsRoutine && d.Parent != null && d.Parent.IsType) continue;
                result.Add(d);
                if (d.Kind == DeclarationKind.Enum) result.AddRange(d.Members);
            }
            return result;
        }

        /// <summary>
        /// The first name found in Visible order wins, so a local hides a global and overloads are
        /// not told apart; the compiler picks among overloads by the argument types, which are
        /// never looked at here.
        /// </summary>
        public Declaration Resolve(string name, int line) => Visible(line).FirstOrDefault(d => string.Equals(d.Name, name, StringComparison.OrdinalIgnoreCase));

        /// <summary>
        /// Members of a type and of its base types declared here.
        /// </summary>
        public IEnumerable<Declaration> MembersOf(Declaration type)
        {
            // Only base types declared in this text are followed, so members inherited from
            // System.Object or from a class in another unit are never listed; the compiler's
            // members include them.
            var seen = new HashSet<Declaration>();
            while (type != null && seen.Add(type))
            {
                foreach (var m in type.Members) yield return m;
                type = type.BaseType == null ? null : FindType(type.BaseType);
            }
        }

        /// <summary>
        /// What may follow "name." at a line: the members of name's type, of the type itself, or
        /// the declarations of the program or unit.
        /// </summary>
        public IEnumerable<Declaration> MembersAfter(string name, int line)
        {
            var d = Resolve(name, line) ?? All(Declarations).FirstOrDefault(x => string.Equals(x.Name, name, StringComparison.OrdinalIgnoreCase));
            if (d == null) return Enumerable.Empty<Declaration>();
            if (d.Kind == DeclarationKind.Program || d.Kind == DeclarationKind.Unit) return Declarations.Where(x => x != d);
            if (d.IsType) return MembersOf(d);
            var type = d.Type == null ? null : FindType(d.Type);
            return type == null ? Enumerable.Empty<Declaration>() : MembersOf(type);
        }

        public IEnumerable<Declaration> Types => All(Declarations).Where(d => d.Kind == DeclarationKind.Class || d.Kind == DeclarationKind.Record);

        /// <summary>
        /// The call whose argument list holds the position: the name before its '(' (the last part
        /// of a dotted name) and the number of commas before the position.
        /// </summary>
        public bool CallAt(int line, int column, out string name, out string qualifier, out int argument)
        {
            name = qualifier = null;
            argument = 0;
            int offset = Offset(line, column);
            Token open = null;
            int depth = 0, commas = 0;
            var before = tokens.Where(t => t.Offset < offset).ToList();
            for (int i = before.Count - 1; i >= 0; i--)
            {
                var t = before[i];
                if (t.Text == ")" || t.Text == "]") depth++;
                else if (t.Text == "(" || t.Text == "[")
                {
                    if (depth == 0)
                    {
                        if (t.Text == "[" || i == 0 || !before[i - 1].IsIdentifier) return false;
                        open = before[i - 1];
                        if (i >= 3 && before[i - 2].Text == "." && before[i - 3].IsIdentifier) qualifier = before[i - 3].Text;
                        break;
                    }
                    depth--;
                }
                else if (t.Text == "," && depth == 0) commas++;
                else if (t.Text == ";" && depth == 0) return false;
            }
            if (open == null) return false;
            name = open.Text;
            argument = commas;
            return true;
        }

        /// <summary>
        /// The routine that a call names.
        /// </summary>
        public Declaration Routine(string name, string qualifier, int line)
        {
            // With overloads, the routine returned, and so the parameters shown for the call, are
            // those of the first routine of that name, whatever arguments have been typed so far.
            var candidates = qualifier == null ? Visible(line) : MembersAfter(qualifier, line);
            return candidates.FirstOrDefault(d => (d.IsRoutine || d.Kind == DeclarationKind.Class) && string.Equals(d.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// The declaration that the identifier at a position names; after a dot, a member of the
        /// type before the dot.
        /// </summary>
        public Declaration DeclarationAt(int line, int column)
        {
            string name = IdentifierAt(line, column, out int start);
            if (name == null) return null;
            int offset = Offset(line, start);
            int k = offset - 1;
            while (k >= 0 && (Text[k] == ' ' || Text[k] == '\t')) k--;
            if (k >= 0 && Text[k] == '.')
            {
                var (ql, qc) = Position(k);
                string qualifier = qc > 0 ? IdentifierAt(ql, qc - 1, out _) : null;
                if (qualifier != null)
                    return MembersAfter(qualifier, line).FirstOrDefault(d => string.Equals(d.Name, name, StringComparison.OrdinalIgnoreCase));
            }
            return Resolve(name, line) ?? All(Declarations).FirstOrDefault(d => string.Equals(d.Name, name, StringComparison.OrdinalIgnoreCase));
        }
    }
}
