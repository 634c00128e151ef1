/*
 * Bundles the statements from an SQL parse with any syntax errors and an exception raised while
 * parsing. The three constructors take only what the caller has. Anything not passed stays null,
 * so readers must check SyntaxErrors and Exception for null.
 */
using Parsers.Domain.Statements;
using Parsers.Error;
using System;
using System.Collections.Generic;

namespace Brivitro.App.UserControls.DataLineage
{
	public class ParsingResultExtended
	{
		public List<IStatement> ParsingResults { get; }
        public IList<SyntaxError> SyntaxErrors { get; }
        /// <summary>
        /// Unlike the other two members, this can still be set after construction.
        /// </summary>
        public Exception Exception { get; set; }

        public ParsingResultExtended(List<IStatement> parsingResults, IList<SyntaxError> syntaxErrors, Exception ex)
        {
            this.ParsingResults = parsingResults;
            this.Exception = ex;
            this.SyntaxErrors = syntaxErrors;
        }

        public ParsingResultExtended(List<IStatement> parsingResults, IList<SyntaxError> syntaxErrors)
        {
            this.ParsingResults = parsingResults;
            this.SyntaxErrors = syntaxErrors;
        }

        public ParsingResultExtended(List<IStatement> parsingResults)
        {
            this.ParsingResults = parsingResults;
        }
	}
}
