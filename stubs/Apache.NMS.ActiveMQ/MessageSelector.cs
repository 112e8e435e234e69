// Stand-in for the message selectors of Apache.NMS.ActiveMQ (not served by any registry here). It
// evaluates the selector forms the ActiveMQ connector (011) writes, against message properties:
//   NAME = 'text' | NAME = true | NAME in ('a', 'b') | NAME like '%text%'
// joined by AND / OR (any case) and parentheses. Names are case-sensitive; a missing property makes its
// comparison unknown, and a message is selected only when the whole selector is true.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Apache.NMS;

namespace Apache.NMS.ActiveMQ
{
    internal sealed class MessageSelector
    {
        // true, false, or null for unknown.
        private delegate bool? Condition(IPrimitiveMap properties);

        private readonly string _text;
        private readonly List<string> _tokens;
        private int _position;
        private readonly Condition _condition;

        internal MessageSelector(string text)
        {
            _text = text;
            _tokens = Tokenize(text);
            _condition = ParseOr();
            if (_position != _tokens.Count)
                throw Invalid();
        }

        internal bool Matches(IMessage message)
        {
            return _condition(message.Properties) == true;
        }

        private Condition ParseOr()
        {
            var left = ParseAnd();
            while (Accept("OR"))
            {
                var a = left;
                var b = ParseAnd();
                left = p =>
                {
                    var x = a(p);
                    if (x == true) return true;
                    var y = b(p);
                    if (y == true) return true;
                    return x == null || y == null ? (bool?)null : false;
                };
            }
            return left;
        }

        private Condition ParseAnd()
        {
            var left = ParseComparison();
            while (Accept("AND"))
            {
                var a = left;
                var b = ParseComparison();
                left = p =>
                {
                    var x = a(p);
                    if (x == false) return false;
                    var y = b(p);
                    if (y == false) return false;
                    return x == null || y == null ? (bool?)null : true;
                };
            }
            return left;
        }

        private Condition ParseComparison()
        {
            if (Accept("("))
            {
                var inner = ParseOr();
                Expect(")");
                return inner;
            }
            var name = Next();
            if (!IsIdentifier(name))
                throw Invalid();
            if (Accept("="))
            {
                var literal = ParseLiteral();
                return p => p[name] == null ? (bool?)null : literal.Equals(p[name]);
            }
            if (Accept("IN"))
            {
                Expect("(");
                var values = new List<object> { ParseLiteral() };
                while (Accept(","))
                    values.Add(ParseLiteral());
                Expect(")");
                return p => p[name] == null ? (bool?)null : values.Contains(p[name]);
            }
            if (Accept("LIKE"))
            {
                var pattern = ParseLiteral() as string;
                if (pattern == null)
                    throw Invalid();
                var regex = new Regex("^" + string.Concat(pattern.Select(c =>
                    c == '%' ? ".*" : c == '_' ? "." : Regex.Escape(c.ToString()))) + "$", RegexOptions.Singleline);
                return p =>
                {
                    var value = p[name];
                    if (value == null) return null;
                    return value is string && regex.IsMatch((string)value);
                };
            }
            throw Invalid();
        }

        private object ParseLiteral()
        {
            var token = Next();
            if (token.StartsWith("'"))
                return token.Substring(1, token.Length - 2).Replace("''", "'");
            if (string.Equals(token, "TRUE", StringComparison.OrdinalIgnoreCase))
                return true;
            if (string.Equals(token, "FALSE", StringComparison.OrdinalIgnoreCase))
                return false;
            throw Invalid();
        }

        private bool Accept(string token)
        {
            if (_position < _tokens.Count && string.Equals(_tokens[_position], token, StringComparison.OrdinalIgnoreCase))
            {
                _position++;
                return true;
            }
            return false;
        }

        private void Expect(string token)
        {
            if (!Accept(token))
                throw Invalid();
        }

        private string Next()
        {
            if (_position >= _tokens.Count)
                throw Invalid();
            return _tokens[_position++];
        }

        private static bool IsIdentifier(string token)
        {
            return (char.IsLetter(token[0]) || token[0] == '_' || token[0] == '$')
                   && !new[] { "AND", "OR", "IN", "LIKE", "TRUE", "FALSE" }.Contains(token.ToUpperInvariant());
        }

        private List<string> Tokenize(string text)
        {
            var tokens = new List<string>();
            int i = 0;
            while (i < text.Length)
            {
                char c = text[i];
                if (char.IsWhiteSpace(c))
                {
                    i++;
                }
                else if (c == '(' || c == ')' || c == ',' || c == '=')
                {
                    tokens.Add(c.ToString());
                    i++;
                }
                else if (c == '\'')
                {
                    var literal = new StringBuilder("'");
                    i++;
                    while (true)
                    {
                        if (i >= text.Length)
                            throw Invalid();
                        if (text[i] == '\'' && (i + 1 >= text.Length || text[i + 1] != '\''))
                            break;
                        if (text[i] == '\'')
                        {
                            literal.Append("''");
                            i += 2;
                        }
                        else
                        {
                            literal.Append(text[i++]);
                        }
                    }
                    tokens.Add(literal.Append('\'').ToString());
                    i++;
                }
                else if (char.IsLetter(c) || c == '_' || c == '$')
                {
                    int start = i;
                    while (i < text.Length && (char.IsLetterOrDigit(text[i]) || text[i] == '_' || text[i] == '$' || text[i] == '.'))
                        i++;
                    tokens.Add(text.Substring(start, i - start));
                }
                else
                {
                    throw Invalid();
                }
            }
            return tokens;
        }

        private ArgumentException Invalid()
        {
            return new ArgumentException("Invalid message selector: " + _text);
        }
    }
}
