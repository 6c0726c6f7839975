/*
 * Carries the outcome of one connection command: returned text, numeric status code, status and
 * reason text and a success flag, starting as empty strings, 0 and false.
 * FormatedJsonReturnedContent stores nothing of its own; every read re-indents whatever
 * ReturnedContent holds at that moment.
 */
using System;
using System.Linq;

namespace Selmetra.PQSetup.Models
{
    class ConnectionCommandResult
    {
        #region private members
        string _returnedContent;
        string _reasonPhase;
        string _statusPhase;
        bool _success;
        int _statusCode;

        #endregion private members

        #region properties

        public ConnectionCommandResult()
        {
            _returnedContent = "";
            _reasonPhase = "";
            _statusPhase = "";
            _success = false;
            _statusCode = 0;
        }

        public string ReturnedContent
        {
            get { return _returnedContent; }
            set { _returnedContent = value; }
        }

        public int StatusCode
        {
            get { return _statusCode; }
            set { _statusCode = value; }
        }

        public string StatusPhase
        {
            get { return _statusPhase; }
            set { _statusPhase = value; }
        }

        public string ReasonPhase
        {
            get { return _reasonPhase; }
            set { _reasonPhase = value; }
        }

        public string FormatedJsonReturnedContent
        {
            get { return formatJson(); }
        }

        public bool Success
        {
            get { return _success; }
            set { _success = value; }
        }
        #endregion properties

        #region private methods
        /// <summary>
        /// Select streams each character through all stages before the next one, so quoteCount and
        /// indentation change in text order. A comma or bracket is treated as structural only when
        /// an even number of double quotes comes before it. Commas and opening brackets are
        /// followed by a line break and four spaces per depth, and closing brackets are preceded by
        /// one. Other characters pass unchanged. Example: {"a":[1]} gives {, "a":[ at depth 1, 1 at
        /// depth 2, ] at depth 1 and } at depth 0, each on its own line. A null ReturnedContent
        /// makes Select throw ArgumentNullException.
        /// </summary>
        private string formatJson()
        {
            var indentation = 0;
            var quoteCount = 0;
            var unescaped = _returnedContent.Select(ch => new { ch, quotes = ch=='"' ? quoteCount++ : quoteCount })
                .Select(c => new { t = c, lineBreak = c.ch==',' && c.quotes % 2 == 0 ? c.ch + Environment.NewLine + string.Concat(Enumerable.Repeat("    ", indentation)) : null})
                .Select(c => new { t = c, openChar = (c.t.ch == '{' || c.t.ch == '[') && c.t.quotes % 2 == 0 ? c.t.ch + Environment.NewLine + string.Concat(Enumerable.Repeat("    ", ++indentation)) : c.t.ch.ToString() })
                .Select(c => new { t = c, closeChar = (c.t.t.ch == '}' || c.t.t.ch == ']') && c.t.t.quotes % 2 == 0 ? Environment.NewLine + string.Concat(Enumerable.Repeat("    ", --indentation)) + c.t.t.ch : c.t.t.ch.ToString() })
                .Select(c => c.t.t.lineBreak == null ? c.t.openChar.Length > 1 ? c.t.openChar : c.closeChar : c.t.t.lineBreak);

            return string.Concat(unescaped);
        }
        #endregion private methods

    }
}
