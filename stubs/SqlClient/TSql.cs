// Stand-in for SQL Server's client: the T-SQL that SQL Server would take and PostgreSQL doesn't,
// written from the statements the code sends. Only the idioms they use are rewritten: [brackets],
// dbo., TOP (n), N'...', string +, table hints, INSERT/DELETE without INTO/FROM, @@ROWCOUNT, a
// statement following another without ";", "alias = expr" in a select list, CAST(x AS VARBINARY(MAX))
// (a byte-for-byte, case-sensitive compare, as PostgreSQL's LIKE on text is), and EXEC name args (or
// a bare "name @a, @b" batch), which becomes SELECT * FROM name(...). GETDATE, ISNULL and the like
// are SQL functions of the schema.
#pragma warning disable CS0436 // this type stands in for System.Data's of the same name
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace System.Data.SqlClient
{
    /// <summary>
    /// SQL Server's client sends command text to the server as written; here each distinct text is
    /// split into tokens, the T-SQL idioms are rewritten on that token list, and the list is joined
    /// back with single spaces. The result is cached for the life of the process, keyed by the
    /// exact input string, and null stays null.
    /// </summary>
    internal static class TSql
    {
        enum K { Space, Str, Word, Param, Num, Punct }

        sealed class T { public K K; public string S; public T(K k, string s) { K = k; S = s; } }

        static readonly ConcurrentDictionary<string, string> cache = new ConcurrentDictionary<string, string>();

        static readonly HashSet<string> statementWords = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        { "select", "insert", "update", "delete", "with", "create", "alter", "drop", "declare", "set", "if", "begin", "commit",
          "rollback", "merge", "truncate", "values", "print", "while", "return", "use", "end", "call", "do", "grant" };

        static readonly HashSet<string> clauseWords = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        { "select", "from", "where", "and", "or", "as", "on", "join", "then", "else", "when", "end", "case", "order", "group",
          "by", "having", "not", "like", "in", "is", "between", "set", "values", "union", "into", "limit" };

        public static string Rewrite(string sql) => sql == null ? null : cache.GetOrAdd(sql, s => Render(Transform(Lex(s))));

        static bool IdChar(char c) => char.IsLetterOrDigit(c) || c == '_' || c == '$' || c == '#' || c == '@';

        static List<T> Lex(string s)
        {
            var r = new List<T>();
            int i = 0, n = s.Length;
            while (i < n)
            {
                char c = s[i], d = i + 1 < n ? s[i + 1] : '\0';
                int st = i;
                if (char.IsWhiteSpace(c)) { while (i < n && char.IsWhiteSpace(s[i])) i++; r.Add(new T(K.Space, s.Substring(st, i - st))); }
                else if (c == '-' && d == '-') { i = s.IndexOf('\n', i); if (i < 0) i = n; r.Add(new T(K.Space, s.Substring(st, i - st))); }
                else if (c == '/' && d == '*') { i = s.IndexOf("*/", i + 2, StringComparison.Ordinal); i = i < 0 ? n : i + 2; r.Add(new T(K.Space, s.Substring(st, i - st))); }
                else if (c == '\'' || (c == 'N' || c == 'n') && d == '\'' && (i == 0 || !IdChar(s[i - 1])))
                {
                    if (c != '\'') st = ++i;                     // N'...' is just '...': text is Unicode here
                    for (i++; i < n; i++) if (s[i] == '\'') { if (i + 1 < n && s[i + 1] == '\'') i++; else break; }
                    i = Math.Min(i + 1, n);
                    r.Add(new T(K.Str, s.Substring(st, i - st)));
                }
                else if (c == '[')
                {
                    int e = s.IndexOf(']', i); if (e < 0) e = n - 1;
                    string id = s.Substring(i + 1, e - i - 1);
                    i = e + 1;
                    // [name] loses its brackets, so PostgreSQL folds it to lower case, while a
                    // bracketed name holding any other character, such as a space, is
                    // double-quoted and keeps its case.
                    r.Add(new T(K.Word, id.All(ch => char.IsLetterOrDigit(ch) || ch == '_') ? id : "\"" + id + "\""));
                }
                else if (c == '"') { i = s.IndexOf('"', i + 1); i = i < 0 ? n : i + 1; r.Add(new T(K.Word, s.Substring(st, i - st))); }
                else if (c == '@' || char.IsLetter(c) || c == '_' || c == '#')
                {
                    for (i++; i < n && IdChar(s[i]); i++) { }
                    r.Add(new T(c == '@' ? K.Param : K.Word, s.Substring(st, i - st)));
                }
                else if (char.IsDigit(c)) { for (i++; i < n && (char.IsDigit(s[i]) || s[i] == '.'); i++) { } r.Add(new T(K.Num, s.Substring(st, i - st))); }
                else if (c == ':' && d == ':' || c == '|' && d == '|' || c == '=' && d == '>' || (c == '<' || c == '>' || c == '!') && d == '=' || c == '<' && d == '>')
                { i += 2; r.Add(new T(K.Punct, s.Substring(st, 2))); }
                else { i++; r.Add(new T(K.Punct, c.ToString())); }
            }
            return r;
        }

        static bool Is(T t, string s) => t != null && t.K != K.Space && t.K != K.Str && string.Equals(t.S, s, StringComparison.OrdinalIgnoreCase);

        static List<T> Transform(List<T> all)
        {
            var t = all.Where(x => x.K != K.Space || x.S.StartsWith("--") || x.S.StartsWith("/*")).ToList();
            // Comments stay as tokens (rendered with a line break); plain white space is re-made.
            // dbo.name -> name
            for (int i = t.Count - 2; i >= 0; i--)
                if (Is(t[i], "dbo") && t[i].K == K.Word && Is(t[i + 1], ".")) t.RemoveRange(i, 2);
            // SELECT [DISTINCT] TOP (n) ... -> SELECT [DISTINCT] ... LIMIT n, at the end of that query level
            for (int i = t.Count - 1; i > 0; i--)
            {
                if (!Is(t[i], "top") || !(Is(t[i - 1], "select") || Is(t[i - 1], "distinct"))) continue;
                int j = i + 1; string count;
                if (Is(At(t, j), "(")) { count = At(t, j + 1)?.S; j += 3; } else { count = At(t, j)?.S; j += 1; }
                t.RemoveRange(i, j - i);
                int depth = 0, e = i;
                for (; e < t.Count; e++)
                {
                    if (Is(t[e], "(")) depth++;
                    else if (Is(t[e], ")")) { if (depth-- == 0) break; }
                    else if (Is(t[e], ";") && depth == 0) break;
                }
                // The count moves to a LIMIT placed before the ")" that closes this query level,
                // before a ";", or at the end: SELECT TOP (1) a FROM t WHERE b = @b becomes SELECT
                // a FROM t WHERE b = @b LIMIT 1.
                t.Insert(e, new T(K.Word, "LIMIT " + count));
            }
            // string + -> ||: a + next to a text literal, and the + chained with it
            var marked = new HashSet<int>();
            var todo = new Stack<int>(Enumerable.Range(0, t.Count).Where(i => Is(t[i], "+") && (At(t, i - 1)?.K == K.Str || At(t, i + 1)?.K == K.Str)));
            while (todo.Count > 0)
            {
                int i = todo.Pop();
                if (!marked.Add(i)) continue;
                foreach (int step in new[] { -1, 1 })
                {
                    int depth = 0, j = i + step;
                    for (; j >= 0 && j < t.Count; j += step)
                    {
                        var x = t[j];
                        if (Is(x, step > 0 ? "(" : ")")) depth++;
                        else if (Is(x, step > 0 ? ")" : "(")) { if (depth-- == 0) break; }
                        else if (depth > 0 || x.K == K.Space || x.K == K.Str || x.K == K.Param || x.K == K.Num || Is(x, ".") || Is(x, "::")) continue;
                        else if (x.K == K.Word && !clauseWords.Contains(x.S)) continue;
                        else break;
                    }
                    if (j >= 0 && j < t.Count && Is(t[j], "+") && depth == 0) todo.Push(j);
                }
            }
            // SQL Server picks what + means from the operand types; here only a + beside a text
            // literal, or a + chained to one across words, parameters, numbers and bracketed
            // groups, becomes ||. 'A' + @x + @y gives 'A' || @x || @y, while @x + @y alone stays
            // +.
            foreach (int i in marked) t[i] = new T(K.Punct, "||");
            // table hints: WITH (NOLOCK), (NOLOCK) -> nothing
            for (int i = t.Count - 3; i >= 0; i--)
                if (Is(t[i], "(") && Is(t[i + 1], "nolock") && Is(t[i + 2], ")"))
                    t.RemoveRange(Is(At(t, i - 1), "with") ? i - 1 : i, Is(At(t, i - 1), "with") ? 4 : 3);
            // INSERT name -> INSERT INTO name; DELETE name WHERE -> DELETE FROM name WHERE
            for (int i = t.Count - 2; i >= 0; i--)
                if (!Is(At(t, i - 1), "on") && (Is(t[i], "insert") && t[i + 1].K == K.Word && !Is(t[i + 1], "into")
                    || Is(t[i], "delete") && t[i + 1].K == K.Word && !Is(t[i + 1], "from") && !Is(At(t, i + 2), "from")))
                    t.Insert(i + 1, new T(K.Word, Is(t[i], "insert") ? "INTO" : "FROM"));
            // VARBINARY(MAX) -> text
            for (int i = t.Count - 4; i >= 0; i--)
                if (Is(t[i], "varbinary") && Is(t[i + 1], "(") && Is(t[i + 2], "max") && Is(t[i + 3], ")"))
                { t.RemoveRange(i, 4); t.Insert(i, new T(K.Word, "text")); }
            // @@ROWCOUNT: a later statement can't know the rows an earlier one touched here
            for (int i = 0; i < t.Count; i++) if (Is(t[i], "@@rowcount")) t[i] = new T(K.Word, "NULL");
            // A statement that follows another with no ";" between them (after a value, at the outer level)
            for (int i = t.Count - 1, depth = 0; i > 0; i--)
            {
                depth += Is(t[i], ")") ? 1 : Is(t[i], "(") ? -1 : 0;
                var prev = t.Take(i).LastOrDefault(x => x.K != K.Space);
                if (depth == 0 && (Is(t[i], "select") || Is(t[i], "insert") || Is(t[i], "update") || Is(t[i], "delete"))
                    && prev != null && (prev.K == K.Param || prev.K == K.Num || prev.K == K.Str))
                    t.Insert(i, new T(K.Punct, ";"));
            }
            // SELECT ..., alias = expr, ... -> SELECT ..., expr AS alias, ...
            for (int i = 0; i < t.Count; i++)
            {
                if (!Is(t[i], "select")) continue;
                for (int s = i + 1, depth = 0; s < t.Count; s++)
                {
                    if (Is(t[s], "(")) depth++;
                    else if (Is(t[s], ")")) { if (depth-- == 0) break; }
                    if (depth > 0) continue;
                    if (Is(t[s], "from") || Is(t[s], "into") || Is(t[s], "where") || Is(t[s], ";") || Is(t[s], "union")) break;
                    var head = t[s - 1];
                    if (!(s == i + 1 || Is(head, ",") || Is(head, "distinct"))) continue;
                    if (t[s].K != K.Word || clauseWords.Contains(t[s].S) || !Is(At(t, s + 1), "=")) continue;
                    int e = s + 2;
                    for (int d = 0; e < t.Count; e++)
                    {
                        if (Is(t[e], "(")) d++;
                        else if (Is(t[e], ")")) { if (d-- == 0) break; }
                        else if (d == 0 && (Is(t[e], ",") || Is(t[e], "from") || Is(t[e], "into") || Is(t[e], "where") || Is(t[e], ";"))) break;
                    }
                    var alias = t[s];
                    t.Insert(e, new T(K.Word, "AS " + alias.S));
                    t.RemoveRange(s, 2);
                }
            }
            // EXEC name args / a batch that starts "name @a, ..." -> SELECT * FROM name(args)
            for (int i = 0; i < t.Count; i++)
            {
                if (i > 0 && !Is(t[i - 1], ";")) continue;
                int k = i; while (k < t.Count && t[k].K == K.Space) k++;
                bool exec = Is(At(t, k), "exec") || Is(At(t, k), "execute");
                if (!exec && !(i == 0 && At(t, k)?.K == K.Word && !statementWords.Contains(t[k].S) && At(t, k + 1)?.K == K.Param)) continue;
                int p = exec ? k + 1 : k;
                var name = new StringBuilder(t[p++].S);
                while (Is(At(t, p), ".") && At(t, p + 1) != null) { name.Append('.').Append(t[p + 1].S); p += 2; }
                int end = p, depth = 0;
                for (; end < t.Count && !(depth == 0 && Is(t[end], ";")); end++) depth += Is(t[end], "(") ? 1 : Is(t[end], ")") ? -1 : 0;
                var args = new List<string>(); var cur = new List<T>(); depth = 0;
                for (int q = p; q <= end; q++)
                {
                    if (q == end || depth == 0 && Is(t[q], ","))
                    {
                        var a = cur.Where(x => x.K != K.Space).ToList();
                        // "@a = 1" becomes "a => 1", PostgreSQL's named notation, so EXEC p @a =
                        // 1, @b turns into SELECT * FROM p(a => 1, @b).
                        if (a.Count >= 3 && a[0].K == K.Param && Is(a[1], "=")) args.Add(a[0].S.Substring(1) + " => " + Render(a.Skip(2).ToList()));
                        else if (a.Count > 0) args.Add(Render(a));
                        cur.Clear(); continue;
                    }
                    depth += Is(t[q], "(") ? 1 : Is(t[q], ")") ? -1 : 0;
                    cur.Add(t[q]);
                }
                t.RemoveRange(k, end - k);
                t.Insert(k, new T(K.Word, "SELECT * FROM " + name + "(" + string.Join(", ", args) + ")"));
            }
            return t;
        }

        static T At(List<T> t, int i) => i >= 0 && i < t.Count ? t[i] : null;

        static string Render(List<T> t)
        {
            var sb = new StringBuilder();
            foreach (var x in t)
            {
                if (x.K == K.Space) { sb.Append(' ').Append(x.S).Append('\n'); continue; }
                if (sb.Length > 0 && !(x.S == "," || x.S == ")" || x.S == "." || x.S == "::" || sb[sb.Length - 1] == '(' || sb[sb.Length - 1] == '.' || sb.ToString().EndsWith("::")))
                    sb.Append(' ');
                sb.Append(x.S);
            }
            return sb.ToString();
        }
    }
}
