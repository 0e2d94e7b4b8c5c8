using System;
using System.Collections.Specialized;
using System.Text.RegularExpressions;

namespace PlausexCentralInfrastructure.Utilities
{
    /// <summary>
    /// Provides simple function to fill an dictionary of arguments
    /// </summary>
    public class Arguments
    {
        // Variables
        private StringDictionary Parameters;

        // Constructor
        public Arguments(string[] Args)
        {
            Parameters = new StringDictionary();
            // Splits on a leading -, -- or /, and on = or :; a ':' followed by '\' is not a
            // separator, so "/path:C:\dir" keeps the drive letter in the value.
            Regex Spliter = new Regex(@"^-{1,2}|^/|=|:(?!\\)",
                RegexOptions.IgnoreCase | RegexOptions.Compiled);

            // Strips one optional leading and one trailing quote, either kind: "'x'" becomes "x".
            Regex Remover = new Regex(@"^['""]?(.*?)['""]?$",
                RegexOptions.IgnoreCase | RegexOptions.Compiled);

            string Parameter = null;
            string[] Parts;

            // Valid parameters forms:
            // {-,/,--}param{ ,=,:}((",')value(",'))
            // Examples: 
            // -param1 value1 --param2 /param3:"Test-:-work" 
            //   /param4=happy -param5 '--=nice=--'
            foreach (string Txt in Args)
            {
                // Look for new parameters (-,/ or --) and a
                // possible enclosed value (=,:); a token with no leading
                // -, -- or / is a value, even when it holds = or :
                Parts = Txt.StartsWith("-") || Txt.StartsWith("/") ? Spliter.Split(Txt, 3) : new string[] { Txt };

                switch (Parts.Length)
                {
                    // Found a value (for the last parameter 
                    // found (space separator))
                    case 1:
                        if (Parameter != null)
                        {
                            // The first value for a name wins; later repeats are ignored.
                            if (!Parameters.ContainsKey(Parameter))
                            {
                                Parts[0] =
                                    Remover.Replace(Parts[0], "$1");

                                Parameters.Add(Parameter, Parts[0]);
                            }
                            // A value binds only to the switch right before it; a second bare
                            // value is skipped.
                            Parameter = null;
                        }
                        // else Error: no parameter waiting for a value (skipped)
                        break;

                    // Found just a parameter
                    case 2:
                        // The last parameter is still waiting. 
                        // With no value, set it to true.
                        if (Parameter != null)
                        {
                            if (!Parameters.ContainsKey(Parameter))
                                Parameters.Add(Parameter, "true");
                        }
                        // Held until the next token shows whether it is the value or another
                        // switch.
                        Parameter = Parts[1];
                        break;

                    // Parameter with enclosed value
                    case 3:
                        // The last parameter is still waiting. 
                        // With no value, set it to true.
                        if (Parameter != null)
                        {
                            if (!Parameters.ContainsKey(Parameter))
                                Parameters.Add(Parameter, "true");
                        }

                        Parameter = Parts[1];

                        // Remove possible enclosing characters (",')
                        if (!Parameters.ContainsKey(Parameter))
                        {
                            Parts[2] = Remover.Replace(Parts[2], "$1");
                            Parameters.Add(Parameter, Parts[2]);
                        }

                        Parameter = null;
                        break;
                }
            }
            // In case a parameter is still waiting
            if (Parameter != null)
            {
                if (!Parameters.ContainsKey(Parameter))
                    Parameters.Add(Parameter, "true");
            }
        }
        // Retrieve a parameter value if it exists 
        // (overriding C# indexer property)
        public string this[string Param]
        {
            // StringDictionary stores keys lower-cased, so lookup is case-insensitive; an unknown
            // name returns null.
            get
            {
                return (Parameters[Param]);
            }
        }
    }

}
